/*
 * A cloud storage provider: Init selects which cloud to use and how progress is reported. Callers
 * can then connect, upload a local file, list remote files by subtype and read account info.
 * Status reports the connection state.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

using LanraVia.Db;
using LanraVia.Files;

using static LanraVia.Declares.Clouds;

namespace LanraVia.Live.Cloud
{
	public delegate Task LoginDelegate(string url, string redirecturl);

	public interface ICloudServices : IExternalDataProvider
	{
		Task<bool> Init(eExport which_cloud, ReportProgressDelegate reportprogress);

		Task<bool> Upload(string localpathfile);

		ConnectionStatus Status { get; }

		Task<List<FileProperties>> GetFiles(Subtype subtype);

		Task<bool> Connect();
		Task<string> GetAccountInfo();
	}
}
