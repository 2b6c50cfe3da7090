/*
 * Mercator on the sphere and on the ellipsoid. lat_ts, the latitude of true scale, sets the
 * scale k0 in place of k.
 */
using System;
using System.Collections.Generic;
using static Proj4CSharp.Common;

namespace Proj4CSharp.Projs
{
	class PJ_merc : PJ, IProjection
	{

		static List<string> mDescription = new List<string> { "Mercator\n\tCyl, Sph&Ell\n\tlat_ts=" };

		static List<string> mNames = new List<string> { "merc" };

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
		/// y = -k0 ln(ts), which becomes infinite at a pole, so points within EPS10 of a pole raise
		/// error 20.
		/// </summary>
		private XY e_forward(LP lp)
		{
			if (Math.Abs(Math.Abs(lp.phi) - HALFPI) <= EPS10)
				throw Error(20);
			return new XY() { x = k0 * lp.lam, y = -k0 * Math.Log(tsfn(lp.phi, Math.Sin(lp.phi), e)) };
		}

		/// <summary>
		/// The latitude needs the iteration in phi2, which throws error 18 if it does not converge.
		/// </summary>
		private LP e_inverse(XY xy)
		{
			return new LP() { lam = xy.x / k0, phi = phi2(Math.Exp(-xy.y / k0), e) };
		}

		private XY s_forward(LP lp)
		{
			if (Math.Abs(Math.Abs(lp.phi) - HALFPI) <= EPS10)
				throw Error(20);
			// y = k0 ln tan(pi/4 + phi/2); e.g. phi = 0 gives y = 0.
			return new XY() { x = k0 * lp.lam, y = k0 * Math.Log(Math.Tan(FORTPI + .5 * lp.phi)) };
		}

		private LP s_inverse(XY xy)
		{
			return new LP() { lam = xy.x / k0, phi = HALFPI - 2.0 * Math.Atan(Math.Exp(-xy.y / k0)) };
		}

		public PJ_merc(Dictionary<string, string> parameters) : base(parameters)
		{

			if ((string)Common.getValue(mParameters, "proj", 's') == "merc")
			{
				// lat_ts replaces k only when given; its sign is dropped, and |lat_ts| of 90
				// degrees or more raises error 24. On the sphere, lat_ts=60 gives k0 = cos 60 =
				// 0.5. On the ellipsoid it gives k0 = cos(phi)/sqrt(1 - es sin^2 phi).
				bool is_phits = (bool)Common.getValue(mParameters, "lat_ts", 't');
				double phits = Math.Abs((double)Common.getValue(mParameters, "lat_ts", 'r'));
				if (phits >= HALFPI)
					throw Error(24);
				if (this.es != 0)
				{
					if (is_phits)
						this.k0 = msfn(Math.Sin(phits), Math.Cos(phits), this.es);
					this.mInverse = e_inverse;
					this.mForward = e_forward;
				}
				else
				{
					if (is_phits)
						this.k0 = Math.Cos(phits);
					this.mInverse = s_inverse;
					this.mForward = s_forward;
				}
			}

		}

		public PJ_merc()
		{
		}
	}
}
