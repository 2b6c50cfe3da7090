using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_0
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.0", IncludeInSchema=false)]
	public enum ItemsChoiceType {
		LineString,
		MultiGeometry,
		MultiLineString,
		MultiPoint,
		MultiPolygon,
		Placemark,
		Point,
		Polygon,
		altitudeMode,
		extrude,
		tessellate,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.0", IncludeInSchema=false)]
	public enum ItemsChoiceType1 {
		LineString,
		LookAt,
		MultiGeometry,
		MultiLineString,
		MultiPoint,
		MultiPolygon,
		Point,
		Polygon,
		Snippet,
		Style,
		TimePeriod,
		address,
		description,
		name,
		styleUrl,
		visibility,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.0", IncludeInSchema=false)]
	public enum ItemsChoiceType2 {
		Document,
		Folder,
		GroundOverlay,
		LookAt,
		NetworkLink,
		Placemark,
		ScreenOverlay,
		Snippet,
		Style,
		description,
		name,
		open,
		visibility,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.0", IncludeInSchema=false)]
	public enum ItemsChoiceType3 {
		Document,
		Folder,
		GroundOverlay,
		LookAt,
		NetworkLink,
		Placemark,
		Schema,
		ScreenOverlay,
		Snippet,
		Style,
		StyleBlinker,
		StyleMap,
		description,
		name,
		visibility,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://earth.google.com/kml/2.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://earth.google.com/kml/2.0", IsNullable=false)]
	public enum altitudeMode {
		clampedToGround,
		relativeToGround,
		absolute,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://earth.google.com/kml/2.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://earth.google.com/kml/2.0", IsNullable=false)]
	public enum colorMode {
		normal,
		random,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://earth.google.com/kml/2.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://earth.google.com/kml/2.0", IsNullable=false)]
	public enum key {
		normal,
		highlight,
		select,
		on,
		off,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://earth.google.com/kml/2.0")]
	public enum overlayXYXunits {
		pixels,
		fraction,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://earth.google.com/kml/2.0")]
	public enum overlayXYYunits {
		pixels,
		fraction,
	}
}
