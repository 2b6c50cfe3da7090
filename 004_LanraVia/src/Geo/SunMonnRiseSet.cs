/*
 * Computes rise and set times for the moon, the sun and nautical-twilight dawn at a place and
 * date, plus the moon's age and a phase text, and formats them as localized text. Both public
 * methods call calc_rise_set, which samples the sine of the object's altitude over the local day
 * and fits parabolas with quad to find horizon crossings. It returns the times through ref
 * parameters. sinalt gets positions from moon or sun and sidereal time from lmst, starting from
 * the day number that mjd gives. Labels come from resource strings split on '|', so their order
 * must match the indexes used here.
 */
using System;
using LanraVia.Localization;

namespace LanraVia.Geo
{
    public class SunMonnRiseSet
    {
        /// <summary>
        /// Output of CalcAstro: times, moon age in days, multi-line display text and an image path.
        /// </summary>
        public class RiseSetResult
        {
            public DateTime Rise { get; set; }
            public DateTime Set { get; set; }
            public double Age { get; set; }
            public string Full { get; set; }
            public string ImageUrl { get; set; }
        }

        /// <summary>
        /// The values are passed as int to calc_rise_set. They index secs and, less one, the
        /// AstroSunMoon labels, so they must stay 1 to 3.
        /// </summary>
        public enum SolarObject
        {
            Moon = 1,
            Sun = 2,
            Dawn = 3 //Nautical twilight - between middle night and morning
        }

        public static RiseSetResult CalcAstro(SolarObject whichObject, double wlat, double wlon, DateTime whichDate,
            double whichTimeZone)
        {
            var ret = new RiseSetResult();
            DateTime retTimeRise = new DateTime();
            DateTime retTimeSet = new DateTime();
            double retAge = 0;
            string retExtraInfo = "";

            // Fills the times, moon age and phase text; the returned summary string is not used
            // here.
            calc_rise_set((int) whichObject, wlat, wlon, whichDate, whichTimeZone, ref retTimeRise, ref retTimeSet,
                ref retAge, ref retExtraInfo);

            var sunAndMoon = AppResources.AstroSunMoon.Split('|');
            var times = AppResources.AstroTimes.Split('|');

            if (whichObject == SolarObject.Moon)
            {
                // Moon text: a rise line, a set line, then the age with one decimal, its label and
                // the phase text, e.g. age 12.34 prints as "12.3d".
                ret.Full = String.Format("{0} {1}\n", retTimeRise.ToString("HH:mm"), times[0]) +
                           String.Format("{0} {1}\n", retTimeSet.ToString("HH:mm"), times[1]) +
                           String.Format("{0}d {1}, {2}", retAge.ToString("0.0"), times[4], retExtraInfo);

                ret.Age = retAge;
                // The age is rounded half to even to pick a moon image, e.g. 14.5 gives
                // astro/m14.png and 15.5 gives astro/m16.png.
                ret.ImageUrl = "astro/m" + Math.Round(retAge, 0, MidpointRounding.ToEven).ToString() + ".png";
            }
            else if (whichObject == SolarObject.Sun)
            {
                // The third line is the day length, set minus rise in seconds, formatted by
                // Units.ToStringDuration.
                ret.Full = String.Format("{0} {1}\n", retTimeRise.ToString("HH:mm"), times[0]) +
                           String.Format("{0} {1}\n", retTimeSet.ToString("HH:mm"), times[1]) +
                           String.Format("{0} {1}", Units.ToStringDuration((retTimeSet - retTimeRise).TotalSeconds), times[5]);
                ret.ImageUrl = "astro/sunset.png";
            }
            else if (whichObject == SolarObject.Dawn)
            {
                // Dawn uses the third AstroSunMoon label, with times labels 2 and 3 for its start
                // and end.
                ret.Full = String.Format("{0} (naut)\n", sunAndMoon[2]) +
                           String.Format("{0} {1}\n", retTimeRise.ToString("HH:mm"), times[2]) +
                           String.Format("{0} {1}", retTimeSet.ToString("HH:mm"), times[3]);
                ret.ImageUrl = "astro/dawn.png";
            }

            return ret;
        }

