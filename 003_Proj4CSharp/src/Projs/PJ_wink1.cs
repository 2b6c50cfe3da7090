/*
 * Converts between longitude and latitude and x and y on a sphere. Only when proj is wink1 does
 * the constructor store cos(lat_ts) in cosphi1 and hook s_forward and s_inverse to mForward and
 * mInverse.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static Proj4CSharp.Common;

namespace Proj4CSharp.Projs
{
	class PJ_wink1 : PJ, IProjection
    {

		static List<string> mDescription = new List<string> { "Winkel I \n\tPCyl. Sph.\n\tlat_ts= "};

		static List<string> mNames = new List<string> { "wink1" };

		double cosphi1;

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

		private XY s_forward(LP lp)
		{
			XY xy = new XY() { x = 0, y = 0 };
			// x uses the mean of cos(lat_ts) and cos(phi), so with lat_ts 0 and phi 0 the factor
			// is 1 and x equals lam.
			xy.x = 0.5 * lp.lam * (cosphi1 + Math.Cos(lp.phi));
			xy.y = lp.phi;
			return xy;
		}

		private LP s_inverse(XY xy)
		{
			LP lp = new LP() { lam = 0, phi = 0 };
			lp.phi = xy.y;
			// Recovers lam by dividing by that same mean factor; phi passes straight through from
			// y.
			lp.lam = 2 * xy.x / (cosphi1 + Math.Cos(lp.phi));
			return lp;
		}

		public PJ_wink1(Dictionary<string, string> parameters) : base(parameters)
		{

			if ((string)Common.getValue(mParameters, "proj", 's') == "wink1")
			{
				// Computed once here because both directions reuse it for every point.
				cosphi1 = Math.Cos((double)Common.getValue(mParameters, "lat_ts", 'r'));
				this.es = 0.0;
				this.mInverse = s_inverse;
				this.mForward = s_forward;
			}

		}

		public PJ_wink1()
		{
		}

		public new string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(base.ToString());
			sb.AppendFormat("cosphi1       :       {0}\n", this.cosphi1);
			return sb.ToString();
		}
	}
}
