/*
 * Object model that XmlSerializer maps onto two XML formats. The first is a render theme: its root
 * holds a tree of rule elements, and each rule can carry drawing instructions (circle, area, line,
 * caption, line symbol, symbol, path text). The second is a tag mapping: its root holds a pois
 * list and a ways list of osm-tag entries. All classes hold data only; the serializer creates each
 * object with its parameterless constructor and calls setters only for attributes and elements
 * present in the document, so anything missing keeps its field initializer or type default (null,
 * 0, false). Value-type attributes paired with a Specified property let callers tell an absent
 * attribute from an explicit zero or false, and the Draworder properties are never read from or
 * written to XML.
 */
using System.Xml.Serialization;

namespace LanraVia.Cyterix.Xml.MapsForge
{
  ///<remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/renderTheme")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://mapsforge.org/renderTheme", IsNullable = false)]
  public class rendertheme
  {
    /// <summary>
    /// Top-level rule elements sit directly under the root with no wrapper element, because the
    /// property uses XmlElement rather than XmlArray; when the theme has no rule at all the array
    /// stays null, not empty, so walkers have to check for null.
    /// </summary>
    private renderthemeRule[] ruleField;

    /// <summary>
    /// Declared as byte, so the version attribute must be a whole number from 0 to 255; a larger,
    /// negative or non-numeric value makes deserialization throw instead of being clamped, and a
    /// missing attribute leaves 0.
    /// </summary>
    private byte versionField;

    /// <summary>
    /// The background is kept as the raw attribute text; no colour parsing or validation happens in
    /// this class, and a theme without map-background leaves null.
    /// </summary>
    private string mapbackgroundField;

    /// <summary>
    /// Backs the ThemeInfo property, whose XML attribute name is info, so the C# name and the name
    /// used in theme files differ.
    /// </summary>
    private string themeinfoField;

    /// <summary>
    /// Decimal attributes are read with XML's culture-independent number format, so
    /// base-stroke-width="1.5" gives 1.5 regardless of the machine's locale; an absent attribute
    /// leaves 0, and no Specified flag tells that apart from an explicit 0.
    /// </summary>
    private decimal basestrokewidthField;

    /// <summary>
    /// Same parsing and same silent 0 default as base-stroke-width.
    /// </summary>
    private decimal basetextsizeField;

