/*
 * Reads a GPX document by checking the root element's namespace and choosing the 1.0 or 1.1
 * serializer classes, then keeps the result in Gpx as a plain object. Version recovers that choice
 * from the runtime type. Save writes Gpx back through the same source and keeps the writer, and
 * Close flushes that writer, so Save must run before Close for output to reach the stream.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LanraVia.Xml.Gpx
{
	/// <summary>
	/// A GPX file: reads the version its root namespace names (1.0 or 1.1) from a source, writes
	/// Gpx (a v1_0.gpx or a v1_1.gpxType) to it.
	/// </summary>
	public class GpxDocument
	{
		public const string Namespace1_0 = "http://www.topografix.com/GPX/1/0";
		public const string Namespace1_1 = "http://www.topografix.com/GPX/1/1";

		private IXmlSource _source;
		private XmlWriter _writer;

		public object Gpx { get; set; }

		public GpxVersion Version
		{
			get
			{
				if (Gpx is v1_0.gpx) return GpxVersion.Gpxv1_0;
				if (Gpx is v1_1.gpxType) return GpxVersion.Gpxv1_1;
				return GpxVersion.Unknown;
			}
		}

		public GpxDocument(IXmlSource source)
		{
			_source = source;
			if (source.HasData)
			{
				XmlReader reader = source.GetReader();
				reader.MoveToContent();
				// A root element in any other namespace leaves Gpx null and Version Unknown.
				if (reader.NamespaceURI == Namespace1_0)
					Gpx = new XmlSerializer(typeof(v1_0.gpx)).Deserialize(reader);
				else if (reader.NamespaceURI == Namespace1_1)
					Gpx = new XmlSerializer(typeof(v1_1.gpxType)).Deserialize(reader);
			}
		}

		public void Save()
		{
			if (_source.IsReadOnly)
				throw new InvalidOperationException("The GPX source is read-only.");
			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			ns.Add("", Version == GpxVersion.Gpxv1_0 ? Namespace1_0 : Namespace1_1);
			_writer = _source.GetWriter();
			new XmlSerializer(Gpx.GetType()).Serialize(_writer, Gpx, ns);
		}

		public void Close()
		{
			_writer?.Flush();
			_writer = null;
		}
	}
}