        public static string CalcSunMoon(double wlat, double wlon, DateTime whichDate, double whichTimeZone)
        {
            DateTime r1 = new DateTime();
            DateTime r2 = new DateTime();
            double ry = 0;
            string rs = "";
            // The header shows weekday, short date and UTC offset with one decimal, e.g. zone 2
            // gives "UTC+2.0" and -5 gives "UTC-5.0". Lines follow for dawn, sun and moon; each
            // call overwrites the shared ref variables, and only the returned strings are used.
            return (whichDate.ToString("ddd ") + whichDate.ToString("d") + ", UTC" + (whichTimeZone > 0 ? "+" : "") + whichTimeZone.ToString("0.0") + "\n") +
                   calc_rise_set(3, wlat, wlon, whichDate, whichTimeZone, ref r1, ref r2, ref ry, ref rs) + '\n' + 
                   calc_rise_set(2, wlat, wlon, whichDate, whichTimeZone, ref r1, ref r2, ref ry, ref rs) + '\n' + 
                   calc_rise_set(1, wlat, wlon, whichDate, whichTimeZone, ref r1, ref r2, ref ry, ref rs) + '\n';
        }


        //moon = 1
        //sun = 2
        //dawn = 3
        //glong East of Greenwich
        //zone East of UTC
        //retExtraInfo used only for Moon
        private static string calc_rise_set(int iobj, double glat, double glong, DateTime whichDate, double zone,
            ref DateTime retTimeRise, ref DateTime retTimeSet, ref Double retMoonAge, ref string retExtraInfo)
        {
            // Returns "label:" followed by the rise and set times or an always-up or always-down
            // note, plus a phase line for the moon.
            string r = null;
            double[] secs = new double[4];
            double alt = 0, rise = 0, set = 0, ym = 0, y0 = 0, yp = 0, mjd0 = 0;
            double f = 0, g = 0, xe = 0, ye = 0, z1 = 0, z2 = 0, hour = 0;
            double riseFound = 0, setFound = 0;
            int month = 0, day = 0, year = 0, nz = 0, flag = 0;
            string[] sunAndMoon = AppResources.AstroSunMoon.Split('|');

            year = whichDate.Year;
            month = whichDate.Month;
            day = whichDate.Day;

            // lmst subtracts glong/15 hours, so after this negation an east longitude of 15
            // degrees adds one hour of sidereal time.
            glong = -glong; //Because glong is negative east long, glong is positive east lon
            // Zone in days; subtracting it from the local-midnight day number gives that midnight
            // in UT, e.g. zone 3 moves mjd0 back by 0.125 days.
            zone = zone / 24d;

            mjd0 = mjd(year, month, day, 0.0) - zone;
            f = sn(glat);
            g = cn(glat);
            // Altitude thresholds indexed by object code, in degrees since sn takes degrees: 8
            // arcminutes for the moon, minus 50 arcminutes for the sun and minus 12 degrees for
            // dawn; secs[0] is not used.
            secs[1] = sn(8f / 60f);
            secs[2] = sn(-50f / 60f);
            secs[3] = sn(-12d); //Twilight

            rise = 0.0;
            set = 0.0;
            riseFound = 0.0;
            setFound = 0.0;
            ym = 0.0;
            y0 = 0.0;
            yp = 0.0;
            flag = 0;
            hour = 1;

            // The altitude at local midnight against the threshold chooses the always-up or
            // always-down text when no crossing is found.
            alt = sinalt(iobj, mjd0, hour - 1, glong, g, f) - secs[iobj];

            if (alt > 0)
            {
                flag = 1; //Always up
            }
            else
            {
                flag = 0; //Always down
            }

            // hour steps through 1, 3, ..., 23, and each pass fits a parabola through hour-1, hour
            // and hour+1, so together the passes cover 0 to 24. The loop ends after hour 23 or
            // once both rise and set are found.
            do
            {
                ym = sinalt(iobj, mjd0, hour - 1, glong, g, f) - secs[iobj];
                y0 = sinalt(iobj, mjd0, hour, glong, g, f) - secs[iobj];
                yp = sinalt(iobj, mjd0, hour + 1, glong, g, f) - secs[iobj];
                xe = 0;
                ye = 0;
                z1 = 0;
                z2 = 0;
                nz = 0;


                // nz returns how many crossings lie within one hour of the window centre, with z1
                // and z2 as hour offsets.
                quad(ref ym, ref y0, ref yp, ref xe, ref ye, ref z1, ref z2, ref nz);

                switch (nz)
                {
                    case 1:
                        // One crossing with a negative start value means the curve climbs through
                        // the threshold, so it is a rise; otherwise it is a set.
                        if (ym < 0)
                        {
                            rise = hour + z1;
                            riseFound = 1;
                        }
                        else
                        {
                            set = hour + z1;
                            setFound = 1;
                        }

                        break;

                    case 2:
                        // Two crossings: a negative vertex ye means the curve dips between them,
                        // so the earlier root z1 is the set and the later root z2 is the rise.
                        if (ye < 0)
                        {
                            rise = hour + z2;
                            set = hour + z1;
                        }
                        else
                        {
                            rise = hour + z1;
                            set = hour + z2;
                        }

                        riseFound = 1.0;
                        setFound = 1.0;
                        break;

                    case 0:
                        break;
                }

                ym = yp;
                hour = hour + 2.0;
            } while (!(hour == 25 || riseFound * setFound == 1));

            r = sunAndMoon[iobj - 1] + ":";

            if (riseFound == 1 || setFound == 1)
            {
                if (riseFound == 1)
                {
                    // Only the clock part is used; e.g. rise 6.5 adds 6.5 hours to the base time,
                    // giving 06:29:59 the next day, printed "06:29".
                    retTimeRise = new DateTime(1899, 12, 30, 23, 59, 59).AddDays(rise / 24d);

                    r = r + "  " + retTimeRise.ToString("HH:mm");
                }
                else
                {
                    retTimeRise = new DateTime();
                    r = r + "  ---";
                }

                if (setFound == 1)
                {
                    retTimeSet = new DateTime(1899, 12, 30, 23, 59, 59).AddDays(set / 24d);

                    r = r + "  " + retTimeSet.ToString("HH:mm");
                }
                else
                {
                    r = r + "  ---";
                }
            }
            else
            {
                // With no crossing the midnight test decides the text; sun and moon share wording,
                // and dawn says bright or dark.
                if (flag == 1)
                {
                    switch (iobj)
                    {
                        case 1:
                            r = r + "  always above horizon";
                            break;

                        case 2:
                            r = r + "  always above horizon";
                            break;

                        case 3:
                            r = r + "  always bright";
                            break;
                    }
                }
                else
                {
                    switch (iobj)
                    {
                        case 1:
                            r = r + "  always below horizon";
                            break;

                        case 2:
                            r = r + "  always below horizon";
                            break;

                        case 3:
                            r = r + "  always dark";
                            break;
                    }
                }
            }

            if (iobj == 1) //Calculate retMoonAge here
            {
                // The age comes from the date alone, not the place, and runs from 0 to just under
                // 29.53 days.
                retMoonAge = moon_age(year, month, day);
                double age;

                string ai = null;
                string[] mmp = AppResources.TextMoonPhases.Split('|');

                // The age is rounded to the nearest whole day to pick the phase text. Within each
                // quarter the text shows the days left to the next phase point at 7, 14, 22 or 29,
                // e.g. age 10.4 rounds to 10 and shows "3.6" with mmp[3] and mmp[5].
                switch (Convert.ToInt32(retMoonAge))
                {
                    case 0:
                    case 29:
                    case 30:
                        ai = mmp[2];
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        age = 7d - retMoonAge;
                        ai = age.ToString("0.0") + mmp[3] + mmp[4] + " " + mmp[1];
                        break;
                    case 7:
                        ai = mmp[4] + mmp[1];
                        break;
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                        age = 14d - retMoonAge;
                        ai = age.ToString("0.0") + mmp[3] + mmp[5];
                        break;
                    case 14:
                        ai = mmp[5];
                        break;
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                        age = 22d - retMoonAge;
                        ai = age.ToString("0.0") + mmp[3] + mmp[4] + " " + mmp[0];
                        break;
                    case 22:
                        ai = mmp[4] + mmp[0];
                        break;
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                        age = 29d - retMoonAge;
                        ai = age.ToString("0.0") + mmp[3] + mmp[2];
                        break;
                }

                // The phase text goes to the caller and also becomes the second line of the
                // summary.
                retExtraInfo = ai;
                r = r + "\n" + ai;
            }
            else
            {
                // Other objects report age zero and leave retExtraInfo as it was passed in.
                retMoonAge = 0.0;
            }

            return r;
        }

