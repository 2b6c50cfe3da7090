/*
 * One row of the table RenderThemes of a vector map: the theme's name, its icons (a serialised
 * name-to-image dictionary) and its MapsForge render-theme XML, in that column order.
 */
namespace LanraVia.Cyterix
{
    public class RenderTheme
    {
        public string Name { get; set; }
        public byte[] Icons { get; set; }
        public string Xml { get; set; }
    }
}
