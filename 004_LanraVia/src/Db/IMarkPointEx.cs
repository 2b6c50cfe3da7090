/*
 * Lets a point refer back to the IMarkEx that owns it.
 */
namespace LanraVia.Db
{
    public interface IMarkPointEx
    {
        IMarkEx Parent { get; set; }
    }
}
