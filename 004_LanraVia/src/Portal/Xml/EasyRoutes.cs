using System.Collections.Generic;
using System.Net.Http;
using LanraVia.Db;
using LanraVia.Packages;
using System.Xml.Serialization;

namespace LanraVia.Portal.Xml
{
    // https://www.gpsies.com/apiDoc.do

    #region GPSIES
    /// <summary>
    /// The GPSies answer itself is read through the schema classes gpsies/track in
    /// Xml/GPSies.cs; easyroutes answers in the same layout, its items in &lt;track&gt;.
    /// </summary>
    public class easyroutes
    {
        public meta meta;
        [XmlArrayItem("track")]
        public List<easyroutesTrack> tracks;
    }

    /// <example>
    /// requestUrl "https://www.gpsies.com/api.do?key=YOUR_API_KEY&lat=47.267222&lon=11.392778".
    /// downloadBaseUrl   "https://www.gpsies.com/".
    /// lat   47.267222.
    /// lon   11.392778.
    /// perimeter 20.
    /// trackType "both".
    /// startResultPage   1.
    /// noOfResultsPerPage    250.
    /// resultSize    273.
    /// northWestLat  47.337454.
    /// northWestLon  11.293122.
    /// southEastLat  47.197078.
    /// southEastLon  11.490435.
    /// </example>
    public class meta
    {
        // same as requested
        public string requestUrl;
        // file server location
        public string downloadBaseUrl;
        // coordinates of searched area center
        public double lat;
        public double lon;
        // length of a side of the search square
        public double perimeter;
        // file type requested
        public string trackType;
        // current result page
        public int resultPage;
        public int limit;
        public int resultSize;
        public double northWestLat;
        public double northWestLon;
        public double southEastLat;
        public double southEastLon;
    }

    /// <example>
    /// title "Ehrwald Mösern Alpspitzen Panorama 14,4 km".
    /// fileId    "91008322".
    /// downloadLink  "https://www.gpsies.com/download?gpxFileId=tvoolmevmufiuyramaut-5008322-rknn".
    /// description   "Selbst erstellte Tour. Bewegung an frischer Luft tut gut!!".
    /// approxLength  "14,4 km".
    /// countTrackpoints  479.
    /// altitudeMinHeightM    965.
    /// altitudeMaxHeightM    1980.
    /// altitudeDifferenceM   1025.
    /// externalLink  "https://www.gpsies.com/map.do?fileId=tvoolmevmufiuyramaut-5008322.
    /// startPointLat 47.2715722.
    /// startPointLon 10.9965889.
    /// endPointLat   47.2715872.
    /// endPointLon   10.9965606.
    /// startPointCountry "DE".
    /// endPointCountry   "DE".
    /// trackLengthM  14403.
    /// totalAscentM  1221.
    /// totalDescentM 1254.
    /// duration  "5:11:36".
    /// tourStatus    "gpsies".
    /// tourMessage   "".
    /// image "Ehrwald_-_Mösern_-_Alpspitze_-_Panorama.jpg".
    /// </example>
    public class easyroutesTrack
    {
        public string title;
        public string fileId;
        public string downloadLink;
        public string description;
        public string approxLength;
        public int countTrackpoints;
        public int altitudeMinHeightM;
        public int altitudeMaxHeightM;
        public int altitudeDifferenceM;
        public string externalLink;
        public double startPointLat;
        public double startPointLon;
        public double endPointLat;
        public double endPointLon;
        public string startPointCountry;
        public string endPointCountry;
        public double trackLengthM;
        public int totalAscentM;
        public int totalDescentM;
        public string duration;
        public string tourStatus;
        public string tourMessage;
        public string image;
    }
    #endregion
}
