/*
 * Enumerations for reading and writing image metadata in JPEG, TIFF and PNG files. ExifTag gives
 * every tag one integer built from an IFD base in the IFD enum plus the tag's own id, so a single
 * value names both the directory and the tag. The smaller enums name the coded values stored in
 * individual tags, and each uses the storage width of its field (byte, ushort or uint), so a raw
 * value can be cast straight to it. Values that an enum does not list can still be cast, which
 * yields unnamed members that callers must handle.
 */
using System;

namespace ExifLibrary
{
    /// <summary>
    /// Each value is an IFD base plus the tag id, so value % 100000 recovers the id and value -
    /// value % 100000 gives the matching IFD member. For example, GPSLatitude 300002 gives id 2 on
    /// base 300000, which is IFD.GPS, and ExposureTime 233434 gives id 33434 on IFD.EXIF (200000).
    /// No id here reaches 100000, so the split never spills into the next base, and a new tag must
    /// keep to that or it would land in the wrong directory.
    /// </summary>
    public enum ExifTag
    {
        NewSubfileType = 100254,
        SubfileType = 100255,
        ImageWidth = 100256,
        ImageLength = 100257,
        BitsPerSample = 100258,
        Compression = 100259,
        PhotometricInterpretation = 100262,
        Threshholding = 100263,
        CellWidth = 100264,
        CellLength = 100265,
        FillOrder = 100266,
        DocumentName = 100269,
        ImageDescription = 100270,
        Make = 100271,
        Model = 100272,
        StripOffsets = 100273,
        Orientation = 100274,
        SamplesPerPixel = 100277,
        RowsPerStrip = 100278,
        StripByteCounts = 100279,
        MinSampleValue = 100280,
        MaxSampleValue = 100281,
        XResolution = 100282,
        YResolution = 100283,
        PlanarConfiguration = 100284,
        PageName = 100285,
        XPosition = 100286,
        YPosition = 100287,
        FreeOffsets = 100288,
        FreeByteCounts = 100289,
        GrayResponseUnit = 100290,
        GrayResponseCurve = 100291,
        T4Options = 100292,
        T6Options = 100293,
        ResolutionUnit = 100296,
        PageNumber = 100297,
        TransferFunction = 100301,
        Software = 100305,
        DateTime = 100306,
        Artist = 100315,
        HostComputer = 100316,
        Predictor = 100317,
        WhitePoint = 100318,
        PrimaryChromaticities = 100319,
        ColorMap = 100320,
        HalftoneHints = 100321,
        TileWidth = 100322,
        TileLength = 100323,
        TileOffsets = 100324,
        TileByteCounts = 100325,
        InkSet = 100332,
        InkNames = 100333,
        NumberOfInks = 100334,
        DotRange = 100336,
        TargetPrinter = 100337,
        ExtraSamples = 100338,
        SampleFormat = 100339,
        SMinSampleValue = 100340,
        SMaxSampleValue = 100341,
        TransferRange = 100342,
        JPEGProc = 100512,
        JPEGInterchangeFormat = 100513,
        JPEGInterchangeFormatLength = 100514,
        JPEGRestartInterval = 100515,
        JPEGLosslessPredictors = 100517,
        JPEGPointTransforms = 100518,
        JPEGQTables = 100519,
        JPEGDCTables = 100520,
        JPEGACTables = 100521,
        YCbCrCoefficients = 100529,
        YCbCrSubSampling = 100530,
        YCbCrPositioning = 100531,
        ReferenceBlackWhite = 100532,
        Copyright = 133432,
        /// <summary>
        /// Pointer tags hold offsets to other directories rather than image data; each is numbered
        /// under the directory that contains the pointer, here the Zeroth, while the directory it
        /// points to has its own base.
        /// </summary>
        EXIFIFDPointer = 134665,
        GPSIFDPointer = 134853,
        WindowsTitle = 140091,
        WindowsComment = 140092,
        WindowsAuthor = 140093,
        WindowsKeywords = 140094,
        WindowsSubject = 140095,
        Rating = 118246,
        RatingPercent = 118249,
        /// <summary>
        /// ZerothIFDPadding and ExifIFDPadding share id 59932 under the Zeroth and EXIF bases, so
        /// the same id appears in two directories and only the base tells them apart.
        /// </summary>
        ZerothIFDPadding = 159932,
        ExifVersion = 236864,
        FlashpixVersion = 240960,
        ColorSpace = 240961,
        ComponentsConfiguration = 237121,
        CompressedBitsPerPixel = 237122,
        PixelXDimension = 240962,
        PixelYDimension = 240963,
        MakerNote = 237500,
        UserComment = 237510,
        RelatedSoundFile = 240964,
        DateTimeOriginal = 236867,
        DateTimeDigitized = 236868,
        SubSecTime = 237520,
        SubSecTimeOriginal = 237521,
        SubSecTimeDigitized = 237522,
        ExposureTime = 233434,
        FNumber = 233437,
        ExposureProgram = 234850,
        SpectralSensitivity = 234852,
        ISOSpeedRatings = 234855,
        OECF = 234856,
        ShutterSpeedValue = 237377,
        ApertureValue = 237378,
        BrightnessValue = 237379,
        ExposureBiasValue = 237380,
        MaxApertureValue = 237381,
        SubjectDistance = 237382,
        MeteringMode = 237383,
        LightSource = 237384,
        Flash = 237385,
        FocalLength = 237386,
        SubjectArea = 237396,
        FlashEnergy = 241483,
        SpatialFrequencyResponse = 241484,
        FocalPlaneXResolution = 241486,
        FocalPlaneYResolution = 241487,
        FocalPlaneResolutionUnit = 241488,
        SubjectLocation = 241492,
        ExposureIndex = 241493,
        SensingMethod = 241495,
        FileSource = 241728,
        SceneType = 241729,
        CFAPattern = 241730,
        CustomRendered = 241985,
        ExposureMode = 241986,
        WhiteBalance = 241987,
        DigitalZoomRatio = 241988,
        FocalLengthIn35mmFilm = 241989,
        SceneCaptureType = 241990,
        GainControl = 241991,
        Contrast = 241992,
        Saturation = 241993,
        Sharpness = 241994,
        DeviceSettingDescription = 241995,
        SubjectDistanceRange = 241996,
        ImageUniqueID = 242016,
        CameraOwnerName = 242032,
        BodySerialNumber = 242033,
        LensSpecification = 242034,
        LensMake = 242035,
        LensModel = 242036,
        LensSerialNumber = 242037,
        /// <summary>
        /// This pointer sits in the EXIF directory (240965 = 200000 + 40965), not in the Zeroth
        /// directory like the EXIF and GPS pointers.
        /// </summary>
        InteroperabilityIFDPointer = 240965,
        ExifIFDPadding = 259932,
        OffsetSchema = 259933,
        /// <summary>
        /// GPSVersionID has id 0, so its value equals IFD.GPS itself; code that treats a zero
        /// remainder as "no tag" would lose it.
        /// </summary>
        GPSVersionID = 300000,
        GPSLatitudeRef = 300001,
        GPSLatitude = 300002,
        GPSLongitudeRef = 300003,
        GPSLongitude = 300004,
        GPSAltitudeRef = 300005,
        GPSAltitude = 300006,
        GPSTimeStamp = 300007,
        GPSSatellites = 300008,
        GPSStatus = 300009,
        GPSMeasureMode = 300010,
        GPSDOP = 300011,
        GPSSpeedRef = 300012,
        GPSSpeed = 300013,
        GPSTrackRef = 300014,
        GPSTrack = 300015,
        GPSImgDirectionRef = 300016,
        GPSImgDirection = 300017,
        GPSMapDatum = 300018,
        GPSDestLatitudeRef = 300019,
        GPSDestLatitude = 300020,
        GPSDestLongitudeRef = 300021,
        GPSDestLongitude = 300022,
        GPSDestBearingRef = 300023,
        GPSDestBearing = 300024,
        GPSDestDistanceRef = 300025,
        GPSDestDistance = 300026,
        GPSProcessingMethod = 300027,
        GPSAreaInformation = 300028,
        GPSDateStamp = 300029,
        GPSDifferential = 300030,
        InteroperabilityIndex = 400001,
        InteroperabilityVersion = 400002,
        RelatedImageWidth = 404097,
        RelatedImageHeight = 404098,
        /// <summary>
        /// Thumbnail tags reuse the Zeroth ids under the First base, so each equals its main-image
        /// counterpart plus 400000, e.g. ThumbnailOrientation 500274 against Orientation 100274.
        /// </summary>
        ThumbnailImageWidth = 500256,
        ThumbnailImageLength = 500257,
        ThumbnailBitsPerSample = 500258,
        ThumbnailCompression = 500259,
        ThumbnailPhotometricInterpretation = 500262,
        ThumbnailOrientation = 500274,
        ThumbnailSamplesPerPixel = 500277,
        ThumbnailPlanarConfiguration = 500284,
        ThumbnailYCbCrSubSampling = 500530,
        ThumbnailYCbCrPositioning = 500531,
        ThumbnailXResolution = 500282,
        ThumbnailYResolution = 500283,
        ThumbnailResolutionUnit = 500296,
        ThumbnailStripOffsets = 500273,
        ThumbnailRowsPerStrip = 500278,
        ThumbnailStripByteCounts = 500279,
        ThumbnailJPEGInterchangeFormat = 500513,
        ThumbnailJPEGInterchangeFormatLength = 500514,
        ThumbnailTransferFunction = 500301,
        ThumbnailWhitePoint = 500318,
        ThumbnailPrimaryChromaticities = 500319,
        ThumbnailYCbCrCoefficients = 500529,
        ThumbnailReferenceBlackWhite = 500532,
        ThumbnailDateTime = 500306,
        ThumbnailImageDescription = 500270,
        ThumbnailMake = 500271,
        ThumbnailModel = 500272,
        ThumbnailSoftware = 500305,
        ThumbnailArtist = 500315,
        ThumbnailCopyright = 533432,
        /// <summary>
        /// The JFIF, JFXX and PNG groups also sit on their IFD bases, with small remainders that
        /// number the entries within each group, e.g. JFIFUnits 700101 is base 700000 plus 101.
        /// </summary>
        JFIFVersion = 700001,
        JFIFUnits = 700101,
        XDensity = 700102,
        YDensity = 700103,
        JFIFXThumbnail = 700201,
        JFIFYThumbnail = 700202,
        JFIFThumbnail = 700203,
        JFXXExtensionCode = 800001,
        JFXXXThumbnail = 800101,
        JFXXYThumbnail = 800102,
        JFXXPalette = 800201,
        JFXXThumbnail = 800202,
        /// <summary>
        /// Like GPSVersionID, PNGTitle has remainder 0 and equals its base, IFD.PNG.
        /// </summary>
        PNGTitle = 900000,
        PNGAuthor = 900001,
        PNGDescription = 900002,
        PNGCopyright = 900003,
        PNGCreationTime = 900004,
        PNGSoftware = 900005,
        PNGDisclaimer = 900006,
        PNGWarning = 900007,
        PNGSource = 900008,
        PNGComment = 900009,
        PNGText = 900100,
        PNGTimeStamp = 900200
    }

