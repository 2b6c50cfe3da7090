/*
 * Holds the bit-flag enums shared by the data model: internal layer ids, data type masks, mark
 * flags, map flags and style flags. Values are combined with bitwise OR and tested bit by bit, so
 * each named value must keep its own bit unless it is a declared composite.
 */
using System;

namespace LanraVia.Db
{
    public class EnumsConsts
    {
        [Flags]
        public enum InternalLayer
        {
            /// <summary>
            /// Every internal layer is Internal, the sign bit, plus one distinct low bit: DebugInfo
            /// is int.MinValue + 2 and LatLonGrid is int.MinValue + 4. RouteQvmHack lacks the sign
            /// bit.
            /// </summary>
            Internal = int.MinValue,
            DebugInfo = -2147483646,
            LatLonGrid = -2147483644,
            EmptyWorld = -2147483640,
            Cursor = -2147483632,
            MyLocation = -2147483616,
            Highlight = -2147483584,
            Calpoint = -2147483520,
            OnlinePois_old = -2147483392,
            DayNightTerminator = -2147483136,
            OnlineWeatherIcons = -2147482624,
            PrintPreview = -2147481600,


            RouteQvmHack = 1,
        }

        [Flags]
        public enum eDatatypes
        {
            /// <summary>
            /// One bit per data type, so a mask can select several types at once.
            /// </summary>
            None = 0,
            Waypoint = 2,
            Route = 4,
            RouteWP = 8,
            Track = 16,
            Trackpoint = 32,
            Map = 64,
            Database = 128,
            MapTile = 256, 
            Record = 512,
            Poi = 1024,
            Table = 2048,
            Drawing = 4096,
            Categorie= 8192,
            Folder = 16384,
            Project = 32768,
            ProjectItem = 65536,
            Package = 131072,
            CloudFile = 262144,
            MobileDevice = 524288,
            GpsDevice = 1048576,
            Connection = 2097152,
            ProjParams = 4194304,
            SharedLocation = 8388608,

            Meta=16777216,
            /// <summary>
            /// All = 2 | 4 | 16 | 64 | 32768 = 32854, which covers waypoints, routes, tracks, maps
            /// and projects but not route waypoints or trackpoints.
            /// </summary>
            All = Waypoint | Route | Track | Map | Project,
            /// <summary>
            /// Files = 128 | 16384 | 262144 = 278656.
            /// </summary>
            Files = Database | Folder | CloudFile,
        }

        [Flags]
        public enum eFlags
        {
            /// <summary>
            /// Stored in a mark's Flags. WaypointEx tests SaveTracklog and SharedShowSpeed, and
            /// also the sign bit, which has no name here.
            /// </summary>
            None = 0,
            SharedLocation = 0x00000002,
            SaveTracklog = 0x00000004,
            CenterLocation = 0x00000008,

            IsDestination = 0x00000800,
            ActiveRoute = 0x00001000,
            RouteWPDontShow = 0x00040000,
            RouteDontAutoCalc = 0x00100000,
            IsAuto = 0x00200000,

            IntermediatePoint = 0x00400000, 
            StartpointRoundtrip = 0x00800000,

            AstroInfos= 0x00008000,
            OnlineDataSource = 0x00010000,
            SharedNewLocationSayName = 0x00020000,
            SharedShowSpeed = 0x00080000,

            SyncGeoExif = 0x00002000,
        }
        /// <summary>
        /// Older names of mark flags: together they give 6 (SharedLocation | SaveTracklog), the flags every live
        /// source sets on a fetched location.
        /// </summary>
        public static class MarkFlags
        {
            public const int Readonly = (int)eFlags.SharedLocation;
            public const int Editable = (int)eFlags.SaveTracklog;
        }
        [Flags]
        public enum eFlagsMap
        {
            None = 0,
            Crypted_1 = 0x00000001,//old
            NeedOnlineActivation = 0x00000002,

            MapNeedsRegularyRefresh = 0x00001000,
            MapDontUseCache = 0x00002000,
            MapDontUseServer = 0x00004000,
            CacheRasterTiles = 0x00008000,

            OnlinePois = 0x00010000,
        }
        [Flags]
        public enum eFlagsStyle
        {
            None = 0,
            UseBitmapColors = 0x00000001,
            HideName = 0x00000002,

            PlainLine = 0x0000004,
            PlainPoints = 0x0000008,
            DirectionArrows = 0x00000010,
            TrpDots = 0x00000020,

            /// <summary>
            /// Together with the bitmap, plain line and plain point bits, these three form the
            /// Segmentcolors composite 0x380D, so clearing it removes all six modes at once.
            /// </summary>
            SegmentcolorsAltitude = 0x00000800,
            SegmentcolorsSpeed = 0x00001000,
            SegmentcolorsSurface = 0x00002000,

            //composite
            Segmentcolors = SegmentcolorsAltitude | SegmentcolorsSpeed | SegmentcolorsSurface | UseBitmapColors | PlainLine | PlainPoints,
        }
    }

    /// <summary>
    /// Older names of the map flags (MapItem), on the bits of EnumsConsts.eFlagsMap; an internal
    /// map carries the sign bit like every internal layer.
    /// </summary>
    public enum SourceTypeFlags
    {
        UseServerAutomatic = (int)EnumsConsts.eFlagsMap.MapNeedsRegularyRefresh,
        DontUseCache = (int)EnumsConsts.eFlagsMap.MapDontUseCache,
        DontUseServer = (int)EnumsConsts.eFlagsMap.MapDontUseServer,
        UseCache = (int)EnumsConsts.eFlagsMap.CacheRasterTiles,
        IsOnlinePoiLayer = (int)EnumsConsts.eFlagsMap.OnlinePois,
        IsInternal = (int)EnumsConsts.InternalLayer.Internal,
    }
}
