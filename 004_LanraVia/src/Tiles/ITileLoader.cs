/*
 * A tile source that fetches tile bytes by x, y and zoom, with a cancellation token and an
 * optional cache-filling mode. It exposes map info, a progress reporter, the last error and the
 * last tile info.
 */
using System.Threading;
using System.Threading.Tasks;
using LanraVia.Db;

namespace LanraVia.Tiles
{
	public interface ITileLoader
	{
		Task<byte[]> GetTile(int x, int y, int zoom, CancellationToken cancellationtoken, bool fillcachemode = false);

		MapItem MapInfo { get; }

		ReportProgressDelegate ReportProgress { get; }

		void Dispose();

		string LastError { get; }
		string LastTileInfo { get; }
	}
}
