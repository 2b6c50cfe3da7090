/*
 * Turns mark styles into bitmaps of a platform type TBitmap, handing loading, recolouring, merging
 * and line rendering to delegates given to the constructor. GetBitmap builds a cache key from the
 * style text, the size and the datatype. Routes and tracks are drawn by the render delegate; every
 * other mark goes through LoadBitmap's chain of sources: embedded PNG resources, Base64 text,
 * renamed legacy names, files, symbol sets, a render theme and a not-found icon. Web URLs are
 * fetched in the background and written back into the style's Symbol as Base64, so a later call
 * can load them. Symbol sets are built on first use and also serve name lookups.
 */
using LanraVia.Files;
using LanraVia.Localization;
using LanraVia.Cyterix;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace LanraVia.Db.Style
{
    public class MarkStyleFactory<TBitmap>
    {
        /// <summary>
        /// Cache of finished bitmaps, one per factory. The web icon cache below is static, so all
        /// factories share the downloaded icons.
        /// </summary>
        private ObjectCache<string, TBitmap> _bitmapCache;
        private static ObjectCache<string, string> _webIconCache = new ObjectCache<string, string>();

        private Func<object, int, TBitmap> _loadBitmapFunc;
        private Func<TBitmap, int, int?, bool> _changeColorsFunc;
        private Func<TBitmap, TBitmap, TBitmap> _mergeIconOnImageFunc;
        private Func<RenderThemeEx> _getRenderThemeFunc;
        private Func<IMarkStyle, int, TBitmap> _renderStyleFunc;
        private IFileOperations _fileOperations;
        private List<string> _resourcesPng;
        private List<string> _resourcesIco;
        private Assembly _assembly;

        private List<SymbolSet> _symbolSets;

        public MarkStyleFactory(Func<object, int, TBitmap> loadbitmapfunc, Func<TBitmap, int, int?, bool> changecolorsfunc, Func<TBitmap, TBitmap, TBitmap> mergefunc, Func<IMarkStyle, int, TBitmap> renderstylefunc, Func<RenderThemeEx> getrenderthemefunc, IFileOperations fileoperations)
        {
            _bitmapCache = new ObjectCache<string, TBitmap>();

            _loadBitmapFunc = loadbitmapfunc;
            _changeColorsFunc = changecolorsfunc;
            _mergeIconOnImageFunc = mergefunc;
            _getRenderThemeFunc = getrenderthemefunc;
            _renderStyleFunc = renderstylefunc;
            _fileOperations = fileoperations;

            // Resource names are read once here. Later lookups search these lists by substring, so
            // the first resource whose name contains the symbol wins.
            _assembly = GetType().GetTypeInfo().Assembly;
            _resourcesPng = _assembly.GetManifestResourceNames().Where(n => n.EndsWith(".png")).ToList();
            _resourcesIco = _assembly.GetManifestResourceNames().Where(n => n.EndsWith(".ico")).ToList();
            var _resourcesJpg = _assembly.GetManifestResourceNames().Where(n => n.EndsWith(".jpg")).ToList();
        }

        public byte[] GetBitmapBytesResource(string symbolname)
        {
            // Uses the same first-substring match as bitmap loading. When no resource matches,
            // null is passed on to ReadImageFromResource.
            return HelperX.ReadImageFromResource(_resourcesPng.Find(r => r.ContainsCaseInvariant(symbolname)), _assembly);
        }

        public TBitmap GetBitmap(string symbolname, float override_sizepixel = 0)
        {
            return GetBitmap(new MarkStyle(symbolname), override_sizepixel);
        }

        /// <summary>
        /// An empty symbol is reset to the default style first. A web URL starts a background
        /// download and returns default at once. Once the download has stored Base64 text in
        /// Symbol, the next call takes the normal path.
        /// </summary>
        public TBitmap GetBitmap(IMarkStyle style, float override_sizepixel = 0)
        {
            if (style == null)
                return default(TBitmap);

            if (style.Symbol.IsNullOrEmpty())
                style.SetDefaultStyle(false);
            else if (style.Symbol.IsWebUrl()) // = irgendein Url
            {
                _ = Task.Run(async () =>
                    {
                        await LoadWebIconAsBase64(style);
                    }
                    );

                return default(TBitmap);
            }

            EnumsConsts.eDatatypes datatype = DbHelper.Datatype(style as IMark);

            // suffix for Strasse unbedingt notwendig (wegen MapForge)
            var cachekey = style.GetStyleToString() + "_" + override_sizepixel + "_" + datatype.ToString();

            // Example key: the style text followed by "_0_Waypoint" for a waypoint with no
            // override size. Changing the Symbol, the size or the datatype gives a separate cache
            // entry.
            if (!_bitmapCache.ContainsKey(cachekey)) // neu laden
            {
                TBitmap icon;

                // Routes and tracks are rendered at 16 px unless an override size is given, and
                // they are not recoloured afterwards.
                if ((datatype == EnumsConsts.eDatatypes.Route) || (datatype == EnumsConsts.eDatatypes.Track))
                {
                    var size = override_sizepixel > 0 ? override_sizepixel : 16f;
                    icon = _renderStyleFunc(style, (int) size);
                }
                else
                {
                    // Other marks use Size1 converted to pixels. The int cast truncates, so 24.7
                    // becomes 24.
                    var size = override_sizepixel > 0 ? override_sizepixel : style.Size1.StyleSizeToSymbolPixel();

                    icon = LoadBitmap(style, (int) size);

                    // TryLoadFromRendertheme also sets bit 1, so images taken from the theme keep
                    // their own colours.
                    if (style.Flagstyle.IsFlagNotSet(1)) // nicht schon gefärbt
                        _changeColorsFunc(icon, style.Color1, style.Color2);
                }

                // The result is cached even when it is default, so a failed load is not retried
                // for the same key.
                _bitmapCache.AddItem(cachekey, icon);
            }

            return _bitmapCache[cachekey];
        }

        public TBitmap MergeIconOnImage(TBitmap image, TBitmap icon)
        {
            return _mergeIconOnImageFunc(image, icon);
        }

        /// <summary>
        /// Looks for an .ico resource whose name contains cursor_&lt;name&gt;.ico; for example,
        /// "hand" becomes cursor_hand.ico. Returns null when nothing matches, and the caller must
        /// dispose the stream it gets.
        /// </summary>
        public Stream GetCursorIconStream(string cursorname)
        {
            string format = "cursor_{0}.ico";
            string cursorfullname = string.Format(format, cursorname);
            string resource = _resourcesIco.Find(r => r.ContainsCaseInvariant(cursorfullname));

            if (resource != null)
                return _assembly.GetManifestResourceStream(resource);

            return null;
        }

        /// <summary>
        /// The first source that yields a bitmap wins, so an embedded resource shadows a file of
        /// the same name. The render theme is tried only after every name-based source has failed.
        /// </summary>
        private TBitmap LoadBitmap(IMarkStyle style, int size)
        {
            var icon = default(TBitmap);
            string name = style.Symbol;

            if (TryLoadBitmapResource(name, size, out icon)) return icon;

            if (TryLoadBitmap64(name, size, out icon)) return icon;

            if (TryFindReplaceIcon(name, size, out icon)) return icon;

            if (TryLoadBitmapFile(name, size, out icon)) return icon;

            if (TryLoadFromSymbolSets(name, size, out icon)) return icon;

            if (TryLoadFromRendertheme(style, size, out icon)) return icon;

            TryNotFound(style, size, out icon);

            return icon;
        }

        /// <summary>
        /// Route waypoints fall back to a circle icon and all other marks to a not-found icon. It
        /// reports true even if that resource fails to load, so LoadBitmap can return default.
        /// </summary>
        private bool TryNotFound(IMarkStyle style, int size, out TBitmap icon)
        {
            if (style as IMark is RouteWaypoint)
                TryLoadBitmapResource("g16a_circle", size, out icon);
            else
                TryLoadBitmapResource("iconnotfound", size, out icon);

            return true;
        }

        private bool TryLoadBitmapFile(string name, int size, out TBitmap icon)
        {
            icon = default(TBitmap);

            // The symbol name is used as a file path through the injected file operations.
            if (_fileOperations.FileExists(name))
            {
                using (var stream = _fileOperations.OpenRead(name))
                {
                    icon = _loadBitmapFunc(stream, size);
                }
            }

            return icon != null;
        }

        private bool TryFindReplaceIcon(string name, int size, out TBitmap icon)
        {
            // Rewrites legacy names: ".gif" becomes ".png", a doubled ".png.png" loses one ".png",
            // and "g16_" becomes "g16a_". For example, "g16_flag.gif" ends up as "g16a_flag.png".
            if (name.EndsWith(".gif"))
                name = name.Replace(".gif", ".png");
            else if (name.EndsWith(".png.png"))
                name = name.Substring(0, name.Length - 4);

            if (name.Contains("g16_")) name = name.Replace("g16_", "g16a_");

            if (TryLoadBitmapResource(name, size, out icon)) return true;

            return false;
        }

        private bool TryLoadFromSymbolSets(string markstyle_symbol, int size, out TBitmap icon)
        {
            // Loads the resource named by the first matching symbol; the matched set itself is not
            // used here.
            if (TryFindSymbolSet(markstyle_symbol, out var set, out var found))
            {
                return TryLoadBitmapResource(found.Resource, size, out icon);
            }

            icon = default(TBitmap);
            return false;
        }

        private bool TryLoadFromRendertheme(IMarkStyle style, int size, out TBitmap icon)
        {
            icon = default(TBitmap);
            string name = style.Symbol;

            // Only names that contain "=" are passed to the render theme.
            if (!name.Contains("=")) return false;

            var rt = _getRenderThemeFunc();

            if (rt == null) return false;

            // Replaces Symbol with the theme's Base64 image and sets flag bit 1. The caller then
            // skips recolouring, and later calls with this style load it through TryLoadBitmap64.
            style.Symbol = rt.MapsforgeLoadImageBase64(name);
            style.Flagstyle |= 1;

            return TryLoadBitmap64(style.Symbol, size, out icon);
        }

        private bool TryLoadBitmapResource(string name, int size, out TBitmap icon)
        {
            icon = default;

            // Versuch von Resource zu laden
            try
            {
                var resource = _resourcesPng.Find(r => r.ContainsCaseInvariant(name));

                if (resource != null)
                {
                    using (var stream = _assembly.GetManifestResourceStream(resource))
                    {
                        icon = _loadBitmapFunc(stream, size);
                    }
                }
                else
                {
                    // When no resource matches, a name with the g16_ or g16a_ prefix is retried
                    // with g22_ instead; for example, g16a_circle becomes g22_circle.
                    if (name.ContainsCaseInvariant("g16_"))
                        return TryLoadBitmapResource(name.Replace("g16_", "g22_"), size, out icon);
                    if (name.ContainsCaseInvariant("g16a_"))
                        return TryLoadBitmapResource(name.Replace("g16a_", "g22_"), size, out icon);
                }
            }
            catch (Exception)
            {
            }

            // Exceptions from the lookup or from the load delegate are swallowed above, so a
            // failure shows only as a false return.
            return icon != null;
        }

        private bool TryLoadBitmap64(string name, int size, out TBitmap icon)
        {
            icon = default;
            try
            {
                // Only text that passes the Base64 test is decoded; ordinary names return false.
                if (name.IsBase64())
                {
                    using (var stream = new MemoryStream(name.ArrayFromBase64String()))
                    {
                        icon = _loadBitmapFunc(stream, size);
                    }
                }
            }
            catch (Exception)
            {
            }

            return icon != null;
        }

        /// <summary>
        /// Downloads the image at Symbol once per URL into the shared cache, then replaces Symbol
        /// with the cached Base64 text. A failed download leaves the URL in Symbol and adds nothing
        /// to the cache, so the next GetBitmap starts another attempt.
        /// </summary>
        public static async Task LoadWebIconAsBase64(IMarkStyle style)
        {
            try
            {
                var url = style.Symbol;

                if (!_webIconCache.ContainsKey(url))
                {
                    // On a cache miss, a symbol that is not a web URL is returned untouched.
                    if (!url.IsWebUrl()) return;

                    var result = await HelperWeb.DownloadAsyncResult(url, HelperWeb.eWhat.image);

                    if (result.IsOk)
                        _webIconCache.AddItem(url, result.ResultAsBytes.ArrayToBase64String());
                }

                if (_webIconCache.ContainsKey(url))
                    style.Symbol = _webIconCache.GetItem(url);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Built on first read in a fixed order: Standard, Garmin, OsmSquareBig, OsmClassicBig.
        /// TryFindSymbolSet searches in that order, so a symbol that matches in Standard is never
        /// looked up in Garmin.
        /// </summary>
        public List<SymbolSet> SymbolSets {
            get {
                if (_symbolSets == null)
                {
                    _symbolSets = new List<SymbolSet>() { new StandardSymbolSet(), new GarminSymbolSet(), new OsmSquareBigSymbolSet(), new OsmClassicBigSymbolSet() };
                }

                return _symbolSets;
            }
        }

        /// <summary>
        /// The set named "Garmin", or null if no set has that name.
        /// </summary>
        public SymbolSet GarminSymbolSet => SymbolSets.Find(s => s.Name == "Garmin");

        /// <summary>
        /// Returns "" for null or empty input and "Set, Symbol" for a symbol set match. Returns the
        /// text unchanged when a file of that name exists; otherwise it returns the text followed
        /// by the localized not-found word.
        /// </summary>
        public string FindSymbolFullName(string markstyle_symbol)
        {
            if (string.IsNullOrEmpty(markstyle_symbol))
                return "";

            if (TryFindSymbolSet(markstyle_symbol, out var set, out var symbol))
                return set.Name + ", " + symbol.Name;

            if (_fileOperations.FileExists(markstyle_symbol))
                return markstyle_symbol;

            return markstyle_symbol + " " + AppResources.TextNotFound;
        }

        /// <summary>
        /// Both out values are null when the symbol is empty or matches nothing in any set.
        /// </summary>
        public bool TryFindSymbolSet(string markstyle_symbol, out SymbolSet symbolset, out Symbol symbol)
        {
            if (!string.IsNullOrEmpty(markstyle_symbol))
            {
                foreach (var one in SymbolSets)
                {
                    Symbol found = FindInSet(one, markstyle_symbol);

                    if (found!= null)
                    {
                        symbolset = one;
                        symbol = found;
                        return true;
                    }
                }
            }

            symbolset = null;
            symbol = null;
            return false;
        }

        private Symbol FindInSet(SymbolSet symbolset, string markstyle_symbol)
        {
            // Symbol.Match decides what counts as a match, and the first symbol in the set for
            // which it returns true is taken.
            return symbolset.Symbols.Find(s => Symbol.Match(s, markstyle_symbol));
        }
    }
}