    public enum ExposureMode : ushort
    {
        Auto = 0,
        Manual = 1,
        AutoBracket = 2
    }

    public enum ExposureProgram : ushort
    {
        NotDefined = 0,
        Manual = 1,
        Normal = 2,
        AperturePriority = 3,
        ShutterPriority = 4,
        Creative = 5,
        Action = 6,
        Portrait = 7,
        Landscape = 8
    }

    /// <summary>
    /// Byte-sized with a single named value, so any other byte read from the tag casts to an
    /// unnamed member.
    /// </summary>
    public enum FileSource : byte
    {
        DSC = 3
    }

    public enum FillOrder : ushort
    {
        MSB2LSB = 1,
        LSB2MSB = 2
    }

    /// <summary>
    /// The bits combine, so a stored 81 reads as FlashFired | AutoMode | RedEyeReductionMode (1 +
    /// 16 + 64). FlashDidNotFire is 0, so HasFlag(FlashDidNotFire) is true for every value; to
    /// detect it, test that FlashFired is clear.
    /// </summary>
    [Flags]
    public enum Flash : ushort
    {
        FlashDidNotFire = 0,
        StrobeReturnLightNotDetected = 4,
        StrobeReturnLightDetected = 2,
        FlashFired = 1,
        CompulsoryFlashMode = 8,
        AutoMode = 16,
        NoFlashFunction = 32,
        RedEyeReductionMode = 64
    }

