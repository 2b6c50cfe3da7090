using System;

namespace Proj4CSharp
{
    class GeocentricInfo
    {
        /// <summary>
        /// Internal math functions andType definitions.
        /// </summary>

        private static double genau = 1.0e-12;
        private static double genau2 = (genau * genau);
        private static int maxiter = 30;

        private static double PI = 3.141592653589793;
        private static double PI_OVER_2 = Math.PI / 2.0e0;

        /* ellipsoid parameters, default to WGS 84  */
        private double Geocent_a;            /* Semi-major axis of ellipsoid in meters  */
        private double Geocent_b;            /* Semi-minor axis of ellipsoid           */
        private double Geocent_a2;           /* Square of semi-major axis */
        private double Geocent_b2;           /* Square of semi-minor axis */
        private double Geocent_e2;           /* Eccentricity squared  */
        private double Geocent_ep2;          /* 2nd eccentricity squared */

        public GeocentricInfo(double a, double b)
        {
            if (a <= 0.0)
                throw new Exception("GEOCENT_A_ERROR");

            if (b <= 0.0)
                throw new Exception("GEOCENT_B_ERROR");

            if (a < b)
                throw new Exception("GEOCENT_A_LESS_B_ERROR");

            Geocent_a = a;
            Geocent_b = b;

            Geocent_a2 = a * a;
            Geocent_b2 = b * b;
            Geocent_e2 = (Geocent_a2 - Geocent_b2) / Geocent_a2;
            Geocent_ep2 = (Geocent_a2 - Geocent_b2) / Geocent_b2;
        }

        /* Ancillary routines for GEOCENT */
        public void Convert_Geocentric_To_Geodetic(double X, double Y, double Z,
                                                out double Latitude, out double Longitude, out double Height)
        {
            double P;         //* distance from Z axis */
            double RR;        //* distance from center of earth */
            double Sin_Geoc;  //* sine of geocentric latitude */
            double Cos_Geoc;  //* cosine of geocentric latitude */
            double RX;        //* scaling term */
            double RK;        //* correction term */
            double Rn;        //* Earth radius at location */
            double Cos_p0;    //* cosine of previous latitude estimate */
            double Sin_p0;    //* sine of previous latitude estimate */
            double Cos_p1;    //* cosine of new latitude estimate */
            double Sin_p1;    //* sine of new latitude estimate */
            double Sin_dp;    //* sine of change between estimates */
            int iter;         //* iteration counter */

            P = Math.Sqrt(X * X + Y * Y);
            RR = Math.Sqrt(X * X + Y * Y + Z * Z);
            if (P / Geocent_a < genau)
            {  /* on or near the polar axis */
                Longitude = 0.0;
                if (RR / Geocent_a < genau)
                {  /* center of earth */
                    Latitude = PI_OVER_2;
                    Height = -Geocent_b;
                    return;
                }
            }
            else
            {
                Longitude = Math.Atan2(Y, X);
            }
            Sin_Geoc = Z / RR;
            Cos_Geoc = P / RR;
            RX = 1.0 / Math.Sqrt(1.0 - Geocent_e2 * (2.0 - Geocent_e2) * Cos_Geoc * Cos_Geoc);
            Cos_p0 = Cos_Geoc * (1.0 - Geocent_e2) * RX;
            Sin_p0 = Sin_Geoc * RX;
            iter = 0;
            do
            {
                iter++;
                Rn = Geocent_a / Math.Sqrt(1.0 - Geocent_e2 * Sin_p0 * Sin_p0);
                Height = P * Cos_p0 + Z * Sin_p0 - Rn * (1.0 - Geocent_e2 * Sin_p0 * Sin_p0);
                RK = Geocent_e2 * Rn / (Rn + Height);
                RX = 1.0 / Math.Sqrt(1.0 - RK * (2.0 - RK) * Cos_Geoc * Cos_Geoc);
                Cos_p1 = Cos_Geoc * (1.0 - RK) * RX;
                Sin_p1 = Sin_Geoc * RX;
                Sin_dp = Sin_p1 * Cos_p0 - Cos_p1 * Sin_p0;
                Cos_p0 = Cos_p1;
                Sin_p0 = Sin_p1;
            }
            while (Sin_dp * Sin_dp > genau2 && iter < maxiter);
            Latitude = Math.Atan(Sin_p1 / Math.Abs(Cos_p1));
        }

        public void Convert_Geodetic_To_Geocentric(double Latitude, double Longitude, double Height,
                                                out double X, out double Y, out double Z)
        {
            double Rn;            /*  Earth radius at location  */
            double Sin_Lat;       /*  Math.Sin(Latitude)  */
            double Sin2_Lat;      /*  Square of Math.Sin(Latitude)  */
            double Cos_Lat;       /*  Math.Cos(Latitude)  */

            /*
            ** Don't blow up if Latitude is just a little out of the value
            ** range as it may just be a rounding issue.  Also removed longitude
            ** test, it should be wrapped by Math.cos() and Math.sin().
            */
            if (Latitude < -PI_OVER_2 && Latitude > -1.001 * PI_OVER_2)
                Latitude = -PI_OVER_2;
            else if (Latitude > PI_OVER_2 && Latitude < 1.001 * PI_OVER_2)
                Latitude = PI_OVER_2;
            else if ((Latitude < -PI_OVER_2) || (Latitude > PI_OVER_2))
            {
                /* Latitude out of range */
                throw new Exception("GEOCENT_LAT_ERROR");
            }

            if (Longitude > PI)
                Longitude -= 2 * PI;
            Sin_Lat = Math.Sin(Latitude);
            Cos_Lat = Math.Cos(Latitude);
            Sin2_Lat = Sin_Lat * Sin_Lat;
            Rn = Geocent_a / (Math.Sqrt(1.0e0 - Geocent_e2 * Sin2_Lat));
            X = (Rn + Height) * Cos_Lat * Math.Cos(Longitude);
            Y = (Rn + Height) * Cos_Lat * Math.Sin(Longitude);
            Z = ((Rn * (1 - Geocent_e2)) + Height) * Sin_Lat;
        }
    }
}
