/*
 * Declares what a vector map item exposes: a numeric id, a text label, integer flags and a style
 * id.
 */
using System;

namespace LanraVia.Cyterix
{
	public interface IVectorMapItem
	{
		long Id { get; set; }
		string Label { get; set; }
		int Flags { get; set; }
		int StyleId { get; set; }
	}
}