    public enum GPSAltitudeRef : byte
    {
        AboveSeaLevel = 0,
        BelowSeaLevel = 1
    }

    public enum GPSDifferential : ushort
    {
        MeasurementWithoutDifferentialCorrection = 0,
        DifferentialCorrectionApplied = 1
    }

    /// <summary>
    /// Like the other GPS reference enums below, each value is the ASCII code of a single letter:
    /// 84 is 'T' and 77 is 'M'. So (char)value gives the stored letter, and a letter byte casts
    /// straight back.
    /// </summary>
    public enum GPSDirectionRef : byte
    {
        TrueDirection = 84,
        MagneticDirection = 77
    }

    /// <summary>
    /// 75, 77 and 78 are 'K', 'M' and 'N'. GPSSpeedRef uses the same three codes, so a cast between
    /// the two enums keeps the letter.
    /// </summary>
    public enum GPSDistanceRef : byte
    {
        Kilometers = 75,
        Miles = 77,
        Knots = 78
    }

    /// <summary>
    /// 78 is 'N' and 83 is 'S'.
    /// </summary>
    public enum GPSLatitudeRef : byte
    {
        North = 78,
        South = 83
    }

    /// <summary>
    /// 87 is 'W' and 69 is 'E'; the declaration order does not follow the values.
    /// </summary>
    public enum GPSLongitudeRef : byte
    {
        West = 87,
        East = 69
    }

