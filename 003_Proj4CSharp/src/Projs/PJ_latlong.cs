/*
 * Geographic coordinates: no projection, so Transform passes longitude and latitude on in
 * radians. Known as latlong, longlat, latlon and lonlat.
 */
using System;
using System.Collections.Generic;
using static Proj4CSharp.Common;

namespace Proj4CSharp.Projs
{
	class PJ_latlong : PJ, IProjection
	{

		static List<string> mDescription = new List<string> { "Lat/long (Geodetic alias)\n\t" };

		static List<string> mNames = new List<string> { "latlong", "longlat", "latlon", "lonlat" };

		public string Description
		{
			get
			{
				return mDescription[0];
			}
		}

		public List<String> Names
		{
			get
			{
				return mNames;
			}
		}

		/// <summary>
		/// Identity in both directions. Transform bypasses Fwd and Inv when IsLatLong is set, so a,
		/// lam0 and the offsets are never applied to these values.
		/// </summary>
		private XY s_forward(LP lp)
		{
			return new XY() { x = lp.lam, y = lp.phi };
		}

		private LP s_inverse(XY xy)
		{
			return new LP() { lam = xy.x, phi = xy.y };
		}

		public PJ_latlong(Dictionary<string, string> parameters) : base(parameters)
		{

			// The functions are installed only when proj is one of the four names, which the
			// factory always satisfies. Under any other name the object has neither function.
			if (mNames.Contains((string)Common.getValue(mParameters, "proj", 's')))
			{
				this.IsLatLong = true;
				this.mInverse = s_inverse;
				this.mForward = s_forward;
			}

		}

		public PJ_latlong()
		{
		}
	}
}
