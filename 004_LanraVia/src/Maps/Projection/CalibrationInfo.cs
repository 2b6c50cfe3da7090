/*
 * Describes how a raster map is tied to the earth: a projection mode with its parameters and
 * datum, plus calibration points that pair a geographic position with a pixel position. Create4
 * and CreateMercator build point sets from a bounding box's corners. IsCalibrated decides whether
 * the data is complete enough for the chosen mode, and ToString reports that state for display.
 * ToProjParams and SetProjParams copy the name, number and parameter string to and from a
 * ProjParams object.
 */
using System;
using System.Collections.Generic;
using Ser = System.Xml.Serialization;
using LanraVia.Db;
using LanraVia.Db.Style;
using LanraVia.Geo;
using LanraVia.Localization;
using static LanraVia.Maps.Projection.CalibrationInfo;

namespace LanraVia.Maps.Projection;

public class CalibrationInfo
{
	public class Point
	{
		public double? X { get; set; }
		public double? Y { get; set; }

		/// <summary>
		/// Rounds each coordinate to a whole number and marks a missing one, for example (12.6,
		/// null) gives "13  no y"; not written to XML.
		/// </summary>
		[Ser.XmlIgnore]
		public string InfoPixel { get { return (X.HasValue ? X.Value.ToString("0") : "no x") + "  " + (Y.HasValue ? Y.Value.ToString("0") : "no y"); } }
		public string Info { get { return X.ToString() + " " + Y.ToString(); } }

		public override string ToString()
		{
			return Info;
		}

		/// <summary>
		/// Both coordinates must be present; zero counts as present.
		/// </summary>
		public bool IsOk { get { return X.HasValue && Y.HasValue; } }
	}

	public class CalibrationPoint
	{
		public CalibrationPoint()
		{
			GeoPoint = new CalibrationInfo.Point();
			MapPoint = new CalibrationInfo.Point();
		}

		public Point GeoPoint { get; set; }

		public Point MapPoint { get; set; }

		/// <summary>
		/// Null-safe: a missing GeoPoint or MapPoint makes the point not OK instead of throwing.
		/// </summary>
		public bool IsOk
		{
			get
			{
				if (GeoPoint?.IsOk ?? false)
				{
					return MapPoint?.IsOk ?? false;
				}
				return false;
			}
		}

		/// <summary>
		/// Longitude goes into X and latitude into Y, so the argument order (lat, lon) is the
		/// reverse of the stored order.
		/// </summary>
		public static CalibrationPoint Create(double lat, double lon, double x, double y)
		{
			return new CalibrationPoint()
			{
				GeoPoint = new Point() { X = lon, Y = lat },
				MapPoint = new Point() { X = x, Y = y }
			};
		}

		public override string ToString()
		{
			return GeoPoint.ToString() + "  " + MapPoint.ToString();
		}

		/// <summary>
		/// The label is one-based, so index 0 gives "P 1", while Pos keeps the zero-based index.
		/// </summary>
		public Waypoint CreateCalWaypoint(int index)
		{
			Waypoint point = new Waypoint()
			{
				Name = "P " + (index + 1).ToString(),
				Pos = index
			};
			point.Flags = (int)EnumsConsts.InternalLayer.Calpoint;
			DefaultStyles.ApplyDefaultStyle(DefaultStyles.StyleTypes.CalpointStyle, point);
			return point;
		}
	}

	/// <summary>
	/// Maps the box corners to the image corners: north-west to (0,0), north-east to (width,0),
	/// south-west to (0,height), south-east to (width,height).
	/// </summary>
	public static List<CalibrationPoint> Create4(LocationArea geoboundingbox, int pixelwidth, int pixelheight)
	{
		return new List<CalibrationPoint>(){
				CalibrationPoint.Create(geoboundingbox.North,geoboundingbox.West,0,0),
				CalibrationPoint.Create(geoboundingbox.North,geoboundingbox.East,pixelwidth,0),
				CalibrationPoint.Create(geoboundingbox.South,geoboundingbox.West,0,pixelheight),
				CalibrationPoint.Create(geoboundingbox.South,geoboundingbox.East,pixelwidth,pixelheight) };
	}