    /// <summary>
    /// 50 and 51 are the characters '2' and '3', not the numbers 2 and 3, so getting the digit
    /// means subtracting 48.
    /// </summary>
    public enum GPSMeasureMode : byte
    {
        TwoDimensional = 50,
        ThreeDimensional = 51
    }

    public enum GPSSpeedRef : byte
    {
        KilometersPerHour = 75,
        MilesPerHour = 77,
        Knots = 78
    }

    /// <summary>
    /// 65 is 'A' and 86 is 'V'.
    /// </summary>
    public enum GPSStatus : byte
    {
        MeasurementInProgress = 65,
        MeasurementInteroperability = 86
    }

    public enum GainControl : ushort
    {
        None = 0,
        LowGainUp = 1,
        HighGainUp = 2,
        LowGainDown = 3,
        HighGainDown = 4
    }

    public enum GrayResponseUnit : ushort
    {
        Tenth = 1,
        Hundreth = 2,
        Thousandth = 3,
        TenThousandth = 4,
        HundredThousandth = 5
    }

    /// <summary>
    /// The bases are 100000 apart, and each ExifTag adds its id to one of them; Unknown, at 0, is
    /// the only value that is not a directory base. GPS at 300000 coincides with
    /// ExifTag.GPSVersionID, and PNG at 900000 with ExifTag.PNGTitle, so an int alone does not show
    /// which enum it came from.
    /// </summary>
    public enum IFD
    {
        Unknown = 0,
        Zeroth = 100000,
        EXIF = 200000,
        GPS = 300000,
        Interop = 400000,
        First = 500000,
        MakerNote = 600000,
        JFIF = 700000,
        JFXX = 800000,
        PNG = 900000
    }

    /// <summary>
    /// Unknown at 0 is also what an uninitialised field of this type holds.
    /// </summary>
    public enum ImageFileFormat
    {
        Unknown = 0,
        JPEG = 1,
        TIFF = 2,
        PNG = 3
    }

    /// <summary>
    /// The numbers follow the TIFF field type codes 1 to 12, so a type read from a directory entry
    /// casts directly.
    /// </summary>
    public enum InterOpType : ushort
    {
        BYTE = 1,
        ASCII = 2,
        SHORT = 3,
        LONG = 4,
        RATIONAL = 5,
        SBYTE = 6,
        UNDEFINED = 7,
        SSHORT = 8,
        SLONG = 9,
        SRATIONAL = 10,
        FLOAT = 11,
        DOUBLE = 12
    }

    public enum JFIFDensityUnit : byte
    {
        None = 0,
        DotsPerInch = 1,
        DotsPerCm = 2
    }

    public enum JFIFExtension : byte
    {
        ThumbnailJPEG = 16,
        ThumbnailPaletteRGB = 17,
        Thumbnail24BitRGB = 19
    }

    /// <summary>
    /// The gaps at 5 to 8 and at 16, plus the catch-all 255, mean a cast can produce unnamed
    /// members; check Enum.IsDefined before relying on a name.
    /// </summary>
    public enum LightSource : ushort
    {
        Unknown = 0,
        Daylight = 1,
        Fluorescent = 2,
        Tungsten = 3,
        Flash = 4,
        FineWeather = 9,
        CloudyWeather = 10,
        Shade = 11,
        DaylightFluorescent = 12,
        DayWhiteFluorescent = 13,
        CoolWhiteFluorescent = 14,
        WhiteFluorescent = 15,
        StandardLightA = 17,
        StandardLightB = 18,
        StandardLightC = 19,
        D55 = 20,
        D65 = 21,
        D75 = 22,
        D50 = 23,
        ISOStudioTungsten = 24,
        OtherLightSource = 255
    }

