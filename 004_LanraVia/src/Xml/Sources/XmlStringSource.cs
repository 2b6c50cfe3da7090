/*
 * Serves the XML of a string through a new XmlReader on each GetReader call, skipping whitespace
 * and ignoring any DTD. GetWriter gives null, and Close disposes only the reader made last.
 */
using System.IO;
using System.Xml;

namespace LanraVia.Xml.Sources
{
	/// <summary>
	/// Reads the XML held in a string; it cannot be written.
	/// </summary>
	public class XmlStringSource : IXmlSource
	{
		private string _xml;
		private XmlReader _reader;

		public XmlStringSource (string xml)
		{
			_xml = xml;
		}

		public bool IsReadOnly => true;

		public bool HasData => !string.IsNullOrEmpty (_xml);

		public XmlReader GetReader ()
		{
			_reader = XmlReader.Create (new StringReader (_xml), new XmlReaderSettings { IgnoreWhitespace = true, DtdProcessing = DtdProcessing.Ignore });
			return _reader;
		}

		public XmlWriter GetWriter ()
		{
			return null;
		}

		public void Close ()
		{
			_reader?.Dispose ();
			_reader = null;
		}
	}
}
