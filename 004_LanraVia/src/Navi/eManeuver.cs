/*
 * Enums for navigation display: how the map is oriented and centered, and the kinds of maneuvers.
 * The maneuvers are grouped as start and destination, left and right turns, U-turns, roundabouts
 * by exit side, ramps and merge, ferries, compass colours and via points.
 */
namespace LanraVia.Navi
{
	public enum MapOrientation { NorthUp, HeadingUp, NextStationUp }
	public enum MapCenter { MapCenter, HeadingForward }

	public enum eManeuver
	{
		Straight,
		Start,
		IntermidiateDest,
		Destination,

		Left,
		SharpLeft,
		HalfLeft,
		KeepLeft,
		ForkLeft,

		Right,
		SharpRight,
		HalfRight,
		KeepRight,
		ForkRight,

		UTurnRight,
		UTurnLeft,

		RoundAbout,
		RoundAboutLeft1,
		RoundAboutLeft2,
		RoundAboutLeft3,
		RoundAboutRight1,
		RoundAboutRight2,
		RoundAboutRight3,

		RampLeft,
		RampRight,
		Merge,

		FerryTrain,
		Ferry,

		CompassGrey,
		CompassRed,
		CompassYellow,
		CompassGreen,

        ViaPoint
	}
}
