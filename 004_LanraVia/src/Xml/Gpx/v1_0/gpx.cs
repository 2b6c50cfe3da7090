/*
 * Serialisation classes for GPX 1.0, where repeated wpt, rte and trk elements sit directly under
 * gpx and each repeat becomes one array entry. Waypoints and route points share gpxWpt, while
 * track points use the smaller gpxTrkTrksegTrkpt. Each value-type element is paired with a
 * ...Specified flag, so XmlSerializer writes ele and time only when they are set.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace LanraVia.Xml.Gpx.v1_0
{
	[XmlType(AnonymousType=true, Namespace="http://www.topografix.com/GPX/1/0")]
	[XmlRoot(Namespace="http://www.topografix.com/GPX/1/0", IsNullable=false)]
	public class gpx {
		
		public string name { get; set; }
		
		public string desc { get; set; }
		
		[XmlElement("wpt")]
		public gpxWpt[] wpt { get; set; }
		
		[XmlElement("rte")]
		public gpxRte[] rte { get; set; }
		
		[XmlElement("trk")]
		public gpxTrk[] trk { get; set; }
		
		[XmlAttribute]
		public string version { get; set; } = "1.0";
		
		[XmlAttribute]
		public string creator { get; set; }
	}
	
	[XmlType(AnonymousType=true, Namespace="http://www.topografix.com/GPX/1/0")]
	public class gpxWpt {
		
		public decimal ele { get; set; }
		
		/// <summary>
		/// A decimal cannot be null, so XmlSerializer sets this flag when ele is read and writes
		/// ele only while the flag is true; the time flag below works the same way.
		/// </summary>
		[XmlIgnore]
		public bool eleSpecified { get; set; }
		
		public DateTime time { get; set; }
		
		[XmlIgnore]
		public bool timeSpecified { get; set; }
		
		public string name { get; set; }
		
		public string cmt { get; set; }
		
		public string desc { get; set; }
		
		public string src { get; set; }
		
		[XmlElement(DataType="anyURI")]
		public string url { get; set; }
		
		public string urlname { get; set; }
		
		public string sym { get; set; }
		
		public string type { get; set; }
		
		[XmlAttribute]
		public decimal lat { get; set; }
		
		[XmlAttribute]
		public decimal lon { get; set; }
	}
	
	[XmlType(AnonymousType=true, Namespace="http://www.topografix.com/GPX/1/0")]
	public class gpxRte {
		
		public string name { get; set; }
		
		public string cmt { get; set; }
		
		public string desc { get; set; }
		
		public string src { get; set; }
		
		[XmlElement(DataType="anyURI")]
		public string url { get; set; }
		
		public string urlname { get; set; }
		
		[XmlElement(DataType="nonNegativeInteger")]
		public string number { get; set; }
		
		[XmlElement("rtept")]
		public gpxWpt[] rtept { get; set; }
	}
	
	[XmlType(AnonymousType=true, Namespace="http://www.topografix.com/GPX/1/0")]
	public class gpxTrk {
		
		public string name { get; set; }
		
		public string cmt { get; set; }
		
		public string desc { get; set; }
		
		public string src { get; set; }
		
		[XmlElement(DataType="anyURI")]
		public string url { get; set; }
		
		public string urlname { get; set; }
		
		[XmlElement(DataType="nonNegativeInteger")]
		public string number { get; set; }
		
		/// <summary>
		/// Each trkseg element becomes one gpxTrkTrkseg, and the flattened trkseg view concatenates
		/// their points. For example, segments of 3 and 2 points give 5 points in document order. A
		/// segment without trkpt adds nothing, and a null trksegs gives null.
		/// </summary>
		[XmlElement("trkseg")]
		public gpxTrkTrkseg[] trksegs { get; set; }
		
		/// <summary>
		/// The points of all trkseg elements, one after the other.
		/// </summary>
		[XmlIgnore]
		public gpxTrkTrksegTrkpt[] trkseg => trksegs?.SelectMany(s => s.trkpt ?? new gpxTrkTrksegTrkpt[0]).ToArray();
	}
	
	[XmlType(AnonymousType=true, Namespace="http://www.topografix.com/GPX/1/0")]
	public class gpxTrkTrkseg {
		
		[XmlElement("trkpt")]
		public gpxTrkTrksegTrkpt[] trkpt { get; set; }
	}
	
	/// <summary>
	/// A track point carries only elevation, time and position, unlike gpxWpt.
	/// </summary>
	[XmlType(AnonymousType=true, Namespace="http://www.topografix.com/GPX/1/0")]
	public class gpxTrkTrksegTrkpt {
		
		public decimal ele { get; set; }
		
		[XmlIgnore]
		public bool eleSpecified { get; set; }
		
		public DateTime time { get; set; }
		
		[XmlIgnore]
		public bool timeSpecified { get; set; }
		
		[XmlAttribute]
		public decimal lat { get; set; }
		
		[XmlAttribute]
		public decimal lon { get; set; }
	}
}