        //---------------------------------------------
        //Local Mean Sidereal Time
        //---------------------------------------------
        private static double lmst(double mjd, double glong)
        {
            double ut = 0, d = 0, gmst = 0;
            // ut is the whole day number and d the hours into it; t counts 36525-day centuries
            // from day number 51544.5.
            ut = ipart(mjd);
            d = (mjd - ut) * 24;
            double t = (ut - 51544.5) / 36525;
            gmst = 6.697374558 + 1.0027379093 * d;
            gmst = gmst + (8640184.812866 + (0.093104 - 0.0000062 * t) * t) * t / 3600;
            // Converts the longitude to hours at 15 degrees per hour, then wraps the result to 0
            // to 24 hours.
            return 24d * fpart((gmst - glong / 15) / 24);
        }

        //-----------------------------------------
        //Modified Julian Day
        //-----------------------------------------
        private static double mjd(int y, int m, int d, double h)
        {
            double A = 0;
            // n packs the date as yyyymmdd, e.g. 2000-01-01 gives 20000101. It is taken before y
            // and m are adjusted and is compared against the calendar switch.
            double n = 10000 * y + 100 * m + d;

            if (y < 0)
            {
                y = y + 1;
            }

            // January and February count as months 13 and 14 of the previous year.
            if (m <= 2)
            {
                m = m + 12;
                y = y - 1;
            }

            if (n <= 15821004.1) //Pope Gregorie's year
            {
                A = -2 + (y + 4716) / 4 - 1179;
            }
            else
            {
                A = y / 400 - y / 100 + y / 4;
            }

            // Example for 2000-01-01: m becomes 13 and y 1999; integer division makes A
            // 4-19+499=484, and 729635-679004+484+428+1 gives 51544.
            return (365 * y - 679004 + A + ipart(30.6001 * (m + 1)) + d + (h / 24d));
        }

