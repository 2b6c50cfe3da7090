/*
 * Stored attributes of a single map mark: ids, texts, visibility and state flags, rating, layer,
 * timestamps and links.
 */
using System;

namespace LanraVia.Db
{
    public interface IMark
    {
        int Id { get; set; }
        int IdCat { get; set; }
        string Name { get; set; }
        string Info { get; set; }
        string Source { get; set; }
        string Summary { get; set; }

        bool Visible { get; set; }
        bool Deleted { get; set; }
        bool Selected { get; set; }
        int Flags { get; set; }
        int Rating{ get; set; }
        int Layer { get;set; }

        /// <summary>
        /// DatetimeLocal has no setter, unlike Modified and Created.
        /// </summary>
        DateTime DatetimeLocal { get; }
        DateTime Modified { get; set; }
        DateTime Created { get; set; }
        Links Links { get; set; }

        IMark Clone { get; }
    }
}