    public enum MeteringMode : ushort
    {
        Unknown = 0,
        Average = 1,
        CenterWeightedAverage = 2,
        Spot = 3,
        MultiSpot = 4,
        Pattern = 5,
        Partial = 6,
        Other = 255
    }

    /// <summary>
    /// Bit flags stored as a uint. Bit 8 has no member, so a value such as 13 reads as
    /// ReducedResolution | TransparencyMask with bit 8 left unnamed.
    /// </summary>
    [Flags]
    public enum NewSubfileType : uint
    {
        ReducedResolution = 1,
        MultiPage = 2,
        TransparencyMask = 4,
        MRCSpecific = 16
    }

    /// <summary>
    /// Runs from 1 to 8 with no 0, so default(Orientation) is not a named member and a missing tag
    /// must be handled separately.
    /// </summary>
    public enum Orientation : ushort
    {
        Normal = 1,
        MirroredVertically = 2,
        Rotated180 = 3,
        MirroredHorizontally = 4,
        RotatedLeftAndMirroredVertically = 5,
        RotatedRight = 6,
        RotatedLeft = 7,
        RotatedRightAndMirroredVertically = 8
    }

    /// <summary>
    /// 7 has no member, the CFA and Pixar entries jump far above the rest, and the declaration
    /// order differs from the numeric order.
    /// </summary>
    public enum PhotometricInterpretation : ushort
    {
        WhiteIsZero = 0,
        BlackIsZero = 1,
        RGB = 2,
        RGBPalette = 3,
        TransparencyMask = 4,
        Seperated = 5,
        YCbCr = 6,
        CIELab = 8,
        ICCLab = 9,
        ITULab = 10,
        CFA = 32803,
        LinearRaw = 34892,
        Pixar_LOGL = 32844,
        PixarLOGLUV = 32845
    }

    public enum PlanarConfiguration : ushort
    {
        ChunkyFormat = 1,
        PlanarFormat = 2
    }

    /// <summary>
    /// Only 2 and 3 are named, so 0 or 1 read from a file stays unnamed.
    /// </summary>
    public enum ResolutionUnit : ushort
    {
        Inches = 2,
        Centimeters = 3
    }

    public enum Saturation : ushort
    {
        Normal = 0,
        Low = 1,
        High = 2
    }

    public enum SceneCaptureType : ushort
    {
        Standard = 0,
        Landscape = 1,
        Portrait = 2,
        NightScene = 3
    }

    public enum SceneType : byte
    {
        DirectlyPhotographedImage = 1
    }

    public enum SensingMethod : ushort
    {
        NotDefined = 1,
        OneChipColorAreaSensor = 2,
        TwoChipColorAreaSensor = 3,
        ThreeChipColorAreaSensor = 4,
        ColorSequentialAreaSensor = 5,
        TriLinearSensor = 7,
        ColorSequentialLinearSensor = 8
    }

    public enum Sharpness : ushort
    {
        Normal = 0,
        Soft = 1,
        Hard = 2
    }

    public enum SubfileType : ushort
    {
        FullResolution = 1,
        ReducedResolution = 2,
        MultiPage = 3
    }

    public enum SubjectDistanceRange : ushort
    {
        Unknown = 0,
        Macro = 1,
        CloseView = 2,
        DistantView = 3
    }

    /// <summary>
    /// The bits combine, e.g. 5 is TwoDimensionalEncoding | FillBits.
    /// </summary>
    [Flags]
    public enum T4Options : uint
    {
        TwoDimensionalEncoding = 1,
        Uncompressed = 2,
        FillBits = 4
    }

    /// <summary>
    /// Only bit 2 is named; any other bit stays unnamed after a cast.
    /// </summary>
    [Flags]
    public enum T6Options : uint
    {
        Uncompressed = 2
    }

    public enum Threshholding : ushort
    {
        BiLevel = 1,
        HalfTone = 2,
        ErrorDiffuse = 3
    }

    public enum WhiteBalance : ushort
    {
        Auto = 0,
        Manual = 1
    }

    public enum YCbCrPositioning : ushort
    {
        Centered = 1,
        CoSited = 2
    }
}