	/// <summary>
	/// Spherical Mercator with both semi-axes at 6378137 over the WebMercator.World corners;
	/// DontNeedThis makes IsCalibrated true and ToString report "Fixed".
	/// </summary>
	public static CalibrationInfo CreateMercator(int pixelwidth, int pixelheight)
	{
		return new CalibrationInfo()
		{
			CalMode = CalMode.Proj4,
			ProjParams = "+proj=merc +a=6378137 +b=6378137",
			Datum = GeoDatum.WGS84,
			CalibrationPoints = Create4(WebMercator.World, pixelwidth, pixelheight),
			CalPointsAreLatLon = true,
			DontNeedThis = true
		};
	}

	public CalibrationInfo()
	{
		CalibrationPoints = new List<CalibrationPoint>();
	}

	public CalMode CalMode { get; set; }

	public string ProjParams { get; set; }

	public GeoGrid Grid7 { get; set; }

	public GeoDatum Datum { get; set; }

	public List<CalibrationPoint> CalibrationPoints { get; set; }

	public List<Point> BoundingPolygon { get; set; }

	public bool CalPointsAreLatLon { get; set; }

	public int Number { get; set; }

	public string Name { get; set; }

	public string Qv7ProjMode { get; set; }

	public bool DontNeedThis { get; set; }

	public int PixelWidth { get; set; }

	public int PixelHeight { get; set; }

	/// <summary>
	/// Qv7 mode needs a datum and at least four valid points; Proj4 mode needs a parameter string,
	/// a datum and at least three valid points. A single point with a missing coordinate fails the
	/// whole check.
	/// </summary>
	public bool IsCalibrated
	{
		get
		{
			if (!DontNeedThis)
			{
				if ((CalMode == CalMode.Qv7 && Datum != null && CalibrationPoints.Count >= 4 && CalibrationPoints.TrueForAll((CalibrationPoint p) => { return p.IsOk; })))
					return true;

				if (CalMode == CalMode.Proj4 && !string.IsNullOrEmpty(ProjParams) && Datum != null && CalibrationPoints.Count >= 3)
				{
					return CalibrationPoints.TrueForAll((CalibrationPoint p) => { return p.IsOk; });
				}
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Any non-empty Qv7ProjMode means the calibration has to be imported again.
	/// </summary>
	public bool Qv7NeedReimport
	{
		get
		{
			return !string.IsNullOrEmpty(Qv7ProjMode);
		}
	}

	public ProjParams ToProjParams()
	{
		return new ProjParams() { Info = this.Name, Number = this.Number, Source = ProjParams };
	}

	public void SetProjParams(ProjParams parameter)
	{
		Name = parameter.Info;
		Number = parameter.Number;
		ProjParams = parameter.Source;
	}

	/// <summary>
	/// Checked in order: fixed, not calibrated (with the reimport reason when one is set), Qv7,
	/// Proj4 without a number showing the parameter string, Proj4 with a positive number shown as
	/// an EPSG code. A negative Number matches neither Proj4 branch.
	/// </summary>
	public override string ToString()
	{
		if (DontNeedThis)
		{
			return "Fixed";
		}
		if (!IsCalibrated)
		{
			if (Qv7NeedReimport)
			{
				return "Must reimport: " + Qv7ProjMode;
			}
			return AppResources.CaliNot;
		}
		if (CalMode == CalMode.Qv7)
		{
			return string.Format("{0}, {1}, {2} pts", CalMode, Datum.Name, CalibrationPoints.Count);
		}
		if (CalMode == CalMode.Proj4 && Number == 0)
		{
			return string.Format("{0}, {1}, {2}, {3} pts", CalMode, Datum.Name, ProjParams, CalibrationPoints.Count);
		}
		if (CalMode == CalMode.Proj4 && Number > 0)
		{
			return string.Format("{0}, {1}, {2}, {3} pts", CalMode, "EPSG:" + Number, Name, CalibrationPoints.Count);
		}
		return "unkonwn cali";
	}
}
