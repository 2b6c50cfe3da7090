using System;

namespace LanraVia.Navi.Profiles
{


    //Engines (the low-level result values of routing) . NEW in V36
    //alway priorized first over MoreOptionFlags!!!!
    [Flags]
	public enum OptionFlags
	{
		NoFlags = 0x00,

        //Engines (the low-level result values of routing) . NEW in V36
        //alway priorized first over MoreOptionFlags!!!!
        EngineNone = 0x000001,
        EngineGraphhopper = 0x000002,
        EngineOnroadTelogis = 0x00004,
        EngineOffroad = 0x00010, //not supported
        EngineOnroadGoogle = 0x000020,
        EngineRoadbook = 0x00001000,//not supported
        EngineOnroadQMR = 0x200000,
        EngineOnroadBing = 0x400000,
        EngineOnroadMicrosoft = 0x4000000,
		EngineOSRM = 0x800000,

		VehicleWalking = 0x00000040,
		VehicleCar = 0x00000080,
		VehicleFastest = 0x00000100,
		VehicleShortest = 0x00000200,
		VehicleBicycle = 0x00000400,
		Vehicle4x4 = 0x1000000,
        VehicleCarTomTom = 0x40000,
        VehicleScooter = 0x80000,
		VehicleHiking = 0x100000,
        VehicleMotorcycleCurvy = 0x8000000,
        VehicleSmallTruck = 0x10000000,
        VehicleTruck = 0x20000000,
        VehicleMoutainbike = 0x40000000,
        VehicleRacebike = unchecked((int)0x80000000),

        VehicleMask = unchecked((int)0xF91C07C0),
        EngineMask = 0x04E01037,
        


        unused_2 = 0x08,
        unused_b = 0x002000,
        unused_c = 0x4000,
        unused_d = 0x008000,
        unused_e = 0x00010000,
		unused_f = 0x00020000,
    }

    [Flags]
    public enum MoreOptionFlags
    {
        NoFlags = 0x00,

        //Options 
        OptionAvoidFerries = 0x02,
        OptionAvoidToll = 0x04,
        OptionAvoidHighway = 0x08,
        OptionAvoidSameRoadTwice = 0x10,
		OptionAvoidNarrowRoads = 0x20,
		OptionLoadRouterDbInMemory = 0x40,

		//Temp for Runtime
		TempIsDestination = 0x200000, 
		TempFollowTrack = 0x400000,
		TempRouteDontRenderRwps = 0x800000,
		TempTrackbackRoute = 0x1000000
    }
}