        //------------------------------------------
        //Position of the moon
        //------------------------------------------
        private static void moon(double t, ref double ra, ref double dec)
        {
            double rad = 0, arc = 0, e0 = 0, e1 = 0, e2 = 0, e = 0;
            double W0 = 0, W1 = 0, a = 0, L1 = 0, D = 0, C = 0;
            double V = 0, W = 0, X = 0, Y = 0, Z = 0;

            // rad is a full turn in radians, and arc equals arcseconds per radian, so dividing by
            // it turns arcsecond terms into radians.
            rad = 6.283185307;
            arc = (206264.8062);

            e = 0.91748;
            V = 0.39778;
            e0 = fpart(0.606433 + 1336.855225 * t);
            e1 = (rad * fpart(0.374897 + 1325.55241 * t));
            e2 = (rad * fpart(0.993133 + 99.997361 * t));
            D = (rad * fpart(0.827361 + 1236.853086 * t));
            L1 = (rad * fpart(0.259086 + 1342.227825 * t));

            // W0 is a periodic sum in arcseconds: it is added to L1 through arc, and to e0 as a
            // fraction of the 1296000 arcseconds in a turn to give a.
            W0 = 22640 * Math.Sin(e1) - 4586 * Math.Sin(e1 - 2.0 * D) + 2370 * Math.Sin(2.0 * D) + 769 * Math.Sin(2.0 * e1) -
                 668 * Math.Sin(e2) - 412 * Math.Sin(2 * L1) - 212 * Math.Sin(2.0 * e1 - 2.0 * D) -
                 206 * Math.Sin(e1 + e2 - 2.0 * D) + 192 * Math.Sin(e1 + 2.0 * D) - 165 * Math.Sin(e2 - 2.0 * D) -
                 125 * Math.Sin(D) - 110 * Math.Sin(e1 + e2) + 148 * Math.Sin(e1 - e2) -
                 55 * Math.Sin(2 * L1 - 2.0 * D);

            W = L1 + (W0 + 412 * Math.Sin(2 * L1) + 541 * Math.Sin(e2)) / arc;
            C = L1 - 2.0 * D;
            W1 = -526 * Math.Sin(C) + 44 * Math.Sin(e1 + C) - 31 * Math.Sin(C - e1) - 23 * Math.Sin(e2 + C) +
                 11 * Math.Sin(C - e2) - 25 * Math.Sin(L1 - 2.0 * e1) + 21 * Math.Sin(L1 - e1);
            a = rad * fpart(e0 + W0 / 1296000);

            X = (18520 * Math.Sin(W) + W1) / arc;
            double c = Math.Cos(X);
            Y = c * Math.Cos(a);
            Z = c * Math.Sin(a);
            X = Math.Sin(X);

            // Rotates the components with the fixed factors e and V. dec is an arcsine written
            // with atan, turned into degrees by 360/rad. ra uses the half-angle form
            // atan(xx/(Y+zz)), where 48/rad turns twice that angle into hours.
            double xx = e * Z - V * X;
            double yy = V * Z + e * X;
            double zz = Math.Sqrt(1.0 - yy * yy);
            double lat = 360 / rad * Math.Atan(yy / zz);
            dec = lat;
            double lon = 48 / rad * Math.Atan(xx / (Y + zz));
            ra = lon;

            // Keeps ra within 0 to 24 hours.
            if (ra < 0)
            {
                ra = ra + 24.0;
            }
        }

