/*
 * The three states a cloud connection reports: disconnected, connected or error.
 */
namespace LanraVia.Live.Cloud
{
	public enum ConnectionStatus { Disconnected, Connected, Error };
}
