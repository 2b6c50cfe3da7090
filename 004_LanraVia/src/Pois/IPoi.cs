/*
 * A point of interest with an id, label, info text, key-value tags, float latitude and longitude,
 * a style id and a category id.
 */
using System;
using System.Collections.Generic;

namespace LanraVia.Pois
{
	public interface IPoi
	{
		long Id { get; set; }
		string Label { get; set; }
		string Info { get; set; }

		List<Tuple<string, string>> Tags { get; set; }

		float Lat { get; set; }
		float Lon { get; set; }

		int StyleId { get; set; }
		int CategoryId { get; set; }
	}
}
