/*
 * Project record stored in a SQLite table, exported as JSON and exposed through IMark. Name and
 * Info raise PropertyChanged only when the value actually changes. The other IMark members are
 * plain in-memory values, excluded from both the table and JSON. Database keys and the deleted
 * mark are stored but kept out of JSON.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using SQLite;

namespace LanraVia.Db
{
    public class Project : IMark, INotifyPropertyChanged
    {
        #region data
        string _name;
        string _info;

        /// <summary>
        /// Id, IdCat and Deleted are table columns but are omitted from JSON, so an exported
        /// project carries no database identity.
        /// </summary>
        [AutoIncrement, PrimaryKey, JsonIgnore]
        public int Id { get; set; }

        [Indexed, JsonIgnore]
        public int IdCat { get; set; }

        [Indexed, JsonIgnore]
        public bool Deleted { get; set; }

        [Indexed]
        public string Name
        {
            get { return _name; }
            set { if (value != _name) { _name = value; NotifyPropertyChanged("Name"); } }
        }

        [JsonIgnore]
        public string Info { get { return _info; } set { if (value != _info) { _info = value; NotifyPropertyChanged("Info"); } } }

        public int Flags { get; set; }

        /// <summary>
        /// Modified is stored but not exported; Created goes to both.
        /// </summary>
        [JsonIgnore]
        public DateTime Modified { get; set; }
        public DateTime Created { get; set; }

        [Ignore, JsonIgnore]
        public IMark Clone
        {
            get
            {
                // MemberwiseClone also copies the PropertyChanged delegate field, so the copy
                // starts with the original's subscribers.
                var m = (IMark)(this.MemberwiseClone());
                m.Id = 0;                                   //not in DB
                m.IdCat = 0;                                //not in cat.
                return m;
            }
        }

        /// <summary>
        /// Links is built from LinksXml on every read and is written back only through this setter;
        /// assigning null sets LinksXml to null.
        /// </summary>
        [Ignore]
        public Links Links { get { return Db.Links.Create(LinksXml); } set { LinksXml = value?.ToXml(); } }

        public string LinksXml { get; set; }
        #endregion

        #region IMark stuff
        [Ignore, JsonIgnore]
        public string Source { get; set; }
        [Ignore, JsonIgnore]
        public string Summary { get; set; }
        [Ignore, JsonIgnore]
        public bool Visible { get; set; }
        [Ignore, JsonIgnore]
        public bool Selected { get; set; }
        [Ignore, JsonIgnore]
        public int Rating { get; set; }
        [Ignore, JsonIgnore]
        public int Layer { get; set; }
        [Ignore, JsonIgnore]
        public DateTime DatetimeLocal { get { return default(DateTime); } }
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
