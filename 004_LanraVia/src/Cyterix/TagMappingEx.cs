/*
 * Turns tag-mapping XML into ordered lists of "key=value" entries with appear and disappear zooms,
 * kept apart for POIs and ways, and answers zoom lookups against comma-terminated tag strings.
 * SetZoomAndSimplification stamps a line's zoom range from its StyleTags and applies the first
 * matching entry of a fixed simplification table. UseKeys starts from a built-in key set, and the
 * constructor adds every way key from the XML to it.
 */
using LanraVia.Cyterix.Xml.MapsForge;
using System;
using System.Collections.Generic;

namespace LanraVia.Cyterix
{
	public class TagMappingEx
	{
		tagmapping _tagMapping;
		/// <summary>
		/// The constructor fills these in XML order, and GetMinZoom and GetMaxZoom return the first
		/// entry that matches, so earlier entries win.
		/// </summary>
		List<Tuple<string, float>> _minZoomsPois = new List<Tuple<string, float>>();
		List<Tuple<string, float>> _maxZoomsPois = new List<Tuple<string, float>>();
		List<Tuple<string, float>> _minZoomsWays = new List<Tuple<string, float>>();
		List<Tuple<string, float>> _maxZoomsWays = new List<Tuple<string, float>>();

		public List<string> LabelKeys = new List<string> { "ref", "nat_ref", "int_ref", "addr:housenumber", "maxheight", "maxweight", "ele" };

		/// <summary>
		/// SetZoomAndSimplification checks these in this order, so the first tag found decides, and
		/// that rule's MinZoomSimple is overwritten on each match.
		/// </summary>
		List<SimplificationRule> _simplificationRules = new List<SimplificationRule>
		{
			new SimplificationRule { Flag= -1, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.0005f, Tag="highway=motorway" },
			new SimplificationRule { Flag= -2, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.0005f, Tag="highway=trunk" },
			new SimplificationRule { Flag= -4, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.0005f, Tag="railway=rail" },
			new SimplificationRule { Flag= -3, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.0005f, Tag="highway=primary" },
			new SimplificationRule { Flag= -5, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.0005f, Tag="admin_level=2" },
			new SimplificationRule { Flag= -8, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.0005f, Tag="contour_ext=elevation_major" },
			new SimplificationRule { Flag= -9, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.0005f, Tag="contour_ext=elevation_medium" },
			new SimplificationRule { Flag= -11, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.0001f, Tag="l_roads=001. Freeway (dual lanes/1way)" },
			new SimplificationRule { Flag= -12, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.0001f, Tag="l_roads=002. Highway (1line/2way)" },
			new SimplificationRule { Flag= -13, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.0001f, Tag="l_roads=003. National road (tar)" },
			new SimplificationRule { Flag= -14, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.0001f, Tag="l_roads=004. Main road (tar)" },
			new SimplificationRule { Flag= -15, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.0001f, Tag="l_roads=004. Main road (gravel)" },
			new SimplificationRule { Flag= -16, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.005f, Tag="l_railway=025.  Railway" },
			new SimplificationRule { Flag= -18, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.005f, Tag="l_rivers=026.  River (main)" },
			new SimplificationRule { Flag= -20, MinZoomSimple= 0, MinZoomFull= 12, Resolution= 0.005f, Tag="a_features=041. Lake" }
		};

