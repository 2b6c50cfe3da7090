/*
 * Turns the OpenAndroMaps download list into the app's generic file list. The static server
 * descriptor points at the XML feed and hands OpenAndroMapsDeserialise the downloaded text. That
 * method reads the XML through the nested FileList/download classes and maps each download to a
 * QvFiles.File. It then adds a donation note to the list info and puts a fixed rendertheme entry
 * first.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LanraVia.Packages
{
    public class MapsForge
    {
        /// <summary>
        /// DeserialiseFunc is the hook that turns the fetched XML into a QvFiles.FileList, so
        /// changing the feed format means changing OpenAndroMapsDeserialise and the nested classes
        /// together.
        /// </summary>
        public static QvFiles.Server OpenAndroMapsServer = new QvFiles.Server
        {
            Name = "OpenAndroMaps Map-Downloads",
            Type = QvFiles.Server.Types.Normal,
            Url = "https://www.openandromaps.org/wp-content/library/oam_maps_download_list.xml",
            DeserialiseFunc =  OpenAndroMapsDeserialise,
        };

        #region OPEN ANDRO MAPS

        /// <summary>
        /// The language is picked each time the property is read, so the appended note follows
        /// HelperX.IsGerman at that moment.
        /// </summary>
        private static string DonateText
        {
            get
            {
                return HelperX.IsGerman
                    ? "Das OpenAndroMaps-Projekt ist nicht kommerziell und finanziert sich rein über Spenden. Alle Karten sind kostenlos und werden regelmäßig aktualisiert. Wir freuen uns sehr, Wenn Sie unsere Arbeit unterstüzen möchten. Besuchen Sie dazu bitte unsere Webseite und klicken Sie den DONATE-Button. Vielen Dank."
                    : "The OpenAndroMaps-project is non-commercial and is financed by donations only. All maps are for free and updated on a regulary basis. If you would like to support our work, please visit our website and click the DONATE-button. Thank you very much.";
            }
        }

        /// <summary>
        /// Matches the DeserialiseFunc signature. A parse failure comes back through ex, and the
        /// method returns null.
        /// </summary>
        static QvFiles.FileList OpenAndroMapsDeserialise(string xml, out Exception ex)
        {
            var d = HelperX.DeserialiseXmlString<FileList>(xml, out ex);
            // Null means the XML could not be read; ex, set by the helper, is passed on to the
            // caller unchanged.
            if (d == null)
                return null;
            // The donation text goes on its own line after the feed's info. OriginalUrl is fixed
            // and does not come from the feed.
            var FL = new QvFiles.FileList
            {
                Name = d.Name,
                Info = d.Info + "\n" + DonateText,
                Files = new List<QvFiles.File>(),
                OriginalUrl = "https://www.OpenAndroMaps.org"
            };

            // Each download becomes one file. Main and sub category are proper-cased and put after
            // the fixed "Map" and "OSM" tags.
            foreach (var doc in d.downloads)
            {
                var F = new QvFiles.File
                {
                    Name = doc.MapName,
                    Info = doc.NotesCoverage + " " + doc.NotesMiscV4,
                    SizeMB = doc.SizeMB,
                    Thumbnail = doc.coverage,
                    Url = doc.MapLink,
                    Date = doc.MapDate,
                    Categories = new List<string>()
                    {
                        "Map",
                        "OSM",
                        Extensions.ToProperCase(doc.MapMainCat, true),
                        Extensions.ToProperCase(doc.MapSubCat, true),
                    }
                };

                FL.Files.Add(F);
            }

            // Goes in after the loop at index 0, so the rendertheme sits first in the list ahead
            // of every map.
            FL.Files.Insert(0, AndromapsRendertheme());

            return FL;
        }


        /// <summary>
        /// Hard-coded entry with a fixed size and date, built fresh on every call.
        /// </summary>
        static QvFiles.File AndromapsRendertheme()
        {
            return new QvFiles.File
            {
                Name = "Rendertheme Elevate2",
                Info = "Rendertheme https://www.openandromaps.org/kartenlegende/elevation-hike-theme#toggle-id-1",
                Url = "https://www.openandromaps.org/wp-content/users/tobias/Elevate2.zip",
                Categories = new List<string>
                {
                    LanraVia.Localization.AppResources.TextRendertheme,
                },
                SizeMB = 0.5f,
                Date = new DateTime(2018, 10, 8),
            };
        }

#pragma warning disable IDE1006 // Naming Styles
        #region sub
        /// <summary>
        /// The XML shape of the download list. Property names must match the element names for
        /// deserialisation to fill them.
        /// </summary>
        public class FileList
        {
            public string Name { get; set; }
            public string Info { get; set; }
            public List<download> downloads { get; set; }
        }

        /// <summary>
        /// One map entry from the feed. MapMainCat and MapSubCat feed the file's categories, and
        /// NotesCoverage plus NotesMiscV4 are joined with a space for Info.
        /// </summary>
        public class download
        {
            public string MapName { get; set; }
            public string MapMainCat { get; set; }
            public string MapSubCat { get; set; }
            public DateTime MapDate { get; set; }
            public int SizeMB { get; set; }
            public string coverage { get; set; }       // image
            public string MapLink { get; set; }       // http://download2.openandromaps.org/android/Austria.zip
            public string NotesCoverage { get; set; }     // gridSizeInDegree=1.0;<br…pots = 3355/1572/429/80<br
            public string NotesMiscV4 { get; set; }
        }
        #endregion


#pragma warning restore IDE1006 // Naming Styles
        #endregion
    }
}
