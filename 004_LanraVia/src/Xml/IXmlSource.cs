/*
 * An XML store that hands out a reader and a writer, reports whether it is read-only and whether
 * it has data, and is closed with Close.
 */
using System.Xml;
using System.Xml.Serialization;


namespace LanraVia.Xml
{
	public interface IXmlSource
	{
		bool IsReadOnly { get; }
		bool HasData { get; }

		XmlReader GetReader ();
		XmlWriter GetWriter ();

		void Close ();
	}

}
