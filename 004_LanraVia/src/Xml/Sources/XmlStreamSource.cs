/*
 * Wraps one stream for the XML readers and writers. Both are created with CloseInput and
 * CloseOutput set to false, so Close flushes and disposes them without closing the stream itself.
 */
using System.IO;
using System.Text;
using System.Xml;

namespace LanraVia.Xml.Sources
{
	/// <summary>
	/// Reads from or writes to a stream; the stream stays open and belongs to the caller.
	/// </summary>
	public class XmlStreamSource : IXmlSource
	{
		private Stream _stream;
		private XmlReader _reader;
		private XmlWriter _writer;

		public XmlStreamSource (Stream stream)
		{
			_stream = stream;
		}

		public bool IsReadOnly => !_stream.CanWrite;

		/// <summary>
		/// The stream counts as having data when it is readable and, if it can seek, is not yet at
		/// its end. A stream that cannot seek is assumed to have data.
		/// </summary>
		public bool HasData => _stream.CanRead && (!_stream.CanSeek || _stream.Length > _stream.Position);

		public XmlReader GetReader ()
		{
			_reader = XmlReader.Create (_stream, new XmlReaderSettings { CloseInput = false, IgnoreWhitespace = true, DtdProcessing = DtdProcessing.Ignore });
			return _reader;
		}

		public XmlWriter GetWriter ()
		{
			// UTF8Encoding(false) writes UTF-8 without a byte order mark.
			_writer = XmlWriter.Create (_stream, new XmlWriterSettings { CloseOutput = false, Indent = true, Encoding = new UTF8Encoding (false) });
			return _writer;
		}

		public void Close ()
		{
			_writer?.Flush ();
			_writer?.Dispose ();
			_writer = null;
			_reader?.Dispose ();
			_reader = null;
		}
	}
}
