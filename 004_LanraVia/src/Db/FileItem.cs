/*
 * Presents a file as a mark for lists, together with its file properties and the data provider
 * that reads it. Most mark members are derived or fixed: Info and the dates come from Properties
 * and the provider, and Name falls back to the path. Visible is always false, and unused members
 * throw NotSupportedException.
 */
using LanraVia.Files;
using SQLite;
using System;

namespace LanraVia.Db
{
    public class FileItem : IMark
    {
        public const string STANDARDDBICON = "overlay-s";

        public FileItem() { }
        public FileItem(LanraVia.Files.FileProperties fileproperty, IExternalDataProvider dataprovider)
        {
            // The local path serves both as Source and as the fallback for the name.
            Source = fileproperty.LocalPathFile;
            Name = fileproperty.Name;
            Properties = fileproperty;
            ExternalDataProvider = dataprovider;
        }

        public string Info 
        { 
            get 
            {
                var str = string.Empty;
                if (Properties != null) HelperX.AddToString(ref str, Environment.NewLine, Properties.Info());
                if (ExternalDataProvider != null) HelperX.AddToString(ref str, Environment.NewLine, ExternalDataProvider.Info);
                // The path is added only when the earlier lines do not already contain it, so it
                // is not shown twice.
                if (string.IsNullOrEmpty(Source) == false && str.Contains(Source) == false) HelperX.AddToString(ref str, Environment.NewLine, Source);
                return str;
            } 
            set {}
        }

        public string Source { get; set; }

        string _name;
        public string Name { 
            get
            {
                // An empty or null name falls back to Source: with no name and Source /data/a.db,
                // Name returns /data/a.db.
                return (string.IsNullOrEmpty(_name)) ? Source : _name;
            }
            set
            {
                _name = value;
            }
        }
        public int Id { get; set; }

        public int Flags { get; set; }

        public int IdCat { get; set; }

        /// <summary>
        /// Needs Properties, which the parameterless constructor leaves null, so set it before
        /// reading the dates; assigned values are ignored.
        /// </summary>
        public DateTime Modified { get { return Properties.LastTimeWriteUtc.ToLocalTime(); } set { } }

        public DateTime Created { get { return Modified; } set { } }


        [Ignore]
        public LanraVia.Files.FileProperties Properties { get; set; }
        [Ignore]
        public IExternalDataProvider ExternalDataProvider { get; set; }

        [Ignore]
        public bool IsStandardDb { get; set; }

        public IMark Clone => throw new NotSupportedException();

        public DateTime DatetimeLocal => throw new NotSupportedException();

        public int Layer { get; set; }

        public int Rating { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public bool Selected { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public string Summary { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public bool Visible { get => false; set { } }

        [Ignore]
        public Links Links { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public bool Deleted { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    }
}
