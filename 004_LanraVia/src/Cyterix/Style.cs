/*
 * Turns a Mapsforge-style XML render theme into drawing styles for vector map items. RenderThemeEx
 * keeps one Style per style id. GetStyleRender fills a Style on demand: it parses the Style's
 * comma-separated key=value tags with TagsList, walks the theme's nested rules and turns each
 * matching line, area, symbol, path-text or caption instruction into a SingleStyle with a draw
 * order and a zoom range. SetRenderTheme must run before any rule-based lookup, because it
 * deserialises the XML, numbers the line and area instructions and clears cached styles. The
 * file-based constructor, Save and AddIcon gather icon bytes for a new theme and store it through
 * VectorMap. SimplifacionIDs filters recorded line and node ids by flag and hands the lines out
 * one at a time from SQLite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanraVia.Cyterix.Xml.MapsForge;
using System.IO;

namespace LanraVia.Cyterix
{
    /// <summary>
    /// Keeps the parsed theme and a per-id cache of Style objects; rule-derived styles are computed
    /// lazily and dropped again whenever a new theme is set.
    /// </summary>
    public class RenderThemeEx
    {
        /// <summary>
        /// Set only by the file-based constructor and read by Save.
        /// </summary>
        RenderTheme _renderThemeDb;
        /// <summary>
        /// Deserialised theme whose rule tree every lookup walks, so rule-based members need
        /// SetRenderTheme or Save to have run first.
        /// </summary>
        rendertheme _renderThemeMapsforge;

        /// <summary>
        /// Holds the two fixed line styles plus one entry per StyleTags given to the first
        /// constructor.
        /// </summary>
        Dictionary<int, Style> _renderStyles { get; set; }
        /// <summary>
        /// Maps an icon src, exactly as written in the theme, to its image bytes; when this is
        /// null, ToImage asks _readIconFunc instead.
        /// </summary>
        Dictionary<string, byte[]> _icons;
        byte[] _defaultImage;
        Func<string, byte[]> _readIconFunc;

        /// <summary>
        /// Fallback colour for unknown ways and for default POI labels in GetStyleRender.
        /// </summary>
        private int black = HelperX.Rgb2Color(0, 0, 0);
        private int white = HelperX.Rgb2Color(255, 255, 255);

        /// <summary>
        /// Ids are added to _renderStyles in order, so an input id that clashes with a fixed style,
        /// or a repeated input id, is skipped and the first entry wins.
        /// </summary>
        public RenderThemeEx(IEnumerable<StyleTags> styletags)
        {
            _renderStyles = new Dictionary<int, Style>();
            // Green line of width 1 with draw order 0, stored under STYLEID_BOUNDINGBOX.
            AddLineStyle(new StyleTags { Id = Style.STYLEID_BOUNDINGBOX, Tags = "map_boundingbox" }, HelperX.Rgb2Color(0, 255, 0), 1, 0);
            // Half-transparent blue line of width 15 at DRAWORDER_SELECTED, so it lies above every
            // other draw order in Style.
            AddLineStyle(new StyleTags { Id = Style.STYLEID_SELECTED, Tags = "selected" }, HelperX.Argb2Color(128, 0, 0, 255), 15, Style.DRAWORDER_SELECTED);
            _defaultImage = HelperX.ReadImageFromResource("LanraVia.Cyterix.default_undefined.png");
            // The STYLEID_UNKNOWN entry that GetStyleRender falls back to can only come from this
            // input. These Styles start with no SingleStyles.
            foreach (var st in styletags)
            {
                if (!_renderStyles.ContainsKey(st.Id))
                    _renderStyles.Add(st.Id, new Style { Tags = st });
            }
        }

        public string Name { get; private set; }

        public void SetRenderTheme(RenderTheme rendertheme, Func<string, byte[]> readiconfunc = null)
        {
            // A null theme leaves the name, theme, caches and colours as they were.
            if (rendertheme == null)
                return;
            Name = rendertheme.Name;

            Exception ex;
            _renderThemeMapsforge = HelperX.DeserialiseXmlString<LanraVia.Cyterix.Xml.MapsForge.rendertheme>(rendertheme.Xml, out ex);
            _icons = HelperX.DeserialiseJsonBinary<Dictionary<string, byte[]>>(rendertheme.Icons);
            _readIconFunc = readiconfunc;
            // Numbering restarts at 0 for each theme, so draw orders depend only on this theme's
            // rule order.
            int draworder = 0;
            ComputeDraworders(_renderThemeMapsforge.rule, ref draworder);
            // reset all cached styles, except the fixed ones
            foreach (var kvp in _renderStyles)
            {
                // Keys below STYLEID_UNKNOWN (theme ids) and from STYLEID_SIMPLIFIED_FIRST up are
                // cleared; for example 5 and 10000003 are reset, while 100001 keeps its green
                // bounding-box line.
                if (kvp.Key < Style.STYLEID_UNKNOWN || kvp.Key >= Style.STYLEID_SIMPLIFIED_FIRST)
                    kvp.Value.Reset();
            }
            // Both caches were built from the previous rule tree and are rebuilt lazily from the
            // new one.
            _mapsforgeStyleCache = null;
            _mapsforgeAllKeys = null;
            // When the theme has no background, BackColor keeps any earlier value.
            if (!string.IsNullOrEmpty(_renderThemeMapsforge.mapbackground))
                BackColor = ToIntARGB(_renderThemeMapsforge.mapbackground);
            // A case-insensitive substring test on the theme's render mode attribute.
            OverlayRenderAreas = _renderThemeMapsforge.qvrendermode.ContainsCaseInvariant("overlayrenderall");
        }

        public int? BackColor { get; set; }

        public bool OverlayRenderAreas { get; set; }

        /// <summary>
        /// Keyed by icon src. The result of _readIconFunc is stored even when null, so each src is
        /// read at most once.
        /// </summary>
        ObjectCache<string, byte[]> _imageCache = new ObjectCache<string, byte[]>();

        public byte[] GetStyleIconPoi(IVectorMapItem item)
        {
            // Returns the image of the first SingleStyle flagged as a POI (Flagstyle 3), which
            // GetStyleRender has just ensured exists.
            if (item is Poi)
                return GetStyleRender(item).Styles.Where(s => s.IsPoi).FirstOrDefault()?.Image;
            return null;
        }

        /// <summary>
        /// Ignores keyvalue and returns a new red line style of size 5 at draw order 100 on every
        /// call.
        /// </summary>
        public SingleStyle GetStyleMapsforge(string keyvalue)
        {
            return new SingleStyle { Color = HelperX.Rgb2Color(255, 0, 0), Size = 5, Flagstyle = 0, Draworder = 100 };
        }

        public Style GetStyleRender(IVectorMapItem item)
        {
            // An id missing from the cache gets the STYLEID_UNKNOWN Style as it is, with no rule
            // evaluation.
            if (!_renderStyles.ContainsKey(item.StyleId))
                return _renderStyles[Style.STYLEID_UNKNOWN];
            // One Style can hold both way and node SingleStyles in a single list, because lines
            // and POIs with the same StyleId share it; the Has* flags track each kind separately.
            var styles = _renderStyles[item.StyleId];

            // styles maybe reset, even simplified ones, when a new rendertheme is set. so recompute it again
            if (item is Line)
            {
                if (!styles.HasWayStyles)
                {
                    // Runs only once per theme, because AddStyle sets HasWayStyles and only Reset
                    // clears it.
                    GetStyleFromRules(styles, "way");
                    if (!styles.HasWayStyles)
                    {
                        // Dashes {1,1} gives a dotted line. Draw order 100000 places it above
                        // labels (30000) and shields (35000) but below the selected highlight.
                        styles.AddStyle(new SingleStyle { Flagstyle = 0, Color = black, Size = 1, Draworder = 100000, Dashes = new int[] { 1, 1 } }, "way");
                        // Set after AddStyle, because AddStyle clears Unknown.
                        styles.Unknown = true;
                    }
                }
            }
            else if (item is Poi)
            {
                if (!styles.HasNodeStyles)
                {
                    GetStyleFromRules(styles, "node");
                    if (!styles.HasNodeStyles)
                    {
                        // The default image at the POI layer, plus a black size-10 label at 29990,
                        // just under the theme's labels.
                        styles.AddStyle(new SingleStyle { Flagstyle = 3, Draworder = Style.DRAWORDER_POIS, Image = _defaultImage, ImageSrc = "defaultimage" }, "node");
                        styles.AddStyle(new SingleStyle { Flagstyle = 2, Draworder = Style.DRAWORDER_LABELS - 10, Size = 10, Color = black }, "node");
                        styles.Unknown = true;
                    }
                }
            }
            else if (item.GetType() == typeof(Tile))
            {
                if (!styles.HasTileStyles)
                {
                    // Tiles take no rules: one Flagstyle 20 entry at DRAWORDER_TILES, added once.
                    styles.AddStyle(new SingleStyle { Flagstyle = 20, Draworder = Style.DRAWORDER_TILES }, "tile");
                }
            }

            return styles;
        }

        /// <summary>
        /// Returns the cached Style without computing any rule styles, and falls back to
        /// STYLEID_UNKNOWN in the same way.
        /// </summary>
        public Style GetStyleRender_old(IVectorMapItem item)
        {
            if (!_renderStyles.ContainsKey(item.StyleId))
                return _renderStyles[Style.STYLEID_UNKNOWN];
            var styles = _renderStyles[item.StyleId];

            return styles;
        }

        /// <summary>
        /// Cleared by SetRenderTheme and rebuilt on the next read.
        /// </summary>
        List<string> _mapsforgeAllKeys;
        public List<string> MapsforgeAllKeys
        {
            get
            {
                // Filled from the current rule tree on first access; the list holds distinct keys
                // in first-seen order.
                if (_mapsforgeAllKeys == null)
                {
                    _mapsforgeAllKeys = new List<string>();
                    CollectAllKeys(_mapsforgeAllKeys, _renderThemeMapsforge.rule);
                }
                return _mapsforgeAllKeys;
            }
        }

        /// <summary>
        /// Keyed only by the exact tags string, not by way_or_node, so a second request with the
        /// same tags returns whatever was computed for the first kind asked.
        /// </summary>
        Dictionary<string, Style> _mapsforgeStyleCache;
        public Style MapsforgeGetStyle(string keyvalues, string way_or_node)
        {
            // Empty or null tags return null and are not cached.
            if (string.IsNullOrEmpty(keyvalues))
                return null;
            if (_mapsforgeStyleCache == null)
                _mapsforgeStyleCache = new Dictionary<string, Style>();
            if (!_mapsforgeStyleCache.ContainsKey(keyvalues))
            {
                var styles = new Style { Tags = new StyleTags { Tags = keyvalues } };
                GetStyleFromRules(styles, way_or_node);
                _mapsforgeStyleCache.Add(keyvalues, styles);
            }
            return _mapsforgeStyleCache[keyvalues];
        }

        public string MapsforgeLoadImageBase64(string keyvalues)
        {
            var poistyle = MapsforgeGetStyle(keyvalues, "node");
            // Takes the first POI image from the node styles; null at any step gives a null
            // result.
            var imagex = poistyle?.Styles?.Where(s => s.IsPoi).FirstOrDefault()?.Image;
            if (imagex != null)
            {
                var strBase64 = imagex.ArrayToBase64String();
                return strBase64;
            }
            return null;
        }

        private void GetStyleFromRules(Style styles, string way_or_node)
        {
            // Each tuple holds the instruction object with the owning rule's min and max zoom, in
            // depth-first rule order.
            var ris = new List<Tuple<object, byte, byte>>(); // instr, zoommin, zoommax        
            var tagslist = new TagsList(styles.Tags.Tags);
            CollectAllRenderInstructions(ris, way_or_node, tagslist, _renderThemeMapsforge.rule);

            // higher layer = drawn on top. for relations should be: admin_level=1 > admin_level=-1
            var layer = tagslist.GetValueInt("layer") * 100;

            foreach (var tt in ris)
            {
                var minzoom = tt.Item2; var maxzoom = tt.Item3;
                // A max zoom of 0 is treated as 32, which leaves the upper bound open.
                if (maxzoom == 0)
                    maxzoom = 32;
                var i = tt.Item1;
                // Exact type checks, so instructions are matched only as these generated classes.
                if (i.GetType() == typeof(renderthemeRuleLine))
                {
                    var ril = i as renderthemeRuleLine;
                    // A textured line (src) takes precedence over a stroke colour; with neither
                    // set, the instruction adds nothing.
                    if (!string.IsNullOrEmpty(ril.src))
                        styles.AddStyle(new SingleStyle
                        {
                            ImageSrc = ril.src,
                            Image = ToImage(ril.src),
                            Size = ToSize(ril.strokewidth),
                            Flagstyle = 0,
                            Draworder = ril.Draworder + layer,
                            MinZoom = minzoom,
                            MaxZoom = maxzoom
                        }, way_or_node);
                    else if (!string.IsNullOrEmpty(ril.stroke))
                        styles.AddStyle(new SingleStyle
                        {
                            Color = ToIntARGB(ril.stroke),
                            Size = ToSize(ril.strokewidth),
                            Dashes = ToDashes(ril.strokedasharray),
                            Flagstyle = 0,
                            Draworder = ril.Draworder + layer,
                            MinZoom = minzoom,
                            MaxZoom = maxzoom
                        }, way_or_node);
                }
                else if (i.GetType() == typeof(renderthemeRuleLineSymbol))
                {
                    // Only instructions with an image are kept; these draw just below labels and
                    // ignore the layer offset.
                    var rls = i as renderthemeRuleLineSymbol;
                    if (!string.IsNullOrEmpty(rls.src))
                        styles.AddStyle(new SingleStyle
                        {
                            ImageSrc = rls.src,
                            Image = ToImage(rls.src),
                            Flagstyle = 0,
                            Draworder = Style.DRAWORDER_LABELS - 1,
                            MinZoom = minzoom,
                            MaxZoom = maxzoom
                        }, way_or_node);
                }
                else if (i.GetType() == typeof(renderthemeRuleArea))
                {
                    var ria = i as renderthemeRuleArea;
                    // A stroke gives an outlined area (Flagstyle 11) and a fill gives a filled
                    // area (Flagstyle 1), so one instruction can add both. An image pattern is
                    // used only when there is no fill.
                    if (ria.stroke != null)
                        styles.AddStyle(new SingleStyle
                        {
                            Color = ToIntARGB(ria.stroke),
                            Size = ToSize(ria.strokewidth),
                            Flagstyle = 11,
                            Draworder = ria.Draworder,
                            MinZoom = minzoom,
                            MaxZoom = maxzoom
                        }, way_or_node);
                    if (ria.fill != null)
                        styles.AddStyle(new SingleStyle
                        {
                            Color = ToIntARGB(ria.fill),
                            Size = 1,
                            Flagstyle = 1,
                            Draworder = ria.Draworder,
                            MinZoom = minzoom,
                            MaxZoom = maxzoom
                        }, way_or_node);
                    else if (!string.IsNullOrEmpty(ria.src))
                        styles.AddStyle(new SingleStyle
                        {
                            ImageSrc = ria.src,
                            Image = ToImage(ria.src),
                            Size = 1,
                            Flagstyle = 1,
                            Draworder = ria.Draworder,
                            MinZoom = minzoom,
                            MaxZoom = maxzoom
                        }, way_or_node);
                }
                else if (i.GetType() == typeof(renderthemeRuleSymbol))
                {
                    var rp = i as renderthemeRuleSymbol;
                    if (!string.IsNullOrEmpty(rp.src))
                    {
                        // The value "icon_tag_value" takes the image name from the item's own icon
                        // tag; if that tag is missing, the src is empty and ToImage returns null.
                        var src = rp.src == "icon_tag_value" ? tagslist.GetValueString("icon") : rp.src;
                        styles.AddStyle(new SingleStyle
                        {
                            ImageSrc = src,
                            Image = ToImage(src),
                            Flagstyle = 3,
                            Draworder = Style.DRAWORDER_POIS,
                            MinZoom = minzoom,
                            MaxZoom = maxzoom
                        }, way_or_node);
                    }
                }
                else if (i.GetType() == typeof(renderthemeRulePathText))
                {
                    var rpt = i as renderthemeRulePathText;
                    // forge shields fix
                    // <pathText dy="0" fill="#3a3836" k="ref" stroke="#ffffff" strokeWidth="2.2" fontSize="17" fontStyle="bold" />
                    // <pathText dy="0" fill="#3a3836" k="int_ref" stroke="#ffffff" strokeWidth="0.9" fontSize="15" fontStyle="bold" />
                    if (rpt.fill == null && rpt.stroke == "#3a3836" && (float)rpt.strokewidth == 0.9f)
                    {
                        rpt.fill = "#3a3836";
                        rpt.stroke = "#ffffff";
                    }
                    // The font size is used as it is, without the ToSize scaling that lines get; a
                    // missing fill or stroke becomes colour 0.
                    styles.AddStyle(new SingleStyle
                    {
                        Size = (float)rpt.fontsize,
                        Color = ToIntARGB(rpt.fill),
                        Bold = rpt.fontstyle == "bold",
                        Size2 = (float)rpt.strokewidth,
                        Color2 = ToIntARGB(rpt.stroke),
                        Flagstyle = 4,
                        Draworder = Style.DRAWORDER_LABELS,
                        MinZoom = minzoom,
                        MaxZoom = maxzoom,
                        K = rpt.k
                    }, way_or_node);
                }
                else if (i is renderthemeRuleCaption[])
                {
                    // Caption instructions come in as the whole array object that
                    // CollectAllRenderInstructions stored.
                    var rcc = i as renderthemeRuleCaption[];
                    foreach (var rc in rcc)
                    {
                        var s = new SingleStyle
                        {
                            ImageSrc = rc.src,
                            Image = ToImage(rc.src),
                            Dy = (int)rc.dy,
                            Size = (float)rc.fontsize,
                            Color = ToIntARGB(rc.fill),
                            Bold = rc.fontstyle == "bold",
                            Size2 = (float)rc.strokewidth,
                            Color2 = ToIntARGB(rc.stroke),
                            Flagstyle = 2,
                            MinZoom = minzoom,
                            MaxZoom = maxzoom,
                            K = rc.k
                        };
                        // Note: Caption rule is overrunning the symbol rule. so necessary to have labels on top of that (or just remove all unnecessary POIs)
                        s.Draworder = s.Image == null ? Style.DRAWORDER_LABELS - (int)rc.fontsize : Style.DRAWORDER_SHIELDS;
                        styles.AddStyle(s, way_or_node);
                    }
                }
            }
        }

        /// <summary>
        /// Walks every rule, whether or not it matches, and splits alternatives on '|'; "*" and
        /// empty keys are left out.
        /// </summary>
        private void CollectAllKeys(List<string> keys, renderthemeRule[] rules)
        {
            // or components can be ignored
            foreach (var r in rules)
            {
                // although several key-values are composed by "|"
                // or rule is following, which will be processed, anyway
                if (!string.IsNullOrEmpty(r.k) && r.k != "*")
                {
                    var ks = r.k.Split('|');
                    foreach (var k in ks)
                        if (!keys.Contains(k))
                            keys.Add(k);
                }
                // some categories a containers, but don't have own keys by itself
                // so has to go into deep
                if (r.rule != null)
                    CollectAllKeys(keys, r.rule);
            }
        }

        // beware user input keyvalues, because of case sensitivity
        private void CollectAllRenderInstructions(List<Tuple<object, byte, byte>> ris, string e, TagsList tagslist, renderthemeRule[] rules)
        {
            // Only matching rules contribute, and their children are visited only then, so nested
            // rules narrow the match. A rule with closed="yes" is skipped together with all its
            // children.
            foreach (var r in rules)
            {
                if (MatchAll(r, e, tagslist))
                {
                    // Line and area arrays are added one element at a time; pathText, caption,
                    // symbol and lineSymbol are each added as one object.
                    if (string.IsNullOrEmpty(r.closed) || r.closed != "yes")
                    {
                        // add instructions
                        if (r.line != null)
                            foreach (var i in r.line)
                                ris.Add(Tuple.Create<object, byte, byte>(i, r.zoommin, r.zoommax));
                        if (r.area != null)
                            foreach (var i in r.area)
                                ris.Add(Tuple.Create<object, byte, byte>(i, r.zoommin, r.zoommax));
                        if (r.pathText != null)
                            ris.Add(Tuple.Create<object, byte, byte>(r.pathText, r.zoommin, r.zoommax));
                        if (r.caption != null)
                            ris.Add(Tuple.Create<object, byte, byte>(r.caption, r.zoommin, r.zoommax));
                        if (r.symbol != null)
                            ris.Add(Tuple.Create<object, byte, byte>(r.symbol, r.zoommin, r.zoommax));
                        if (r.lineSymbol != null)
                            ris.Add(Tuple.Create<object, byte, byte>(r.lineSymbol, r.zoommin, r.zoommax));
                        // go into deep, to find all other instructions
                        if (r.rule != null)
                            CollectAllRenderInstructions(ris, e, tagslist, r.rule);
                    }
                }
            }
        }

        /// <summary>
        /// The element must be "any" or equal e. Example: rule k="highway", v="primary|secondary"
        /// with tags "highway=primary,name=X" matches on the first pair.
        /// </summary>
        private bool MatchAll(renderthemeRule rule, string e, TagsList tagslist)
        {
            // beware user input keyvalues, because of case sensitivity
            if (rule.e != "any" && rule.e != e)
                return false;
            // negative logic
            if (rule.v.Contains("~"))
            {
                // there's no match in this rule, because of negative expression
                if (!tagslist.AllKeyValues.Contains(rule.k))
                    return true;
            }

            // check for specific key but any value
            for (int i = 0; i < tagslist.Count; i++)
            {
                if (MatchContains(rule.k, tagslist.K[i]) && MatchContains(rule.v, tagslist.V[i]))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Case-sensitive comparison against one key or value.
        /// </summary>
        private bool MatchContains(string values, string v)
        {
            if (values == "*")
                return true;
            // negative key or value
            if (values.StartsWith("!"))
                return !values.Split('|').Contains(v);
            // All '*' are removed and a prefix test follows, so "motorway*" matches
            // "motorway_link".
            if (values.EndsWith("*"))
                return v.StartsWith(values.Replace("*", ""));
            return values.Split('|').Contains(v);
        }

        /// <summary>
        /// Empty or null gives 0, which is fully transparent black.
        /// </summary>
        private int ToIntARGB(string hex)
        {
            if (string.IsNullOrEmpty(hex))
                return 0;
            // Convert with base 16 accepts 8 hex digits that overflow into a negative int, so an
            // alpha of 0x80 or more still parses.
            var c = Convert.ToInt32(hex.Replace("#", ""), 16);
            // The length includes any '#', so "#aarrggbb" (9 chars) keeps its alpha, while
            // "#ff0000" (7) becomes 0xFFFF0000, opaque red.
            if (hex.Length >= 8) // because of 'hexBinary' attributes in read only schema xml
                return c;
            return c | (255 << 24);
        }

        private int[] ToDashes(string dashes)
        {
            if (!string.IsNullOrEmpty(dashes))
            {
                // Entries that are zero or can't be parsed become 1, so "5,0,x" gives {5,1,1}; an
                // empty input gives null.
                var s = dashes.Split(',');
                var i = new int[s.Length];
                for (int n = 0; n < s.Length; n++)
                {
                    int.TryParse(s[n], out i[n]);
                    if (i[n] == 0)
                        i[n] = 1;
                }
                return i;
            }
            return null;
        }

        private float ToSize(decimal size)
        {
            // Theme widths are scaled by 2.8 with a floor of 0.1: 1.5 gives 4.2 and 0 gives 0.1.
            var n = (float)size * 2.8f;
            if (n < 0.1f)
                n = 0.1f;
            return n;
        }

        private byte[] ToImage(string src)
        {
            byte[] image = null;
            // An empty src gives null, not the default image.
            if (!string.IsNullOrEmpty(src))
            {
                // html links to svg are converted to images, what can result in an empty image and disks instead 
                if (!src.Contains("shield"))
                {
                    // sqlite based way of getting icons
                    if (_icons != null && _icons.ContainsKey(src))
                        image = _icons[src];
                    // online based way of getting icons
                    else if (_icons == null && _readIconFunc != null)
                    {
                        if (!_imageCache.ContainsKey(src))
                        {
                            image = _readIconFunc(src);
                            _imageCache.AddItem(src, image);
                        }
                        // The cache may hold null from the reader; the check below then swaps in
                        // the default image without changing the cache.
                        image = _imageCache.GetItem(src);
                    }
                    if (image == null)
                        image = _defaultImage;
                }
            }
            return image;
        }

        private void ComputeDraworders(renderthemeRule[] rules, ref int draworder)
        {
            // order is only relevant for lines (only lines and area renderinstructions are sorted at all, by mapsforge)
            // lines: relation roadnames > water > landuse > way roadnames
            // because would also render relation boundary lines on top of later named ways
            foreach (var r in rules)
            {
                if (r.line != null)
                    foreach (var line in r.line)
                    {
                        draworder += 1;
                        line.Draworder = Style.DRAWORDER_LINES + draworder;
                    }
                if (r.area != null)
                    foreach (var line in r.area)
                    {
                        draworder += 1;
                        line.Draworder = Style.DRAWORDER_AREAS + draworder;
                    }
                if (r.rule != null)
                    ComputeDraworders(r.rule, ref draworder);
            }
        }

        /// <summary>
        /// Uses Dictionary.Add, so a repeated id throws; it runs before the caller's styletags are
        /// added.
        /// </summary>
        private void AddLineStyle(StyleTags styletag, int color, int size, int draworder)
        {
            var styles = new Style { Tags = styletag };
            styles.AddStyle(new SingleStyle { Color = color, Size = size, Flagstyle = 0, Draworder = draworder }, "way");
            _renderStyles.Add(styletag.Id, styles);
        }

        public static bool IsValidRendertheme(string file_content_xml)
        {
            // A case-insensitive substring test for the root element, not a schema check.
            return file_content_xml.ContainsCaseInvariant("<rendertheme");
        }

        // will be called on adding file
        public RenderThemeEx(string file, string file_content_xml, Func<string, byte[]> readiconfunc)
        {
            // This path only prepares Save: it gives AddIcon an empty dictionary and does not
            // create _renderStyles. When the content test fails, _renderThemeDb remains null.
            _icons = new Dictionary<string, byte[]>();
            _readIconFunc = readiconfunc; // to add icons manually. hacky way
            if (IsValidRendertheme(file_content_xml))
                _renderThemeDb = new RenderTheme
                {
                    Name = Path.GetFileNameWithoutExtension(file),
                    Xml = file_content_xml,
                    Icons = null
                };
        }

        // will be called at saving data to sqlite
        public void Save(VectorMap vecmap)
        {
            try
            {
                Exception ex;
                // The XML is parsed again here, and any deserialisation error is thrown instead of
                // ignored.
                _renderThemeMapsforge = HelperX.DeserialiseXmlString<rendertheme>(_renderThemeDb.Xml, out ex);
                if (ex != null)
                    throw ex;
                // Fills _icons through AddIcon and _readIconFunc before the dictionary is
                // serialised into the stored theme, so the theme saved by VectorMap carries its
                // icon bytes.
                CollectAllIcons(_renderThemeMapsforge.rule);
                _renderThemeDb.Icons = HelperX.SerialiseJsonBinary(_icons);
                vecmap.AddRenderTheme(_renderThemeDb);
                HelperX.DeserialiseJsonBinary<Dictionary<string, byte[]>>(_renderThemeDb.Icons);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Visits every rule, matched or not, and picks the same instruction kinds as rendering
        /// except pathText, which has no image.
        /// </summary>
        private void CollectAllIcons(renderthemeRule[] rules)
        {
            foreach (var r in rules)
            {
                if (r.line != null)
                    foreach (var line in r.line)
                        AddIcon(line.src);
                if (r.area != null)
                    foreach (var area in r.area)
                        AddIcon(area.src);
                if (r.symbol != null)
                    AddIcon(r.symbol.src);
                if (r.caption != null)
                    foreach (var caption in r.caption)
                        AddIcon(caption.src);
                if (r.lineSymbol != null)
                    AddIcon(r.lineSymbol.src);
                if (r.rule != null)
                    CollectAllIcons(r.rule);
            }
        }

        // must be called AFTER adding a new rendertheme
        public void AddIcon(string src)
        {
            // Needs _icons and _readIconFunc to be non-null. Duplicate or empty src values are
            // skipped.
            if (!string.IsNullOrEmpty(src) && !_icons.ContainsKey(src))
            {
                var pos1 = src.LastIndexOf('/') + 1;
                var pos2 = src.LastIndexOf(':') + 1;
                // Keeps the text after the last '/' or ':', so "file:/icons/bar.svg" is requested
                // as "bar.png" but stored under the full src.
                var image = src.Substring(Math.Max(pos1, pos2));
                image = image.Replace(".svg", ".png");
                // A null result is stored as it is; ToImage then uses the default image for that
                // src.
                _icons.Add(src, _readIconFunc(image));
            }
        }
    }

    // only used for "building" the simplified area structures
    public class SimplifacionIDs
    {
        /// <summary>
        /// Parallel lists: index i holds one line's id, start node, end node and flag. The
        /// F-suffixed lists are the filtered copies built by Prepare.
        /// </summary>
        List<long> _lineIds;
        List<long> _node1;
        List<long> _node2;

        List<long> _lineIdsF;
        List<long> _node1F;
        List<long> _node2F;
        List<int> _flags;
        List<int> _flagsF;

        SQLite.SQLiteConnectionEx _connection;
        /// <summary>
        /// Cursor for GetNextLine; Prepare sets it to -1.
        /// </summary>
        int _idx;
        /// <summary>
        /// Only the unfiltered lists are created here, so Prepare must run before any member other
        /// than Add and Count.
        /// </summary>
        public SimplifacionIDs()
        {
            _lineIds = new List<long>();
            _node1 = new List<long>();
            _node2 = new List<long>();
            _flags = new List<int>();
        }

        public void Add(long lineid, long node1, long node2, int flag)
        {
            _lineIds.Add(lineid);
            _node1.Add(node1);
            _node2.Add(node2);
            _flags.Add(flag);
        }

        /// <summary>
        /// Number of entries that passed the last Prepare filter.
        /// </summary>
        public int Count { get; private set; }

        // Prepare: filter lines based on flag, check all rules specific. (rules can not be used for this, because there's no source to add such rules)
        // Line: get line by rule flag
        // Node: get startnode or endnode open from a line by rule flag

        public void Prepare(int flag, SQLite.SQLiteConnectionEx connection)
        {
            // Keeps entries whose flag equals the argument. In the filtered flags, 0 later marks a
            // line as already consumed.
            _connection = connection;
            _lineIdsF = new List<long>();
            _node1F = new List<long>();
            _node2F = new List<long>();
            _flagsF = new List<int>();
            for (int i = 0; i < _lineIds.Count; i++)
            {
                if (_flags[i] == flag)
                {
                    _lineIdsF.Add(_lineIds[i]);
                    _node1F.Add(_node1[i]);
                    _node2F.Add(_node2[i]);
                    _flagsF.Add(_flags[i]);
                }
            }
            Count = _lineIdsF.Count;
            _idx = -1;
        }

        public Line GetNextLine(out long nodestart, out long nodeend, out int idx)
        {
            // Skips consumed entries (flag 0); past the end it returns null with all out values 0.
            do _idx++; while (_idx < Count && _flagsF[_idx] == 0);
            if (_idx < Count)
            {
                nodestart = NodeStart(_idx);
                nodeend = NodeEnd(_idx);
                idx = _idx;
                return GetLine(_idx);
            }
            nodestart = 0;
            nodeend = 0;
            idx = 0;
            return null;
        }
        public Line GetLine(int line_idx)
        {
            var id = _lineIdsF[line_idx];
            // Reads the row by id; a missing row gives null but is still marked consumed.
            var line = _connection.QueryVec<Line>($"SELECT * FROM Lines WHERE Id={id}").FirstOrDefault();
            // Marks the line as consumed, so neither GetNextLine nor the node-match searches
            // return it again.
            _flagsF[line_idx] = 0;
            return line;
        }
        public long NodeStart(int line_idx)
        {
            return _node1F[line_idx];
        }
        public long NodeEnd(int line_idx)
        {
            return _node2F[line_idx];
        }
        public int LineIdxNodeMatchStart(int idx, long nodeid)
        {
            // Searches only after idx and among unconsumed lines for a start node equal to nodeid.
            // With a non-negative idx a found index is at least 1, so 0 means none.
            for (int i = idx + 1; i < Count; i++)
            {
                if (_flagsF[i] != 0 && _node1F[i] == nodeid)
                    return i;
            }
            return 0;
        }
        public int LineIdxNodeMatchEnd(int idx, long nodeid)
        {
            // Same search as LineIdxNodeMatchStart, but compares end nodes.
            for (int i = idx + 1; i < Count; i++)
            {
                if (_flagsF[i] != 0 && _node2F[i] == nodeid)
                    return i;
            }
            return 0;
        }
    }

    public class Style
    {
        public const int DRAWORDER_SELECTED = 1000000;
        public const int DRAWORDER_SHIELDS = 35000;
        public const int DRAWORDER_LABELS = 30000;
        public const int DRAWORDER_POIS = 20000;
        public const int DRAWORDER_LINES = 10000;
        public const int DRAWORDER_AREAS = 1000;
        public const int DRAWORDER_TILES = 0;
        /// <summary>
        /// Equals the factor GetStyleFromRules applies to the layer tag as a literal 100.
        /// </summary>
        public const int DRAWORDER_LAYER_OFFSET = 100;

        /// <summary>
        /// Theme style ids lie below STYLEID_UNKNOWN, the fixed ids are 100000 to 100002, and ids
        /// from this value up are cleared on a theme change.
        /// </summary>
        public const int STYLEID_SIMPLIFIED_FIRST = 10000000;
        public const int STYLEID_UNKNOWN = 100000;
        public const int STYLEID_BOUNDINGBOX = 100001;
        public const int STYLEID_SELECTED = 100002;

        public StyleTags Tags { get; set; }
        /// <summary>
        /// Set by GetStyleRender when only fallback styles were added; AddStyle clears it.
        /// </summary>
        public bool Unknown { get; set; }
        /// <summary>
        /// Set only by AddStyle and cleared only by Reset; GetStyleRender uses them to decide
        /// whether to compute styles from rules.
        /// </summary>
        public bool HasWayStyles { get; set; }
        public bool HasNodeStyles { get; set; }
        public bool HasTileStyles { get; set; }
        public bool HasAreas { get { return Styles?.FirstOrDefault(s => s.IsArea) != null; } }

        public List<SingleStyle> Styles { get; set; }
        /// <summary>
        /// Any kind string other than "way", "node" or "tile" adds the style without setting a
        /// flag.
        /// </summary>
        public void AddStyle(SingleStyle style, string way_or_node_or_tile)
        {
            // prepare styles
            if (Styles == null)
                Styles = new List<SingleStyle>();
            Styles.Add(style); // may be null
            Unknown = false;
            if (way_or_node_or_tile == "way")
                HasWayStyles = true;
            else if (way_or_node_or_tile == "node")
                HasNodeStyles = true;
            else if (way_or_node_or_tile == "tile")
                HasTileStyles = true;
        }
        /// <summary>
        /// Keeps Tags and Unknown, so the Style can be rebuilt from its tags under the next theme.
        /// </summary>
        public void Reset()
        {
            Styles = null;
            HasWayStyles = false;
            HasNodeStyles = false;
            HasTileStyles = false;
        }
    }

    public class SingleStyle
    {
        /// <summary>
        /// Compared across all styles; see the ranges on the Style constants.
        /// </summary>
        public int Draworder { get; set; }
        public int Color { get; set; }
        public float Size { get; set; }
        /// <summary>
        /// Outline colour and outline width for text; captions and path text set them from the
        /// theme's stroke.
        /// </summary>
        public int? Color2 { get; set; }
        public float? Size2 { get; set; }
        public bool Bold { get; set; }

        // positioned text, like shields
        public int Dx { get; set; }
        public int Dy { get; set; }

        /// <summary>
        /// Tag key whose value is drawn as text, taken from the theme's k attribute.
        /// </summary>
        public string K { get; set; }

        // line styles
        public int[] Dashes { get; set; }
        /// <summary>
        /// Multiplies and truncates each entry. If all entries come out 0, the unscaled pattern is
        /// returned: {1,1} with factor 0.4 gives {1,1}, with factor 2.5 gives {2,2}.
        /// </summary>
        public int[] DashesScaled(float factor)
        {
            if (Dashes == null)
                return Dashes;
            float sum = 0;
            var ds = new int[Dashes.Length];
            for (int n = 0; n < Dashes.Length; n++)
            {
                ds[n] = (int)(Dashes[n] * factor);
                sum += ds[n];
            }
            if (sum == 0)
                return Dashes;
            return ds;
        }
        public float[] DashesFloat(float factor)
        {
            // Applies the same scaling and zero fallback, then converts the entries to float.
            var dashes = DashesScaled(factor);
            var d = new float[dashes.Length];
            for (int n = 0; n < dashes.Length; n++)
                d[n] = dashes[n];
            return d;
        }

        // images
        public object ImageData { get; set; }
        public byte[] Image { get; set; }
        public string ImageSrc { get; set; }

        /// <summary>
        /// The defaults leave fallback styles visible at every zoom from 1 to 32.
        /// </summary>
        public float MinZoom { get; set; } = 1;
        public float MaxZoom { get; set; } = 32;

        /// <summary>
        /// Readable only inside the assembly; outside code uses the Is* properties. Values: 0 line,
        /// 1 filled area, 11 outlined area, 2 and 5 label, 3 POI, 4 line text, 20 tile.
        /// </summary>
        public int Flagstyle { internal get; set; }

        public bool IsLine { get { return Flagstyle == 0x0; } }

        public bool IsArea { get { return IsFilledArea || IsOutlinedArea; } }
        public bool IsFilledArea { get { return Flagstyle == 0x1; } }
        public bool IsOutlinedArea { get { return Flagstyle == 11; } }

        public bool IsLabel { get { return Flagstyle == 0x2 || Flagstyle == 5; } }
        /// <summary>
        /// Flagstyle 5 also counts as IsLabel.
        /// </summary>
        public bool IsLabelNoRtreeCheck { get { return Flagstyle == 5; } }
        public bool IsPoi { get { return Flagstyle == 0x3; } }
        public bool IsLineText { get { return Flagstyle == 0x4; } }
        public bool IsTile { get { return Flagstyle == 20; } }
    }

    public class TagsList
    {
        public int Count { get; private set; }
        public string AllKeyValues { get; set; }
        public string[] K { get; set; }
        public string[] V { get; set; }
        /// <summary>
        /// Splits on ',' and trims each entry. Only entries with exactly one '=' and a non-empty
        /// key and value are kept: "a=1,b=,c=d=e, name=X" gives keys a and name. AllKeyValues keeps
        /// the raw string, including the dropped entries.
        /// </summary>
        public TagsList(string all_kvs)
        {
            AllKeyValues = all_kvs;
            var ks = new List<string>();
            var vs = new List<string>();
            foreach (var ss in all_kvs.Split(','))
            {
                if (!string.IsNullOrEmpty(ss))
                {
                    var kv = ss.Trim().Split('=');
                    if (kv.Length == 2 && !string.IsNullOrEmpty(kv[0]) && !string.IsNullOrEmpty(kv[1]))
                    {
                        ks.Add(kv[0]);
                        vs.Add(kv[1]);
                    }
                }
            }
            Count = ks.Count;
            K = ks.ToArray();
            V = vs.ToArray();
        }

        /// <summary>
        /// First match wins, compared case-sensitively; a missing key gives an empty string.
        /// </summary>
        public string GetValueString(string k)
        {
            for (int i = 0; i < Count; i++)
            {
                if (K[i] == k)
                    return V[i];
            }
            return string.Empty;
        }
        /// <summary>
        /// First match only; an unparsable value gives 0, because TryParse sets its output to 0 on
        /// failure.
        /// </summary>
        public int GetValueInt(string k)
        {
            var v = 0;
            for (int i = 0; i < Count; i++)
            {
                if (K[i] == k)
                {
                    int.TryParse(V[i], out v);
                    break;
                }
            }
            return v;
        }
        public float GetValueFloat(string k)
        {
            var v = 0f;
            for (int i = 0; i < Count; i++)
            {
                if (K[i] == k)
                {
                    // Parses with the current culture, so the decimal separator accepted depends
                    // on it; failure gives 0.
                    float.TryParse(V[i], out v);
                    break;
                }
            }
            return v;
        }

        public string ToInfo(string info_header)
        {
            var links = new List<string>();
            var raws = string.Empty;
            // Both calls rewrite info_header in place, passed by ref, turning website= and email=
            // entries into links.
            HelperX.ReplaceLinkHtml(ref info_header, "website=");
            HelperX.ReplaceLinkHtml(ref info_header, "email=");
            for (int i = 0; i < Count; i++)
            {
                // Tags that HtmlLink can turn into a link go to links; all others are collected as
                // plain "k=v" lines.
                var h = HelperX.HtmlLink(V[i], K[i], false);
                if (h != null)
                    links.Add(h);
                else
                    HelperX.AddToString(ref raws, Environment.NewLine, K[i] + "=" + V[i]);
            }
            if (!string.IsNullOrEmpty(info_header))
                links.Insert(0, info_header);
            // With at least one link or a non-empty header, the result is HTML: raw lines joined
            // by <br>, then the links separated by <p>. Otherwise the plain newline-separated text
            // is returned.
            if (links.Count > 0)
            {
                var html = string.Join("<p>", links.ToArray());
                raws = string.Format("<html>{0}<p>{1}</html>", raws.Replace(Environment.NewLine, "<br>"), html);
            }
            return raws;
        }
    }
}
