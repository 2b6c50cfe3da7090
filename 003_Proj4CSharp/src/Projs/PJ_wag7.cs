/*
 * Computes map x and y from longitude and latitude in the forward direction only. The constructor
 * assigns mForward when proj is wag7 and leaves mInverse unset.
 */
using System;
using System.Collections.Generic;
using static Proj4CSharp.Common;

namespace Proj4CSharp.Projs
{
	class PJ_wag7 : PJ, IProjection
    {

		static List<string> mDescription = new List<string> { "Wagner VII \n\tMisc Sph no inv. " };

		static List<string> mNames = new List<string> { "wag7" };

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
			double theta, st, ct;

			xy.y = theta = 0.90630778703664996 * Math.Sin(lp.phi);

			theta = Math.Asin(theta);
			// lp.lam is divided by 3 inside this expression, and the later Sin(lp.lam) uses that
			// third. At lam 0 and phi 0, ct and st are both 1, giving x 0 and y 0.
			double at = 1.24104 * (st = 1 / Math.Sqrt(0.5 * (1 + (ct = Math.Cos(theta)) * Math.Cos(lp.lam /= 3))));
			double theta1 = 2.66723 * ct;

			xy.x = theta1 * Math.Sin(lp.lam);
			xy.y *= at;
			xy.x *= st;

			return xy;


		}

		public PJ_wag7(Dictionary<string, string> parameters) : base(parameters)
		{

			if ((string)Common.getValue(mParameters, "proj", 's') == "wag7")
			{
				this.mForward = s_forward;
			}

		}

		public PJ_wag7()
		{
		}

		public new string ToString()
		{
			return base.ToString();
		}
	}
}
