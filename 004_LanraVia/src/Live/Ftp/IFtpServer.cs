/*
 * An FTP server that is started with a port and a root folder, and stopped with Stop. While
 * running, it raises events for files added, files deleted and messages.
 */
namespace LanraVia.Live.Ftp
{
	public interface IFtpServer
	{
		event FileAddedDelegate OnFileAdded;
		event FileDeletedDelegate OnFileDeleted;
		event MessageDelegate OnMessage;

		void Start(int port, string root);
		void Stop();
	}

	public delegate void FileAddedDelegate(string file);
	public delegate void FileDeletedDelegate(string file);
	public delegate void MessageDelegate(string message);
}
