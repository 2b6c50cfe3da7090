using System.Xml.Serialization;

namespace LanraVia.Xml.Gpx.v1_0
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.topografix.com/GPX/1/0")]
	public enum fixType {
		
		none,
		
		[System.Xml.Serialization.XmlEnumAttribute("2d")]
		Item2d,
		
		[System.Xml.Serialization.XmlEnumAttribute("3d")]
		Item3d,
		
		dgps,
		
		pps,
	}
}
