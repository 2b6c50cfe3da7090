namespace LanraVia.Gps
{
	public enum Fix
	{
		GpsNotSending = -5 ,
		ParsingError = -4 ,
		Info = -3 ,
		ConnectionError = -2 ,
		Timeout = -1 ,
		NoFix = 0 , //Invalid fix
		PoorFix=1, //Less than 4 satellites are in view. NDOP value exceeds 8.
		Fix2D = 2 ,
		Fix3D = 3 ,
		Diff2D = 4 ,
		Diff3D = 5 ,
		FixOk = 6,  //from winmobile gps api
		FixDiff = 7,  //from winmobile gps api
		Diff= 7,  //from winmobile gps api
		Sim = 99 ,
	}
}
