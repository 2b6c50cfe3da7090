/*
 * Maps spherical longitude and latitude to x and y and back. The constructor reads lat_ts once
 * into C_x, which both s_forward and s_inverse use. It hooks them to mForward and mInverse only
 * when proj is wag3.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static Proj4CSharp.Common;

namespace Proj4CSharp.Projs
{
	class PJ_wag3 : PJ, IProjection
	{

		static double TWOTHIRD = 0.6666666666666666666666666667;

		static List<string> mDescription = new List<string> { "Wagner III \n\tPCyl. Sph.\n\tlat_ts= " };

		static List<string> mNames = new List<string> { "wag3" };

		double C_x;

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
			// Only x is scaled; y is the latitude unchanged, so with lat_ts 0 (C_x 1) and phi 0, x
			// equals lam.
			xy.x = C_x * lp.lam * Math.Cos(TWOTHIRD * lp.phi);
			xy.y = lp.phi;
			return xy;
		}

		private LP s_inverse(XY xy)
		{
			LP lp = new LP() { lam = 0, phi = 0 };
			lp.phi = xy.y;
			// Undoes s_forward: phi comes straight from y, then x is divided by the same factor.
			lp.lam = xy.x / (C_x * Math.Cos(TWOTHIRD * lp.phi));
			return lp;
		}

		public void Initialize()
		{
		}

		public PJ_wag3(Dictionary<string, string> parameters) : base(parameters)
		{

			if ((string)Common.getValue(mParameters, "proj", 's') == "wag3")
			{
				double c = (double)Common.getValue(mParameters, "lat_ts", 'r');
				// This makes x at latitude lat_ts equal lam times cos(lat_ts); lat_ts 0 gives C_x
				// 1.
				this.C_x = Math.Cos(c) / Math.Cos(2 * c / 3);
				this.es = 0.0;
				this.mInverse = s_inverse;
				this.mForward = s_forward;
			}

		}

		public PJ_wag3()
		{
		}

		public new string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(base.ToString());
			sb.AppendFormat("C_x       :       {0}\n", this.C_x);
			return sb.ToString();
		}
	}
}
