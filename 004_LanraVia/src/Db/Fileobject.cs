/*
 * Holds one file entry's path, name, folder id, size, modification time and info text, sorts
 * entries by their 'Name - Info' text, and reports Unknown as Type for every entry.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using LanraVia.Declares;
using LanraVia.Localization;

namespace LanraVia.Db
	{
	public class FileObject : IComparable
		{
		public string Path { get; set; }
		public string Name { get; set; } // file name without path
		public string FolderId { get; set; } // folder name
		public enum eQvmType { Unknown=0, DB=1, MAP=2, GPX=3 }
		public eQvmType Type { get { return eQvmType.Unknown; } }
		public long Size;
		public DateTime Modified;
		private string _info;
		public string Info
			{
			get { return _info; }
			set { _info = value; }
			}

		public override string ToString()
			{
			return Name + " - " + Info;
			}

		public int CompareTo(object obj)
			{
			return ToString().CompareTo(obj.ToString());
			}
		}
	}
