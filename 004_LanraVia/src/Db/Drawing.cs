/*
 * Stores a drawn shape as a database mark together with its style. Plain style values live in
 * their own columns. The richer MarkStyleEx object is kept as XML in MarkStyleExXml and is
 * deserialised lazily on first read. Name, Info, Visible, Selected and Summary raise
 * PropertyChanged only when the value actually changes.
 */
using System;
using SQLite;
using Newtonsoft.Json;
using LanraVia.Geo;
using System.ComponentModel;

namespace LanraVia.Db
{
    public class Drawing : IMark, IMarkStyle, INotifyPropertyChanged
    {
        public int Color1 { get; set; }
        public int Color2 { get; set; }
        public int Size1 { get; set; }
        public int Size2 { get; set; }
        public string Symbol { get; set; }
        public int Flagstyle { get; set; }
        [Ignore]
        public MarkStyleEx MarkStyleEx
        {
            get
            {
                // The object is built from XML only while the cache is empty, so later changes
                // made directly to MarkStyleExXml are not picked up; write through this property
                // instead.
                if (_markstyleex == null && !string.IsNullOrEmpty(MarkStyleExXml)) _markstyleex = HelperX.DeserialiseXmlString<MarkStyleEx>(MarkStyleExXml, out var err);
                return _markstyleex;
            }
            set
            {
                _markstyleex = value;
                // Serialising at once keeps the stored column in step with the cached object.
                MarkStyleExXml = HelperX.SerialiseXmlString(value, out var err);
            }
        }
        MarkStyleEx _markstyleex;

        public string MarkStyleExXml { get; set; }
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Indexed]
        public int IdCat { get; set; }

        [Indexed]
        public bool Deleted { get; set; }

        string _name;
        [Indexed]
        public string Name { get { return _name; } set { if (value != _name) { _name = value; NotifyPropertyChanged("Name"); } } }

        string _info;
        public string Info { get { return _info; } set { if (value != _info) { _info = value; NotifyPropertyChanged("Info"); } } }

        bool _visible;
        [Indexed]
        public bool Visible { get { return _visible; } set { if (value != _visible) { _visible = value; NotifyPropertyChanged("Visible"); } } }
        bool _selected;

        /// <summary>
        /// Ignore keeps the selection out of the table, while changes still notify listeners.
        /// </summary>
        [Ignore]
        public bool Selected { get { return _selected; } set { if (value != _selected) { _selected = value; NotifyPropertyChanged("Selected"); } } }

        string _summary;
        public string Summary { get { return _summary; } set { if (value != _summary) { _summary = value; NotifyPropertyChanged("Summary"); } } }
        public string Source { get; set; }

        public int Flags { get; set; }
        public int Rating { get; set; }
        public int Layer { get; set; }

        public DateTime Datetime { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        [Ignore]
        public DateTime DatetimeLocal
        {
            get { return default(DateTime); }
        }

        [Ignore]
        public IMark Clone
        {
            // MemberwiseClone copies every field, including the cached style object and the
            // PropertyChanged subscribers; Id and IdCat are zeroed, so the copy has no record or
            // category of its own.
            get { IMark clone = (IMark)MemberwiseClone(); clone.Id = 0; clone.IdCat = 0; return clone; }
        }

        [Ignore]
        public Links Links { get { return Links.Create(LinksXml); } set { LinksXml = value?.ToXml(); } }
        public string LinksXml { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
