/*
 * Describes a cloud or FTP connection as a mark, with its type stored in Flags. Cloudprovider
 * translates between that stored type and the provider enum, and only the three provider types map
 * both ways. Name, Source and Flags carry the data in JSON. Mark members that a connection does
 * not use are excluded from JSON and throw NotSupportedException.
 */
using System;
using Newtonsoft.Json;
using LanraVia.Live.Cloud;
using SQLite;

namespace LanraVia.Db
{
    public class Connection : IMark
    {
        public Connection()
        {
        }

        /// <summary>
        /// Built from type and source on every read, and the setter ignores values, so an Info read
        /// back from JSON has no effect.
        /// </summary>
        public string Info { get { return this.Connectiontype + Environment.NewLine + Source; } set { } }

        public string Source { get; set; }

        public string Name { get; set; }

        public int Flags { get; set; }

        [JsonIgnore]
        public ConnectionType Connectiontype { get { return (ConnectionType)this.Flags; } set { this.Flags = (int)value; } }

        [JsonIgnore]
        public Providers Cloudprovider
        {
            get
            {
                if (Flags == (int)ConnectionType.DropBox) return Providers.DropBox;
                if (Flags == (int)ConnectionType.OneDrive) return Providers.OneDrive;
                if (Flags == (int)ConnectionType.Ftp) return Providers.Ftp;
                return Providers.None;
            }
            set
            {
                // Providers other than these three leave Flags unchanged, so setting None does not
                // clear a provider.
                if (value == Providers.DropBox) Flags = (int)ConnectionType.DropBox;
                else if (value == Providers.OneDrive) Flags = (int)ConnectionType.OneDrive;
                else if (value == Providers.Ftp) Flags = (int)ConnectionType.Ftp;
            }
        }

        /// <summary>
        /// True only when Flags holds exactly one of the three provider types.
        /// </summary>
        public bool IsCloudOrFtp { get { return Cloudprovider != Providers.None; } }

        [JsonIgnore]
        public bool Internal { get; set; }

        [JsonIgnore]
        public int IdCat { get; set; }

        [JsonIgnore]
        public int Id { get; set; }

        [JsonIgnore]
        public int Layer { get; set; }

        [JsonIgnore]
        public string Summary { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        [JsonIgnore]
        public bool Visible { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        [JsonIgnore]
        public bool Selected { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        [JsonIgnore]
        public int Rating { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        [JsonIgnore]
        public DateTime DatetimeLocal { get => throw new NotSupportedException(); }

        [JsonIgnore]
        public DateTime Modified { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        [JsonIgnore]
        public DateTime Created { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        [JsonIgnore]
        public IMark Clone => throw new NotSupportedException();

        [JsonIgnore]
        public Links Links { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        [JsonIgnore]
        public bool Deleted { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    }
}