        //-----------------------------------
        //Parabolic interpolation
        //-----------------------------------
        private static void quad(ref double ym, ref double y0, ref double yp, ref double xe, ref double ye, ref double z1,
            ref double z2, ref int nz)
        {
            double a = 0, b = 0, c = 0, dis = 0, e = 0;

            nz = 0;

            c = y0;

            // Fits y = b*x^2 + a*x + c through x = -1, 0 and 1; xe and ye are the vertex position
            // and value.
            b = (0.5 * (yp + ym) - y0);
            a = 0.5 * (yp - ym);
            xe = -(a / (2 * b));
            ye = (b * xe + a) * xe + c;

            dis = (a * a - 4.0 * b * c);


            // Only real roots count, and nz counts those within the window. E.g. ym -0.5, y0 0 and
            // yp 0.7 give b 0.1, a 0.6, xe -3 and e 3, so the roots are -6 and 0 and nz is 1.
            if (dis > 0)
            {
                e = (0.5 * Math.Sqrt(dis) / Math.Abs(b));
                z1 = xe - e;
                z2 = xe + e;
                if (Math.Abs(z1) <= 1.0)
                {
                    nz = nz + 1;
                }

                if (Math.Abs(z2) <= 1.0)
                {
                    nz = nz + 1;
                }

                // If only the upper root is in range, z1 takes its value, so a single crossing is
                // always read from z1; in the example above z1 becomes 0.
                if (z1 < -1)
                {
                    z1 = z2;
                }
            }
        }

        //---------------------------------
        //sine of the altitude
        //---------------------------------
        private static double sinalt(int iobj, double mjd0, double hour, double glong, double cphi, double sphi)
        {
            double ra = 0, dec, t2 = 0, t3 = 0;
            ra = 0.0;
            dec = 0.0;

            // ut is mjd0 plus the hour as a fraction of a day; t2 is the century count that moon
            // and sun expect.
            double ut = mjd0 + hour / 24;
            t2 = (ut - 51544.5) / 36525;

            // Dawn and sun both use the sun's position; only the threshold in secs differs.
            if (iobj == 1)
            {
                moon(t2, ref ra, ref dec);
            }
            else
            {
                sun(ref t2, ref ra, ref dec);
            }

            double lmstTmp = lmst(ut, glong);
            // Hour angle in degrees at 15 degrees per hour; the result is
            // sin(lat)sin(dec)+cos(lat)cos(dec)cos(hour angle).
            t3 = 15 * (lmstTmp - ra);
            return (sphi * sn(dec) + cphi * cn(dec) * cn(t3));
        }

