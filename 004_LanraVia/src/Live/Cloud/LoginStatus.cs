/*
 * Outcome of a login step: keep the view open, or close it with success or with an error.
 */
namespace LanraVia.Live.Cloud
{
	public enum LoginStatus
	{
		KeepOpen, OkClose, ErrorClose
	}
}
