using LanraVia.Db;

namespace BraroTec.Maps
{
    /// <summary>
    /// End result after the button on an Overview or Loation page was clicked
    /// </summary>
    /// <param name="markex">The extended mark on which the button was clicked</param>
    /// <param name="button">The name of the button which was clicked on </param>
    public delegate void MapContentButtonDelegate(IMarkEx markex, string button);
}
