/*
 * Signature for a timer callback, which receives an untyped state object.
 */
namespace LanraVia.Helper
{
	public delegate void TimerCallback ( object state );
}
