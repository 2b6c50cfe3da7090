/*
 * Transverse Mercator (tmerc) and its UTM zones (utm), by the Krueger series in n to the fourth
 * order through the conformal latitude; on the sphere n is 0 and the series vanish.
 */
using System;
using System.Collections.Generic;
using static Proj4CSharp.Common;

namespace Proj4CSharp.Projs
{
	class PJ_tmerc : PJ, IProjection
	{

		static List<string> mDescription = new List<string> { "Transverse Mercator\n\tCyl, Sph&Ell", "Universal Transverse Mercator (UTM)\n\tCyl, Ell\n\tzone= south" };

		static List<string> mNames = new List<string> { "tmerc", "utm" };

		// Qn: k0 times the rectifying radius over a; Zb: northing of lat_0 in those units.
		double Qn, Zb;
		/// <summary>
		/// Four coefficients each, for the forward (alpha) and inverse (beta) series, filled by the
		/// constructor.
		/// </summary>
		double[] alpha, beta;
		bool utm;

		public string Description
		{
			get
			{
				return mDescription[utm ? 1 : 0];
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
		/// Returns the sum over j = 1..4 of c[j-1] times either sin(2ju)cosh(2jv) or
		/// cos(2ju)sinh(2jv).
		/// </summary>
		private static double Sum(double[] c, double u, double v, bool sine)
		{
			double s = 0;
			for (int j = 1; j <= 4; j++)
				s += c[j - 1] * (sine ? Math.Sin(2 * j * u) * Math.Cosh(2 * j * v) : Math.Cos(2 * j * u) * Math.Sinh(2 * j * v));
			return s;
		}

		/// <summary>
		/// t is the tangent of the conformal latitude. xip and etap are its transverse Mercator
		/// coordinates on a sphere, which the alpha series corrects to the ellipsoid. Subtracting
		/// Zb makes the northing zero at lat_0.
		/// </summary>
		private XY e_forward(LP lp)
		{
			double sinphi = Math.Sin(lp.phi);
			double t = Math.Sinh(Math.Atanh(sinphi) - e * Math.Atanh(e * sinphi));
			double xip = Math.Atan2(t, Math.Cos(lp.lam));
			double etap = Math.Asinh(Math.Sin(lp.lam) / Math.Sqrt(t * t + Math.Cos(lp.lam) * Math.Cos(lp.lam)));
			return new XY()
			{
				x = Qn * (etap + Sum(alpha, xip, etap, false)),
				y = Qn * (xip + Sum(alpha, xip, etap, true)) - Zb
			};
		}

		private LP e_inverse(XY xy)
		{
			// Adds Zb back and removes the beta series to recover spherical coordinates. chi is
			// the conformal latitude, turned into geodetic latitude by phi2 through tan(pi/4 -
			// chi/2).
			double xi = (xy.y + Zb) / Qn, eta = xy.x / Qn;
			double xip = xi - Sum(beta, xi, eta, true);
			double etap = eta - Sum(beta, xi, eta, false);
			double chi = Math.Asin(Math.Sin(xip) / Math.Cosh(etap));
			return new LP() { lam = Math.Atan2(Math.Sinh(etap), Math.Cos(xip)), phi = phi2(Math.Tan(FORTPI - .5 * chi), e) };
		}

		public PJ_tmerc(Dictionary<string, string> parameters) : base(parameters)
		{

			string proj = (string)Common.getValue(mParameters, "proj", 's');
			// UTM needs an ellipsoid (error 34). It forces x0 = 500000, y0 = 10000000 for south,
			// k0 = 0.9996 and phi0 = 0, overriding any values given. The zone comes from +zone (1
			// to 60, else error 35) or from lon_0. E.g. lon_0 = 9 degrees gives floor((9 + 180)/6)
			// + 1 = 32, whose central meridian is (32 - 0.5)*6 - 180 = 9 degrees.
			if (proj == "utm")
			{
				if (this.es == 0)
					throw Error(34);
				utm = true;
				this.y0 = (bool)Common.getValue(mParameters, "south", 't') ? 10000000.0 : 0.0;
				this.x0 = 500000.0;
				int zone;
				if ((bool)Common.getValue(mParameters, "zone", 't'))
				{
					zone = (int)Common.getValue(mParameters, "zone", 'i');
					if (zone < 1 || zone > 60)
						throw Error(35);
				}
				else
					zone = Math.Min(60, Math.Max(1, (int)Math.Floor((adjlon(this.lam0) + Math.PI) * 30.0 / Math.PI) + 1));
				this.lam0 = (zone - .5) * Math.PI / 30.0 - Math.PI;
				this.k0 = 0.9996;
				this.phi0 = 0.0;
			}
			if (proj == "tmerc" || proj == "utm")
			{
				// The flattening comes from es, and n = f/(2 - f) drives both series. On a sphere
				// n is 0, so the series vanish.
				double f = 1 - Math.Sqrt(1 - this.es), n = f / (2 - f), n2 = n * n, n3 = n2 * n, n4 = n3 * n;
				alpha = new double[] { n / 2 - 2 * n2 / 3 + 5 * n3 / 16 + 41 * n4 / 180, 13 * n2 / 48 - 3 * n3 / 5 + 557 * n4 / 1440, 61 * n3 / 240 - 103 * n4 / 140, 49561 * n4 / 161280 };
				beta = new double[] { n / 2 - 2 * n2 / 3 + 37 * n3 / 96 - n4 / 360, n2 / 48 + n3 / 15 - 437 * n4 / 1440, 17 * n3 / 480 - 37 * n4 / 840, 4397 * n4 / 161280 };
				// Qn is the rectifying radius over a, times k0.
				Qn = this.k0 / (1 + n) * (1 + n2 / 4 + n4 / 64);
				// Zb is zeroed first so e_forward returns the unshifted northing of lat_0.
				Zb = 0;
				Zb = e_forward(new LP() { lam = 0, phi = this.phi0 }).y;
				this.mInverse = e_inverse;
				this.mForward = e_forward;
			}

		}

		public PJ_tmerc()
		{
		}
	}
}