		/// <summary>
		/// Content without "&lt;tag-mapping" is ignored, which leaves all four zoom lists empty.
		/// </summary>
		public TagMappingEx(string file_content_xml)
		{
			try
			{
				if (file_content_xml.ContainsCaseInvariant("<tag-mapping"))
				{
					_tagMapping = HelperX.DeserialiseXmlString<tagmapping>(file_content_xml, out Exception _lastException);
					_minZoomsPois = new List<Tuple<string, float>>();
					_maxZoomsPois = new List<Tuple<string, float>>();
					_minZoomsWays = new List<Tuple<string, float>>();
					_maxZoomsWays = new List<Tuple<string, float>>();

					if (_tagMapping.ways != null)
					{
						foreach (tagmappingOsmtag1 tagm in _tagMapping.ways)
						{
							// The key is registered before the enabled and renderable checks, so
							// keys of disabled or non-renderable ways still count in UseKeys.
							if (!UseKeys.ContainsKey(tagm.key)) { UseKeys.Add(tagm.key, true); }
							if (tagm.enabledSpecified && !tagm.enabled) { continue; }
							if (tagm.renderableSpecified && !tagm.renderable) { continue; }
							if (tagm.zoomappearSpecified)
							{
								_minZoomsWays.Add(Tuple.Create(tagm.key + "=" + tagm.value, (float)tagm.zoomappear));
								// A disappear zoom is kept only for entries that also give an
								// appear zoom.
								if (tagm.zoomdisappearSpecified)
								{
									_maxZoomsWays.Add(Tuple.Create(tagm.key + "=" + tagm.value, (float)tagm.zoomdisappear));
								}
							}
						}
					}

					if (_tagMapping.pois != null)
					{
						// Unlike ways, POIs have no enabled check and add no keys to UseKeys.
						foreach (tagmappingOsmtag tagm in _tagMapping.pois)
						{
							if (tagm.renderableSpecified && !tagm.renderable) { continue; }
							if (tagm.zoomappearSpecified)
							{
								_minZoomsPois.Add(Tuple.Create(tagm.key + "=" + tagm.value, (float)tagm.zoomappear));
								if (tagm.zoomdisappearSpecified)
								{
									_maxZoomsPois.Add(Tuple.Create(tagm.key + "=" + tagm.value, (float)tagm.zoomdisappear));
								}
							}
						}
					}
				}

			}
			catch (Exception)
			{
				throw;
			}
		}

		public List<SimplificationRule> SimplificationRules { get { return _simplificationRules; } }
		public void SetZoomAndSimplification(StyleTags styletag, Line line)
		{
			// The trailing comma lets each rule match "key=value," exactly, so "highway=primary"
			// does not also hit "highway=primary_link"; this changes the caller's StyleTags.
			if (!styletag.Tags.EndsWith(","))
			{
				styletag.Tags += ",";
			}

			// Defaults are no flag and the style's own zoom range, and they stay when no rule
			// applies.
			line.Flags = 0;
			line.LatLons.Boundingbox.Z0 = styletag.Z0;
			line.LatLons.Boundingbox.Z1 = styletag.Z1;

			foreach (SimplificationRule simplificationRule in _simplificationRules)
			{
				if (!styletag.Tags.Contains(simplificationRule.Tag + ",")) { continue; }
				simplificationRule.MinZoomSimple = styletag.Z0;
				// Example: highway=primary with Z0 8 gets Flags -3 and Z0 raised to 12, while with
				// Z0 13 the line keeps its defaults. Either way, only the first matching rule is
				// considered.
				if (simplificationRule.MinZoomSimple >= simplificationRule.MinZoomFull) { break; }
				line.Flags = simplificationRule.Flag;
				line.LatLons.Boundingbox.Z0 = simplificationRule.MinZoomFull;
				break;
			}
		}

		/// <summary>
		/// Any value other than "pois" selects the way lists. An entry like "amenity=*" matches any
		/// tag text containing "amenity=", but exact entries need the trailing comma, so tags
		/// should be comma-terminated. Returns null when nothing matches.
		/// </summary>
		public float? GetMinZoom(string tags, string pois_or_ways)
		{
			foreach (Tuple<string, float> item in pois_or_ways == "pois" ? _minZoomsPois : _minZoomsWays)
			{
				if (tags.ContainsCaseInvariant(item.Item1 + ",") || item.Item1.ContainsCaseInvariant("*") && tags.ContainsCaseInvariant(item.Item1.Replace("*", "")))
				{
					return item.Item2;
				}
			}
			return null;
		}

