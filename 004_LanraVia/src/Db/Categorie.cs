using System;
using LanraVia.Files;
using SQLite;
using System.ComponentModel;

#if NETFX_CORE || WINDOWS_UWP
using Windows.UI.Xaml.Controls;
#elif __IOS__
using UIKit;
#elif __ANDROID__ || XAMARIN_ANDROID
using Android.Widget;
#elif WINDOWS_PHONE && SILVERLIGHT
using System.Windows.Controls;
#endif
using LanraVia.Maps;

namespace LanraVia.Db
{
    public class Categorie : IMark, INotifyPropertyChanged
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Indexed]
        public bool Deleted { get; set; }

        private string _name;
        [Indexed]
        public string Name { get { return _name; } set { if (value != _name) { _name = value; NotifyPropertyChanged("Name"); } } }

        [Indexed]
        public int Flags { get; set; }

        public DateTime Modified { get; set; }

        public DateTime Created { get; set; }

        public string Info { get; set; }

        [Ignore]
        public int IdCat { get; set; }

        [Ignore]
        public string Source { get; set; }
        [Ignore]
        public string Summary { get; set; }
        [Ignore]
        public bool Visible { get; set; }
        [Ignore]
        public int Rating { get; set; }
        [Ignore]
        public int Layer { get; set; }
        [Ignore]
        public DateTime Datetime { get; set; }
        [Ignore]
        public DateTime DatetimeLocal { get { return default(DateTime); } }

        [Ignore]
        public IMark Clone
        {
            get { return new Categorie() { Name = this.Name, Info = this.Info, Datatype = this.Datatype }; }
        }
        [Ignore]
        public Links Links { get { return Links.Create(LinksXml); } set { LinksXml = value?.ToXml(); } }
        public string LinksXml { get; set; }

        [Ignore]
        public bool Selected { get; set; }


        public EnumsConsts.eDatatypes Datatype { get; set; }


        [Ignore]
        public int CountRecords { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
