/*
 * Enumerations of KML 2.1 values. The member names are the exact strings that are read and
 * written, so renaming a member changes the XML.
 */
#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    public enum altitudeModeEnum {
        clampToGround,
        relativeToGround,
        absolute,
    }
    
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    public enum colorModeEnum {
        normal,
        random,
    }
    
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    public enum listItemTypeEnum {
        check,
        checkOffOnly,
        checkHideChildren,
        radioFolder,
    }
    
    [XmlType(Namespace="http://earth.google.com/kml/2.1")]
    public enum styleStateEnum {
        normal,
        highlight,
    }
    
    /// <summary>
    /// Kept out of the schema (IncludeInSchema false). Its members name the alternative elements
    /// bgColor and color, and Item1ChoiceType below does the same for Link and Url.
    /// </summary>
    [XmlType(Namespace="http://earth.google.com/kml/2.1", IncludeInSchema=false)]
    public enum ItemChoiceType {
        bgColor,
        color,
    }
    
    [XmlType(Namespace="http://earth.google.com/kml/2.1", IncludeInSchema=false)]
    public enum Item1ChoiceType {
        Link,
        Url,
    }
}
