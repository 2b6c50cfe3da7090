/*
 * Generates and checks the share keys that link an uploaded position to its viewers, and converts
 * between the table's text records and map waypoints. CreateRandomKey draws three random hex
 * groups and keeps drawing until IsProperKey accepts the result. IsProperKeyList applies the same
 * test to each entry of a comma list. LocationToString and StringToLocation pack a coordinate into
 * six comma-separated fields and read it back. RecordToWp stores the record id and the key in the
 * waypoint's Source as "id,key", so GetId and GetKey can recover them when the waypoint is
 * refreshed.
 */
using Newtonsoft.Json;
using LanraVia.Live.Azure.Internal;
using System;
using Internal = LanraVia.Live.Azure.Internal;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Helper;
using LanraVia.Localization;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;

namespace LanraVia.Live.Azure
{
    public class HelperAzure //additional for Live.Azure/Cloud
    {
        /// <summary>
        /// Gives up after 1000 draws, and if no draw passed IsProperKey by then the last draw is
        /// returned unchanged, so every call returns some key.
        /// </summary>
        public static string CreateRandomKey()
        {
            using (RandomNumberGenerator r = RandomNumberGenerator.Create())
            {
                string shared_key = "";
                int count = 0;
                // The empty starting string fails IsProperKey, so the loop body always runs at
                // least once.
                while (!IsProperKey(shared_key) && count < 1000)
                {
                    count++;
                    // Each part is 1 to 64999 written as hex with at least two digits, so a part
                    // has 2 to 4 characters (64999 gives fde7, 10 gives 0a). The two dashes count
                    // toward the five non-digits IsProperKey requires.
                    shared_key = NextKeyPart(r).ToString("x2");
                    shared_key += "-" + NextKeyPart(r).ToString("x2");
                    shared_key += "-" + NextKeyPart(r).ToString("x2");
                }
                return shared_key;
            }
        }

        /// <summary>
        /// Takes a random 32-bit value modulo 64999 and adds one, so the result runs from 1 to
        /// 64999 and is never zero.
        /// </summary>
        static int NextKeyPart(RandomNumberGenerator r)
        {
            byte[] bytes = new byte[4];
            r.GetBytes(bytes);
            return 1 + (int)(BitConverter.ToUInt32(bytes, 0) % 64999);
        }

        /// <summary>
        /// Needs at least ten characters, compared in lower case, with at least five digits and at
        /// least five letters or dashes. A run where each character differs from the one before by
        /// exactly one, in either direction, is rejected once three such steps follow a first one.
        /// In "abcde" the checks at c, d and e raise the counter to 3, and a zigzag such as "ababa"
        /// is rejected the same way.
        /// </summary>
        public static bool IsProperKey(string key)
        {   //only a-z,-,0-9
            if (string.IsNullOrWhiteSpace(key) || key.Length < 10)
                return false;

            string digits = "01234567890";
            string alphachars = "abcdefghijklmnopqrstuvwxyz-";
            int countdigits = 0;
            int countalpha = 0;
            int countconsec = 0;
            // Sentinel before the first character; its distance to any accepted character is never
            // 1, so the first character cannot start a run.
            char lastchar = '<';
            int lastdiff = 0;
            string lkey = key.ToLower();
            for (int i = 0; i < lkey.Length; i++)
            {
                char c = lkey[i];
                if (digits.IndexOf(c) >= 0)
                    countdigits++;
                else if (alphachars.IndexOf(c) >= 0)
                    countalpha++;
                else
                    return false;
                int diff = Math.Abs(c - lastchar);
                if (diff == 1 && lastdiff == 1)
                {
                    countconsec++;
                    if (countconsec == 3)
                        return false;
                }
                else
                    countconsec = 0;

                lastchar = c;
                lastdiff = diff;
            }
            return (countdigits >= 5 && countalpha >= 5);
        }