		/// <summary>
		/// Unlike GetMinZoom, this uses case-sensitive Contains and only the "=*" wildcard. The
		/// disappear zoom is lowered by 0.0001 so that level itself is excluded, e.g. 14 gives
		/// 13.9999. With no match it returns 32.
		/// </summary>
		public float GetMaxZoom(string tags, string pois_or_ways)
		{
			foreach (Tuple<string, float> item in pois_or_ways == "pois" ? _maxZoomsPois : _maxZoomsWays)
			{
				if (tags.Contains(item.Item1 + ",") || item.Item1.Contains("=*") && tags.Contains(item.Item1.Replace("=*", "=")))
				{
					return item.Item2 - 0.0001f;
				}
			}
			return 32;
		}

		/// <summary>
		/// Returns false for null or empty text or when "qvtrack" or "qvwp" appears anywhere in it,
		/// and true otherwise.
		/// </summary>
		public static bool CheckTagShowInPopup(string tags)
		{
			if (string.IsNullOrEmpty(tags)) { return false; }
			List<string> exclude_keys = new List<string>();
			exclude_keys.Add("qvtrack");
			exclude_keys.Add("qvwp");
			foreach (string key in exclude_keys)
			{
				if (tags.ContainsCaseInvariant(key)) { return false; }
			}
			return true;
		}

		Dictionary<string, bool> _useKeys;
		/// <summary>
		/// The dictionary is built on first access with every key set to true. The constructor
		/// touches it for way keys, so XML keys are added on top of these defaults.
		/// </summary>
		public Dictionary<string, bool> UseKeys
		{
			get
			{
				if (_useKeys == null)
				{
					_useKeys = new Dictionary<string, bool>();
					_useKeys.Add("building", true);
					_useKeys.Add("highway", true);
					_useKeys.Add("landuse", true);
					_useKeys.Add("natural", true);
					_useKeys.Add("waterway", true);
					_useKeys.Add("tunnel", true);
					_useKeys.Add("railway", true);
					_useKeys.Add("amenity", true);
					_useKeys.Add("access", true);
					_useKeys.Add("leisure", true);
					_useKeys.Add("area", true);
					_useKeys.Add("power", true);
					_useKeys.Add("contour_ext", true);
					_useKeys.Add("lock", true);
					_useKeys.Add("military", true);
					_useKeys.Add("sport", true);
					_useKeys.Add("tourism", true);
					_useKeys.Add("admin_level", true);
					_useKeys.Add("public_transport", true);
					_useKeys.Add("aeroway", true);
					_useKeys.Add("bridge", true);
					_useKeys.Add("tracktype", true);
					_useKeys.Add("network", true);
					_useKeys.Add("hknetwork", true);
					_useKeys.Add("sac_scale", true);
					_useKeys.Add("man_made", true);
					_useKeys.Add("barrier", true);
					_useKeys.Add("route", true);
					_useKeys.Add("oneway", true);
					_useKeys.Add("piste", true);
					_useKeys.Add("aerialway", true);
					_useKeys.Add("boundary", true);
					_useKeys.Add("historic", true);
					_useKeys.Add("place", true);
					_useKeys.Add("denomination", true);
					_useKeys.Add("religion", true);
					_useKeys.Add("shop", true);
					_useKeys.Add("information", true);
					_useKeys.Add("mtb_scale", true);
					_useKeys.Add("cycle_node", true);
					_useKeys.Add("hike_node", true);
					_useKeys.Add("wood", true);
					_useKeys.Add("mtb_scale_uphill", true);
					_useKeys.Add("via_ferrata_flag", true);
					_useKeys.Add("surface", true);
					_useKeys.Add("smoothness", true);
				}
				return _useKeys;
			}
		}

		/// <summary>
		/// True only for a key that is present with value true; the lookup uses the dictionary's
		/// default case-sensitive comparer.
		/// </summary>
		public bool UseKey(string key)
		{
			return UseKeys.ContainsKey(key) && UseKeys[key] == true;
		}
	}
}