        //---------------------------------------------------------------
        //position of the sun
        //Reference: Almanac for computers each subroutine has 
        //different reference
        //---------------------------------------------------------------
        private static void sun(ref double t, ref double ra, ref double dec)
        {
            double rad, e, el, ec, ws, C, Y, X, c, xx, yy, zz;
            rad = 6.283185307;
            e = 0.91748;
            // ws and the arcsecond correction C give el, an angle wrapped to one turn in radians.
            // It is converted with the same fixed factors and half-angle form as in moon, giving
            // ra in hours and dec in degrees.
            ws = (rad * fpart(0.993133 + 99.997361 * t));
            C = 6893 * Math.Sin(ws) + 72 * Math.Sin(2 * ws);
            el = (rad * fpart(0.7859453 + ws / rad + (6191.2 * t + C) / 1296000));
            Y = Math.Sin(el);
            c = Math.Cos(el);
            X = e * Y;
            ec = 0.39778 * Y;
            zz = Math.Sqrt(1 - ec * ec);
            dec = 360 / rad * Math.Atan(ec / zz);
            xx = X;
            yy = c + zz;
            ra = 48 / rad * Math.Atan(xx / yy);
            if (ra < 0.0)
            {
                ra = ra + 24.0;
            }
        }

        public static double moon_age(int y, int m, int d)
        {
            double Age;
            double t1, day, month, yr, s0;
            double d1, id1, id2, jd;

            // Shifts the calendar so months count from March as 0, e.g. January 2024 uses year
            // 2023 and month 10.
            yr = y - Math.Floor(((12.0 - m)) / 10.0);
            month = m + 9.0;
            if (month >= 12.0)
            {
                month = month - 12.0;
            }

            t1 = Math.Floor(((365.25 * (yr + 4712.0))));
            Age = Math.Floor((30.6 * month + 0.5));
            s0 = Math.Floor((Math.Floor((yr / 100.0 + 49.0)) * (3.0 / 4.0)) - 38.0);
            //-------------------------------------------
            day = t1 + Age + d + 59.0;

            // Day numbers above 2299160 get the century correction s0.
            if (day > 2299160.0)
            {
                day = day - s0;
            }

            // Divides the offset from day 2451550.1 by the lunation length; the fractional part
            // times 29.53 is the age, e.g. a fraction of 0.5 gives 14.765 days.
            jd = day - 2451550.1;
            d1 = jd / 29.530588853;
            id2 = WrapToUnit(d1);
            id1 = id2 * 29.53;
            return id1;
        }

        //-----------------------------------------
        //Cos from degree to radian
        //-----------------------------------------
        private static double cn(double x)
        {
            // 0.0174532925199433 is pi/180, so x is taken in degrees.
            return Math.Cos(x * 0.0174532925199433);
        }

        //-----------------------------------------
        //Sin from degree to radian
        //-----------------------------------------
        private static double sn(double x)
        {
            return Math.Sin(x * 0.0174532925199433);
        }

        private static double WrapToUnit(double v)
        {
            // Fractional part in the range 0 up to 1, e.g. 3.4 gives 0.4 and -0.25 gives 0.75.
            v = v - Math.Floor(v);
            if (v < 0.0)
            {
                v = v + 1.0;
            }

            return v;
        }

        private static double ipart(double x)
        {
            // Truncates toward zero, e.g. -2.7 gives -2 and 2.7 gives 2.
            return Math.Sign(x) * (Math.Floor((Math.Abs(x))));
        }

        private static double fpart(double x)
        {
            // For non-negative x this is the fractional part, e.g. 3.25 gives 0.25; lmst and moon
            // use it to wrap values to one turn or day.
            return Math.Abs(x) - Math.Abs(Math.Floor((x)));
        }
    }
}