    /// <summary>
    /// Raw text of qv-render-mode, null when absent; its allowed values are not checked here.
    /// </summary>
    private string qvrendermodeField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("rule")]
    public renderthemeRule[] rule
    {
      get
      {
        return this.ruleField;
      }
      set
      {
        this.ruleField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public byte version
    {
      get
      {
        return this.versionField;
      }
      set
      {
        this.versionField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("map-background")]
    public string mapbackground
    {
      get
      {
        return this.mapbackgroundField;
      }
      set
      {
        this.mapbackgroundField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("info")]
    public string ThemeInfo
    {
      get
      {
        return this.themeinfoField;
      }
      set
      {
        this.themeinfoField = value;
      }
    }


    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("base-stroke-width")]
    public decimal basestrokewidth
    {
      get
      {
        return this.basestrokewidthField;
      }
      set
      {
        this.basestrokewidthField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("base-text-size")]
    public decimal basetextsize
    {
      get
      {
        return this.basetextsizeField;
      }
      set
      {
        this.basetextsizeField = value;
      }
    }


    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("qv-render-mode")]
    public string qvrendermode
    {
      get
      {
        return this.qvrendermodeField;
      }
      set
      {
        this.qvrendermodeField = value;
      }
    }
  }

  /// <remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/renderTheme")]
  public class renderthemeRule
  {
    /// <summary>
    /// Child rule elements nest the same class, so a theme forms a tree whose depth is limited only
    /// by the document; a leaf rule has null here, and children keep their document order in the
    /// array.
    /// </summary>
    private renderthemeRule[] ruleField;

    /// <summary>
    /// The attributes e, k and v are stored exactly as written, without trimming or splitting, and
    /// each is null when its attribute is missing.
    /// </summary>
    private string eField;

    private string kField;

    private string vField;

    /// <summary>
    /// closed is a string rather than bool, so any text in the attribute loads without error and is
    /// written back unchanged.
    /// </summary>
    private string closedField;

    /// <summary>
    /// zoom-min defaults to 0 when absent; as a byte it accepts 0 to 255 and fails to load on
    /// anything outside that range.
    /// </summary>
    private byte zoomminField;

    /// <summary>
    /// The initializer gives zoom-max a default of 32: the serializer builds the rule through its
    /// parameterless constructor, which runs this initializer, and calls the setter only when
    /// zoom-max is present. A rule with neither zoom attribute therefore spans 0 to 32. With no
    /// Specified or DefaultValue marker, saving a loaded theme writes both zoom-min and zoom-max on
    /// every rule, defaulted ones included.
    /// </summary>
    private byte zoommaxField = 32;

    /// <summary>
    /// With no XmlElement attribute the element name comes from the property name, circle; a single
    /// object is held, and it is null when the rule has no circle element.
    /// </summary>
    private renderthemeRuleCircle circleField;

    /// <summary>
    /// Repeated area elements become this array in document order, without a wrapper element; null
    /// rather than empty when the rule has none, and Draworder on each item is left at 0 by
    /// loading.
    /// </summary>
    private renderthemeRuleArea[] areaField;

    /// <summary>
    /// Same mapping as area for line elements, also null when none are present.
    /// </summary>
    private renderthemeRuleLine[] lineField;

    /// <summary>
    /// Same mapping for caption elements.
    /// </summary>
    private renderthemeRuleCaption[] captionField;

    /// <summary>
    /// The element name is taken from the property, so it must be spelled lineSymbol with this
    /// exact casing; XML names are case-sensitive and a differently cased element is skipped as
    /// unknown.
    /// </summary>
    private renderthemeRuleLineSymbol lineSymbolField;

    /// <summary>
    /// Single symbol child, null when absent.
    /// </summary>
    private renderthemeRuleSymbol symbolField;

    /// <summary>
    /// Single pathText child, its element name again taken from the property with this casing.
    /// </summary>
    private renderthemeRulePathText pathTextField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("rule")]
    public renderthemeRule[] rule
    {
      get
      {
        return this.ruleField;
      }
      set
      {
        this.ruleField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string e
    {
      get
      {
        return this.eField;
      }
      set
      {
        this.eField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string k
    {
      get
      {
        return this.kField;
      }
      set
      {
        this.kField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string v
    {
      get
      {
        return this.vField;
      }
      set
      {
        this.vField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string closed
    {
      get
      {
        return this.closedField;
      }
      set
      {
        this.closedField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("zoom-min")]
    public byte zoommin
    {
      get
      {
        return this.zoomminField;
      }
      set
      {
        this.zoomminField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("zoom-max")]
    public byte zoommax
    {
      get
      {
        return this.zoommaxField;
      }
      set
      {
        this.zoommaxField = value;
      }
    }

    /// <remarks/>
    public renderthemeRuleCircle circle
    {
      get
      {
        return this.circleField;
      }
      set
      {
        this.circleField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("area")]
    public renderthemeRuleArea[] area
    {
      get
      {
        return this.areaField;
      }
      set
      {
        this.areaField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("line")]
    public renderthemeRuleLine[] line
    {
      get
      {
        return this.lineField;
      }
      set
      {
        this.lineField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("caption")]
    public renderthemeRuleCaption[] caption
    {
      get
      {
        return this.captionField;
      }
      set
      {
        this.captionField = value;
      }
    }

    /// <remarks/>
    public renderthemeRuleLineSymbol lineSymbol
    {
      get
      {
        return this.lineSymbolField;
      }
      set
      {
        this.lineSymbolField = value;
      }
    }

    /// <remarks/>
    public renderthemeRuleSymbol symbol
    {
      get
      {
        return this.symbolField;
      }
      set
      {
        this.symbolField = value;
      }
    }

    /// <remarks/>
    public renderthemeRulePathText pathText
    {
      get
      {
        return this.pathTextField;
      }
      set
      {
        this.pathTextField = value;
      }
    }
  }


  ///<remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/renderTheme")]
  public class renderthemeRuleCircle
  {

    /// <summary>
    /// radius is decimal and reads 0 when the attribute is missing.
    /// </summary>
    private decimal radiusField;

    /// <summary>
    /// XML boolean parsing accepts true, false, 1 and 0; any other text fails the load, and an
    /// absent scale-radius reads false.
    /// </summary>
    private bool scaleradiusField;

    /// <summary>
    /// Fill is kept as raw text, null when absent.
    /// </summary>
    private string fillField;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal radius
    {
      get
      {
        return this.radiusField;
      }
      set
      {
        this.radiusField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("scale-radius")]
    public bool scaleradius
    {
      get
      {
        return this.scaleradiusField;
      }
      set
      {
        this.scaleradiusField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string fill
    {
      get
      {
        return this.fillField;
      }
      set
      {
        this.fillField = value;
      }
    }
  }


  ///<remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/renderTheme")]
  public class renderthemeRuleCaption
  {

    /// <summary>
    /// src, k, font-style, fill and stroke are raw strings, each null when its attribute is absent.
    /// </summary>
    private string srcField;

    /// <summary>
    /// dy is float while the other numeric attributes here are decimal, so it carries binary
    /// rounding: dy="0.1" is stored as the nearest float, not exactly 0.1; absent reads 0.
    /// </summary>
    private float dyField;

    private string kField;

    private string fontstyleField;

    /// <summary>
    /// font-size reads 0 when absent, with no flag separating that from an explicit 0.
    /// </summary>
    private decimal fontsizeField;

    private string fillField;

    private string strokeField;

    /// <summary>
    /// Unlike renderthemeRuleArea, caption stroke-width has no Specified companion, so it is always
    /// written on save, 0 included.
    /// </summary>
    private decimal strokewidthField;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string src
    {
      get
      {
        return this.srcField;
      }
      set
      {
        this.srcField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public float dy
    {
      get
      {
        return this.dyField;
      }
      set
      {
        this.dyField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string k
    {
      get
      {
        return this.kField;
      }
      set
      {
        this.kField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("font-style")]
    public string fontstyle
    {
      get
      {
        return this.fontstyleField;
      }
      set
      {
        this.fontstyleField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("font-size")]
    public decimal fontsize
    {
      get
      {
        return this.fontsizeField;
      }
      set
      {
        this.fontsizeField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string fill
    {
      get
      {
        return this.fillField;
      }
      set
      {
        this.fillField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string stroke
    {
      get
      {
        return this.strokeField;
      }
      set
      {
        this.strokeField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("stroke-width")]
    public decimal strokewidth
    {
      get
      {
        return this.strokewidthField;
      }
      set
      {
        this.strokewidthField = value;
      }
    }
  }


  ///<remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/renderTheme")]
  public class renderthemeRuleLine
  {
    /// <summary>
    /// src and stroke are raw strings, null when absent.
    /// </summary>
    private string srcField;

    private string strokeField;

    /// <summary>
    /// stroke-width reads 0 when absent and is always written back on save.
    /// </summary>
    private decimal strokewidthField;

    /// <summary>
    /// The whole dash pattern is held as one string; it is not split into numbers in this class.
    /// </summary>
    private string strokedasharrayField;

    /// <summary>
    /// Line cap name as written, unchecked.
    /// </summary>
    private string strokelinecapField;

    /// <summary>
    /// Backing value for Draworder; loading never sets it, so every line of a freshly loaded theme
    /// starts at 0 until code assigns it.
    /// </summary>
    private int drawOrder;

    

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string src
    {
      get
      {
        return this.srcField;
      }
      set
      {
        this.srcField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string stroke
    {
      get
      {
        return this.strokeField;
      }
      set
      {
        this.strokeField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("stroke-width")]
    public decimal strokewidth
    {
      get
      {
        return this.strokewidthField;
      }
      set
      {
        this.strokewidthField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("stroke-dasharray")]
    public string strokedasharray
    {
      get
      {
        return this.strokedasharrayField;
      }
      set
      {
        this.strokedasharrayField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("stroke-linecap")]
    public string strokelinecap
    {
      get
      {
        return this.strokelinecapField;
      }
      set
      {
        this.strokelinecapField = value;
      }
    }

    /// <summary>
    /// XmlIgnore keeps Draworder out of both reading and writing, so a value set in code is lost
    /// after a save and reload.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public int Draworder
    {
      get
      {
        return this.drawOrder;
      }
      set
      {
        this.drawOrder = value;
      }
    }


  }


  ///<remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/renderTheme")]
  public class renderthemeRuleArea
  {
    /// <summary>
    /// src, stroke and fill are raw strings, null when absent.
    /// </summary>
    private string srcField;

    private string strokeField;

    /// <summary>
    /// stroke-width value; read it together with strokewidthSpecified, since 0 alone is ambiguous.
    /// </summary>
    private decimal strokewidthField;

    /// <summary>
    /// Follows XmlSerializer's Specified convention: loading sets it true only when stroke-width is
    /// present, and saving writes stroke-width only while it is true. Example: an area without
    /// stroke-width loads as 0 with false, while stroke-width="0" loads as 0 with true. Assigning
    /// strokewidth in code without also setting this flag leaves the attribute out of the saved
    /// file.
    /// </summary>
    private bool strokewidthFieldSpecified;

    private string fillField;

    /// <summary>
    /// Backing value for Draworder, 0 after loading, under the same XmlIgnore rule as on
    /// renderthemeRuleLine.
    /// </summary>
    private int drawOrder;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string src
    {
      get
      {
        return this.srcField;
      }
      set
      {
        this.srcField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string stroke
    {
      get
      {
        return this.strokeField;
      }
      set
      {
        this.strokeField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("stroke-width")]
    public decimal strokewidth
    {
      get
      {
        return this.strokewidthField;
      }
      set
      {
        this.strokewidthField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool strokewidthSpecified
    {
      get
      {
        return this.strokewidthFieldSpecified;
      }
      set
      {
        this.strokewidthFieldSpecified = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string fill
    {
      get
      {
        return this.fillField;
      }
      set
      {
        this.fillField = value;
      }
    }

    /// <summary>
    /// Not serialized, so it does not survive a save and reload.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public int Draworder
    {
      get
      {
        return this.drawOrder;
      }
      set
      {
        this.drawOrder = value;
      }
    }
  }


  ///<remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/renderTheme")]
  public class renderthemeRuleLineSymbol
  {

    /// <summary>
    /// The only mapped attribute; any other attributes on a lineSymbol element are skipped by the
    /// serializer without error.
    /// </summary>
    private string srcField;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string src
    {
      get
      {
        return this.srcField;
      }
      set
      {
        this.srcField = value;
      }
    }
  }


  ///<remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/renderTheme")]
  public class renderthemeRuleSymbol
  {

    /// <summary>
    /// Only src is mapped; null when the symbol element has no src attribute.
    /// </summary>
    private string srcField;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string src
    {
      get
      {
        return this.srcField;
      }
      set
      {
        this.srcField = value;
      }
    }
  }


  ///<remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/renderTheme")]
  public class renderthemeRulePathText
  {

    /// <summary>
    /// Same text attributes as a caption, minus src and dy; k, font-style, fill and stroke are raw
    /// strings, null when absent.
    /// </summary>
    private string kField;

    private string fontstyleField;

    /// <summary>
    /// font-size reads 0 when absent.
    /// </summary>
    private decimal fontsizeField;

    private string fillField;

    private string strokeField;

    /// <summary>
    /// stroke-width reads 0 when absent and is always written on save.
    /// </summary>
    private decimal strokewidthField;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string k
    {
      get
      {
        return this.kField;
      }
      set
      {
        this.kField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("font-style")]
    public string fontstyle
    {
      get
      {
        return this.fontstyleField;
      }
      set
      {
        this.fontstyleField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("font-size")]
    public decimal fontsize
    {
      get
      {
        return this.fontsizeField;
      }
      set
      {
        this.fontsizeField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string fill
    {
      get
      {
        return this.fillField;
      }
      set
      {
        this.fillField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string stroke
    {
      get
      {
        return this.strokeField;
      }
      set
      {
        this.strokeField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("stroke-width")]
    public decimal strokewidth
    {
      get
      {
        return this.strokewidthField;
      }
      set
      {
        this.strokewidthField = value;
      }
    }
  }

  ///<remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/tag-mapping")]
  [System.Xml.Serialization.XmlRootAttribute("tag-mapping", Namespace = "http://mapsforge.org/tag-mapping", IsNullable = false)]
  public class tagmapping
  {

    /// <summary>
    /// XmlArrayItem makes pois a wrapper element whose children are osm-tag elements; the array
    /// stays null when the pois element is missing.
    /// </summary>
    private tagmappingOsmtag[] poisField;

    /// <summary>
    /// ways reuses the item element name osm-tag but maps it to tagmappingOsmtag1, which adds
    /// enabled, force-polygon-line and equivalent-values; which class an osm-tag becomes depends
    /// only on whether it sits inside pois or ways.
    /// </summary>
    private tagmappingOsmtag1[] waysField;

    /// <summary>
    /// default-zoom-appear reads 0 when absent and has no Specified flag.
    /// </summary>
    private byte defaultzoomappearField;

    /// <summary>
    /// Profile name as written, null when absent.
    /// </summary>
    private string profilenameField;

    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("osm-tag", IsNullable = false)]
    public tagmappingOsmtag[] pois
    {
      get
      {
        return this.poisField;
      }
      set
      {
        this.poisField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("osm-tag", IsNullable = false)]
    public tagmappingOsmtag1[] ways
    {
      get
      {
        return this.waysField;
      }
      set
      {
        this.waysField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("default-zoom-appear")]
    public byte defaultzoomappear
    {
      get
      {
        return this.defaultzoomappearField;
      }
      set
      {
        this.defaultzoomappearField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("profile-name")]
    public string profilename
    {
      get
      {
        return this.profilenameField;
      }
      set
      {
        this.profilenameField = value;
      }
    }
  }

  /// <remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/tag-mapping")]
  public class tagmappingOsmtag
  {

    /// <summary>
    /// A single zoom-override child, null when absent.
    /// </summary>
    private tagmappingOsmtagZoomoverride zoomoverrideField;

    /// <summary>
    /// key and value are raw strings, null when absent.
    /// </summary>
    private string keyField;

    private string valueField;

    /// <summary>
    /// zoom-appear as a byte; read it together with zoomappearSpecified.
    /// </summary>
    private byte zoomappearField;

    /// <summary>
    /// Set true by loading only when zoom-appear is present, and saving writes zoom-appear only
    /// while it is true. zoom-appear="0" loads as 0 with true and an absent attribute as 0 with
    /// false, so code choosing a fallback has to test this flag rather than the byte.
    /// </summary>
    private bool zoomappearFieldSpecified;

    private byte zoomdisappearField;

    /// <summary>
    /// Same Specified convention for zoom-disappear.
    /// </summary>
    private bool zoomdisappearFieldSpecified;

    private bool renderableField;

    /// <summary>
    /// An absent renderable loads as false with this flag false, while renderable="false" loads as
    /// false with the flag true, so only the flag separates the two.
    /// </summary>
    private bool renderableFieldSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("zoom-override")]
    public tagmappingOsmtagZoomoverride zoomoverride
    {
      get
      {
        return this.zoomoverrideField;
      }
      set
      {
        this.zoomoverrideField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string key
    {
      get
      {
        return this.keyField;
      }
      set
      {
        this.keyField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string value
    {
      get
      {
        return this.valueField;
      }
      set
      {
        // Inside a setter, value is the C# setter parameter, not this class's value property, so
        // this line stores the incoming value in the backing field.
        this.valueField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("zoom-appear")]
    public byte zoomappear
    {
      get
      {
        return this.zoomappearField;
      }
      set
      {
        this.zoomappearField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool zoomappearSpecified
    {
      get
      {
        return this.zoomappearFieldSpecified;
      }
      set
      {
        this.zoomappearFieldSpecified = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("zoom-disappear")]
    public byte zoomdisappear
    {
      get
      {
        return this.zoomdisappearField;
      }
      set
      {
        this.zoomdisappearField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool zoomdisappearSpecified
    {
      get
      {
        return this.zoomdisappearFieldSpecified;
      }
      set
      {
        this.zoomdisappearFieldSpecified = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool renderable
    {
      get
      {
        return this.renderableField;
      }
      set
      {
        this.renderableField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool renderableSpecified
    {
      get
      {
        return this.renderableFieldSpecified;
      }
      set
      {
        this.renderableFieldSpecified = value;
      }
    }
  }

  /// <remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/tag-mapping")]
  public class tagmappingOsmtagZoomoverride
  {

    /// <summary>
    /// Both attributes are raw strings, null when absent.
    /// </summary>
    private string keyField;

    private string valueField;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string key
    {
      get
      {
        return this.keyField;
      }
      set
      {
        this.keyField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string value
    {
      get
      {
        return this.valueField;
      }
      set
      {
        this.valueField = value;
      }
    }
  }

  /// <remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/tag-mapping")]
  public class tagmappingOsmtag1
  {

    /// <summary>
    /// Uses tagmappingOsmtagZoomoverride1, which has the same key and value attributes as
    /// tagmappingOsmtagZoomoverride but is a separate type, so the two cannot be assigned to each
    /// other.
    /// </summary>
    private tagmappingOsmtagZoomoverride1 zoomoverrideField;

    private string keyField;

    private string valueField;

    /// <summary>
    /// zoom-appear and zoom-disappear follow the same Specified convention as in tagmappingOsmtag.
    /// </summary>
    private byte zoomappearField;

    private bool zoomappearFieldSpecified;

    private byte zoomdisappearField;

    private bool zoomdisappearFieldSpecified;

    private bool enabledField;

    /// <summary>
    /// Separates an absent enabled attribute from enabled="false"; both leave enabled false.
    /// </summary>
    private bool enabledFieldSpecified;

    private bool forcepolygonlineField;

    /// <summary>
    /// Same rule for force-polygon-line: the bool alone reads false both when the attribute is
    /// missing and when it says false.
    /// </summary>
    private bool forcepolygonlineFieldSpecified;

    private bool renderableField;

    /// <summary>
    /// Specified companion for renderable, with the same meaning as on tagmappingOsmtag.
    /// </summary>
    private bool renderableFieldSpecified;

    /// <summary>
    /// equivalent-values is held as one unsplit string, null when absent.
    /// </summary>
    private string equivalentvaluesField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("zoom-override")]
    public tagmappingOsmtagZoomoverride1 zoomoverride
    {
      get
      {
        return this.zoomoverrideField;
      }
      set
      {
        this.zoomoverrideField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string key
    {
      get
      {
        return this.keyField;
      }
      set
      {
        this.keyField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string value
    {
      get
      {
        return this.valueField;
      }
      set
      {
        this.valueField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("zoom-appear")]
    public byte zoomappear
    {
      get
      {
        return this.zoomappearField;
      }
      set
      {
        this.zoomappearField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool zoomappearSpecified
    {
      get
      {
        return this.zoomappearFieldSpecified;
      }
      set
      {
        this.zoomappearFieldSpecified = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("zoom-disappear")]
    public byte zoomdisappear
    {
      get
      {
        return this.zoomdisappearField;
      }
      set
      {
        this.zoomdisappearField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool zoomdisappearSpecified
    {
      get
      {
        return this.zoomdisappearFieldSpecified;
      }
      set
      {
        this.zoomdisappearFieldSpecified = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool enabled
    {
      get
      {
        return this.enabledField;
      }
      set
      {
        this.enabledField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool enabledSpecified
    {
      get
      {
        return this.enabledFieldSpecified;
      }
      set
      {
        this.enabledFieldSpecified = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("force-polygon-line")]
    public bool forcepolygonline
    {
      get
      {
        return this.forcepolygonlineField;
      }
      set
      {
        this.forcepolygonlineField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool forcepolygonlineSpecified
    {
      get
      {
        return this.forcepolygonlineFieldSpecified;
      }
      set
      {
        this.forcepolygonlineFieldSpecified = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool renderable
    {
      get
      {
        return this.renderableField;
      }
      set
      {
        this.renderableField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool renderableSpecified
    {
      get
      {
        return this.renderableFieldSpecified;
      }
      set
      {
        this.renderableFieldSpecified = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("equivalent-values")]
    public string equivalentvalues
    {
      get
      {
        return this.equivalentvaluesField;
      }
      set
      {
        this.equivalentvaluesField = value;
      }
    }
  }

  /// <remarks/>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://mapsforge.org/tag-mapping")]
  public class tagmappingOsmtagZoomoverride1
  {

    /// <summary>
    /// Same two raw string attributes as tagmappingOsmtagZoomoverride, null when absent.
    /// </summary>
    private string keyField;

    private string valueField;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string key
    {
      get
      {
        return this.keyField;
      }
      set
      {
        this.keyField = value;
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string value
    {
      get
      {
        return this.valueField;
      }
      set
      {
        this.valueField = value;
      }
    }
  }


}
