/*
 * Holds map-side helpers: fixed keys for the online map service, a bounding box over a list of
 * marks, and the result of hit-testing a line or point under the mouse. CurrentMouseKeysStatus
 * keeps the current and previous pointer position, button and key state, so movement deltas come
 * from the gap between the two positions; PutPrev must be called after each move is handled, or
 * the deltas keep growing.
 */
using System;
using System.Collections.Generic;
using Ser = System.Xml.Serialization;
using LanraVia.Db;
using LanraVia.Db.Style;
using LanraVia.Geo;
using LanraVia.Maps.Projection;

namespace LanraVia.Maps;

public class BingMapKeys
{
	/// <summary>
	/// get your own key here:https://www.bingmapsportal.com/application
	/// </summary>
	public const string ApplicationID = "YOUR_BING_APPLICATION_ID";

	/// <summary>
	/// get your own key here:https://www.bingmapsportal.com/
	/// </summary>
	public const string APIKEY = "YOUR_BING_API_KEY";

	/// <summary>
	/// get your own key here:https://www.bingmapsportal.com/
	/// </summary>
	public const string BINGKEY = "YOUR_BING_MAPS_KEY";
}

public class MapHelpers
{
	/// <summary>
	/// Starts from an empty area and grows it by each mark's box; an empty list returns that empty
	/// area, and a null list throws on the foreach.
	/// </summary>
	public static LocationArea MarksBoundingbox(List<IMarkEx> markex)
	{
		LocationArea ret = new LocationArea();
		foreach (var mark in markex)
		{
			ret.Join(mark.BoundingBox);
		}
		return ret;
	}

	public enum Commands { None, Toggle2D3D, Is3D, GetIMapControlLanravia1, FindLayer }
}

public class MouseHit
{
	/// <summary>
	/// the hitted line
	/// </summary>
	public int? LineIdx { get; set; }

	/// <summary>
	/// the hitted point
	/// </summary>
	public int? PointIdx { get; set; }

	public int? IdxLast { get; set; }

	public bool IsFirstPoint
	{
		get
		{
			if (PointIdx != null)
			{
				return PointIdx == 0;
			}
			return false;
		}
	}

	/// <summary>
	/// False when PointIdx is null; when IdxLast is null, the lifted comparison is also false.
	/// </summary>
	public bool IsLastPoint
	{
		get
		{
			if (PointIdx != null)
			{
				return PointIdx == IdxLast;
			}
			return false;
		}
	}

	/// <summary>
	/// Null-safe on both the hit and its LineIdx, and negative indexes count as no line.
	/// </summary>
	public static bool HasLineIdx(MouseHit mousehit)
	{
		if ((mousehit != null) && (mousehit.LineIdx != null))
		{
			return mousehit.LineIdx >= 0;
		}
		return false;
	}
}

public class CurrentMouseKeysStatus
{
	public int counter;
	public int x;
	public int y;
	public int deltax;
	public int deltay;
	public int x_prev;
	public int y_prev;
	public double wheelclicks;
	public eMouseStatus state;
	public eMouseStatus dragdirection;
	public bool button1;
	public bool button2;
	public bool[] keys;
	public bool keypressed;

	public CurrentMouseKeysStatus()
	{
		Reset();
	}

	/// <summary>
	/// The keys array is replaced with a new 255-entry array, so valid key codes are 0 to 254;
	/// counter, deltax and deltay are left unchanged.
	/// </summary>
	public void Reset()
	{
		x = 0;
		y = 0;
		x_prev = 0;
		y_prev = 0;
		wheelclicks = 0;
		state = eMouseStatus.None;
		dragdirection = eMouseStatus.None;
		button1 = false;
		button2 = false;
		keys = new bool[255];
		keypressed = false;
	}

	/// <summary>
	/// Uses the character's code as the index, so any character above 254 throws.
	/// </summary>
	public bool Key(char key)
	{
		return Key(Convert.ToInt32(key));
	}

	public bool Key(int key)
	{
		return keys[key];
	}

	/// <summary>
	/// Indexes 0, 1 and 2 hold Alt, Control and Shift, so those three slots are not free for plain
	/// key codes.
	/// </summary>
	public bool KeyAlt { get { return keys[0]; } }

	public bool KeyControl { get { return keys[1]; } }

	public bool KeyShift { get { return keys[2]; } }

	public int Dx { get { return x - x_prev; } }

	public int Dy { get { return y - y_prev; } }

	public int AbsDx { get { return Math.Abs(Dx); } }

	public int AbsDy { get { return Math.Abs(Dy); } }

	/// <summary>
	/// Sum of the absolute moves on each axis: prev (10,10) and now (13,6) give 3 + 4 = 7.
	/// </summary>
	public int Delta { get { return Math.Abs(Dx) + Math.Abs(Dy); } }

	public void PutPrev()
	{
		x_prev = x;
		y_prev = y;
	}

	/// <summary>
	/// MemberwiseClone copies the fields but the clone shares the same keys array, so key changes
	/// on one show on the other until Reset gives it a new array.
	/// </summary>
	public CurrentMouseKeysStatus Clone()
	{
		return (CurrentMouseKeysStatus)this.MemberwiseClone();
	}
}
