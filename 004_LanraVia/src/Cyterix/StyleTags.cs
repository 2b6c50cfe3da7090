/*
 * Carries a feature's comma-separated key=value tag text with its zoom range Z0–Z1;
 * SimplificationRule is the record TagMappingEx matches against that text.
 */
using System;

namespace LanraVia.Cyterix
{
	public class StyleTags
	{
		public int Id { get; set; }
		public int Count { get; set; }

		public float Z0 { get; set; }
		public float Z1 { get; set; }
		public string Tags { get; set; }
		/// <summary>
		/// Case-insensitive substring test over the whole tag text, so "way" also matches
		/// "highway=primary".
		/// </summary>
		public bool Contains(params string[] keys)
		{
			foreach (string item in keys)
			{
				if (Tags.IndexOf(item, 0, StringComparison.CurrentCultureIgnoreCase) >= 0) { return true; }
			}
			return false;
		}

		/// <summary>
		/// Pairs with other than one '=' are skipped, keys compare case-sensitively, and no match
		/// yields string.Empty.
		/// </summary>
		public string GetValue(string key)
		{
			foreach (string s in Tags.Split(','))
			{
				string[] kv = s.Trim().Split('=');
				if (kv.Length == 2 && kv[0] == key)
				{
					return kv[1];
				}
			}
			return string.Empty;
		}

		public override string ToString()
		{
			return string.Format("{0} \t{1} \t{2} \t{3} \t{4}", Id.ToString(), Count.ToString(), Z0.ToString(), Z1.ToString(), Tags);
		}

		public string ToStringShort()
		{
			return Id.ToString() +", " + Tags;
		}
	}

	public class SimplificationRule
	{
		public string Tag { get; set; }
		public float MinZoomFull { get; set; }
		public float MinZoomSimple { get; set; }
		public float Resolution { get; set; }

		public int Flag { get; set; }
	}
}
