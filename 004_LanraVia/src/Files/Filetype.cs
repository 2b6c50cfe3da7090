/*
 * Describes one readable file format by its lowercased extension, display name, subtypes and the
 * data kinds it can hold, so callers can test whether the format offers any kind they need.
 */
using static LanraVia.Db.EnumsConsts;
using System.Collections.Generic;
using System.Linq;

namespace LanraVia.Files
{
    public class Filetype
    {
        public string Name { get; private set; }
        public string Extension { get; private set; }
        public List<eDatatypes> Content { get; private set; }
        public Subtype Subtypes { get; private set; }

        public Filetype(string extension, string name, Subtype subtypes, params eDatatypes[] content)
        {
            Name = name;
            Extension = extension.ToLower();
            Content = content.ToList();
            Subtypes = subtypes;
        }

        /// <summary>
        /// Returns true as soon as any one required kind is held, not only when all are; an empty
        /// list gives false.
        /// </summary>
        public bool MatchContent(List<eDatatypes> requiredcontent)
        {
            foreach (eDatatypes d in requiredcontent)
            {
                if (Content.Contains(d)) return true;
            }
            return false;
        }
    }
}