        /// <summary>
        /// Every trimmed entry of the comma-separated list must be a proper key, and one bad entry
        /// rejects the whole list.
        /// </summary>
        public static bool IsProperKeyList(string keylist)
        {
            if (string.IsNullOrWhiteSpace(keylist) || keylist.Length < 8)
                return false;
            foreach (string k in keylist.Split(','))
                if (!IsProperKey(k.Trim()))
                    return false;
            return true;
        }

        /// <summary>
        /// Reads the key half of a Source built as "id,key" by RecordToWp; input that does not
        /// split into exactly two parts yields an empty string.
        /// </summary>
        public static string GetKey(string source)
        {
            string[] splits = source.Split(',');
            if (splits.Length == 2)
                return splits[1];
            return string.Empty;
        }
        /// <summary>
        /// Reads the id half of the same "id,key" form, with the same empty result for any other
        /// shape.
        /// </summary>
        public static string GetId(string source)
        {
            string[] splits = source.Split(',');
            if (splits.Length == 2)
                return splits[0];
            return string.Empty;
        }

        /// <summary>
        /// Writes latitude and longitude with seven decimals, altitude, speed and course with one,
        /// then the time, in the order StringToLocation reads them back.
        /// </summary>
        internal static string LocationToString(Coordinate loc)
        {
            return Units.FormatDouble7US(loc.Latitude) + ", " + Units.FormatDouble7US(loc.Longitude) + ", " +
                   Units.FormatDouble1US(loc.Altitude) + ", " + Units.FormatDouble1US(loc.Speed) + ", " + Units.FormatDouble1US(loc.Course) + ", " + loc.Datetime.ToString();
        }
        /// <summary>
        /// Reads the fields by position. With fewer than six parts the coordinate keeps its
        /// defaults, and a time that does not parse leaves Datetime unset.
        /// </summary>
        public static Coordinate StringToLocation(string loc)
        {
            Coordinate cloc = new Coordinate();
            string[] speeds = loc.Split(',');
            if (speeds != null && speeds.Length >= 6)
            {
                cloc.Latitude = Units.StringToDouble(speeds[0]);
                cloc.Longitude = Units.StringToDouble(speeds[1]);
                cloc.Altitude = Units.StringToDouble(speeds[2]);
                cloc.Speed = Units.StringToDouble(speeds[3]);
                cloc.Course = Units.StringToDouble(speeds[4]);
                DateTime ldt;
                if (DateTime.TryParse(speeds[5], out ldt))
                    cloc.Datetime = ldt;
            }
            return cloc;
        }
        /// <summary>
        /// Builds a waypoint for a fetched record and keeps its id and share key in Source, so
        /// UpdateLocation can fetch just this record again later.
        /// </summary>
        public static Waypoint RecordToWp(LocationRecordFull loc, string key, int idcat)
        {
            Waypoint w = new Waypoint
            {
                IdCat = idcat,
                Flags = Db.EnumsConsts.MarkFlags.Editable | Db.EnumsConsts.MarkFlags.Readonly,
                Symbol = "g16a_arrow2",
                Source = loc.Id + "," + key,
                Color1 = HelperX.Argb2Color(255, 255, 0, 0),
                Name = loc.Name,
                Info = loc.Message,
                Coordinate = StringToLocation(loc.Location),
                Datetime = loc.__updatedAt.AddSeconds(1.0) // if not, it will show as updated instantly
            };
            return w;
        }

        /// <summary>
        /// Refreshes a waypoint in place from a newer record. It uses the same one-second offset as
        /// RecordToWp, so the next update filter skips this record until it changes again.
        /// </summary>
        public static void UpdateWpFromRecord(Waypoint existing_wp, LocationRecordFull new_location)
        {
            existing_wp.Coordinate = StringToLocation(new_location.Location);
            existing_wp.Name = new_location.Name;
            existing_wp.Info = new_location.Message;
            existing_wp.Datetime = new_location.__updatedAt.AddSeconds(1.0); 
        }

    }
}
