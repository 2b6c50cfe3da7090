using System.Xml.Serialization;

namespace LanraVia.Xml.Gpx.v1_1
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.topografix.com/GPX/1/1")]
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
