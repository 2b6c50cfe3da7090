/*
 * Describes a route-planning profile as one bit set that holds a routing engine and a vehicle
 * choice, plus extra options and an optional routing database path. Every constructor that takes
 * flags sends them through the Flags setter, which drops unknown bits, and then through
 * CheckValid, which falls back to offroad shortest when no engine bit is left. The Is… properties
 * and NeedInternetForRecalc test single bits through HasFlag. ToString, Hint and EngineWiki turn
 * the engine and vehicle bits into display text and a help-page anchor, and IsOk checks that
 * engines needing a database file have one.
 */
using System;
using Xml = System.Xml.Serialization;
using LanraVia.Localization;

namespace LanraVia.Navi.Profiles;

public class Profile
{
	/// <summary>
	/// Builds a new profile on every read, so callers never share an instance; its flags already
	/// carry the offroad engine, so CheckValid leaves them unchanged.
	/// </summary>
	public static Profile CreateOffroadProfile
	{
		get
		{
			return new Profile(OptionFlags.EngineOffroad | OptionFlags.VehicleShortest);
		}
	}

	/// <summary>
	/// Leaves Flags at zero and skips CheckValid, so a profile built this way (for example by XML
	/// deserialization) has no engine until Flags is set.
	/// </summary>
	public Profile()
	{
	}

	public Profile(OptionFlags flags)
	{
		Flags = flags;
		CheckValid();
	}

	/// <summary>
	/// Casts the raw integer without a range check; the Flags setter then strips any bits it does
	/// not list.
	/// </summary>
	public Profile(int flags)
	{
		Flags = (OptionFlags)flags;
		CheckValid();
	}

	/// <summary>
	/// RouterDb is set before CheckValid, and the offroad fallback only rewrites Flags, so the path
	/// is kept even when the engine is replaced.
	/// </summary>
	public Profile(OptionFlags flags, string qmrfile)
	{
		Flags = flags;
		RouterDb = qmrfile;
		CheckValid();
	}

	public Profile(int flags, string qmrfile)
	{
		Flags = (OptionFlags)flags;
		RouterDb = qmrfile;
		CheckValid();
	}

	/// <summary>
	/// When the engine part of Flags is zero, replaces the whole flag set with offroad plus
	/// shortest, so a vehicle given without an engine is discarded as well.
	/// </summary>
	private void CheckValid()
	{
		if (Engine == 0)
		{
			Flags = OptionFlags.EngineOffroad | OptionFlags.VehicleShortest;
		}
	}

	public OptionFlags Flags
	{
		get
		{
			return _flags;
		}
		set
		{
			// Keeps only the listed engine and vehicle bits, so setting any other bit through
			// Flags or SetFlag has no effect.
			_flags = value & (OptionFlags.EngineNone | OptionFlags.EngineGraphhopper | OptionFlags.EngineOnroadTelogis | OptionFlags.EngineOffroad | OptionFlags.EngineOnroadGoogle | OptionFlags.EngineRoadbook | OptionFlags.EngineOnroadQMR | OptionFlags.EngineOnroadBing | OptionFlags.EngineOnroadMicrosoft | OptionFlags.EngineOSRM | OptionFlags.VehicleWalking | OptionFlags.VehicleCar | OptionFlags.VehicleFastest | OptionFlags.VehicleShortest | OptionFlags.VehicleBicycle | OptionFlags.Vehicle4x4 | OptionFlags.VehicleCarTomTom | OptionFlags.VehicleScooter | OptionFlags.VehicleHiking | OptionFlags.VehicleMotorcycleCurvy | OptionFlags.VehicleSmallTruck | OptionFlags.VehicleTruck | OptionFlags.VehicleMoutainbike | OptionFlags.VehicleRacebike);
		}
	}

	public string RouterDb { get; set; }

	public OptionFlags Engine
	{
		get
		{
			return Flags & OptionFlags.EngineMask;
		}
	}

	/// <summary>
	/// Held apart from Flags, so the mask in the Flags setter never touches these bits.
	/// </summary>
	public MoreOptionFlags MoreOptions { get; set; }

	public OptionFlags Vehicle
	{
		get
		{
			return Flags & OptionFlags.VehicleMask;
		}
	}

	public bool HasFlag(OptionFlags flag)
	{
		bool result = HelperX.IsFlagSet((int)Flags, (int)flag);
		Flags.HasFlag(flag);
		return result;
	}

	public bool HasOption(MoreOptionFlags flag)
	{
		return MoreOptions.HasFlag(flag);
	}

	/// <summary>
	/// ORs the bit in through the Flags setter, so it is dropped if the mask does not list it, and
	/// other engine or vehicle bits already set are not cleared.
	/// </summary>
	public void SetFlag(OptionFlags flag)
	{
		Flags |= flag;
	}

	public bool IsRoadbook
	{
		get
		{
			return HasFlag(OptionFlags.EngineRoadbook);
		}
	}

	public bool IsOffroad
	{
		get
		{
			return HasFlag(OptionFlags.EngineOffroad);
		}
	}

	public bool IsQmr
	{
		get
		{
			return HasFlag(OptionFlags.EngineOnroadQMR);
		}
	}

	public bool IsTelogis
	{
		get
		{
			return HasFlag(OptionFlags.EngineOnroadTelogis);
		}
	}

	/// <summary>
	/// Only the QMR and Telogis engines use a routing database file, which is why IsOk demands
	/// RouterDb for exactly these two.
	/// </summary>
	public bool HasRouterDb
	{
		get
		{
			return IsQmr || IsTelogis;
		}
	}

	/// <summary>
	/// True for every engine except offroad and roadbook, including a profile whose engine bits are
	/// zero.
	/// </summary>
	public bool IsOnroad
	{
		get
		{
			return !IsOffroad && !IsRoadbook;
		}
	}

	public bool IsWalking
	{
		get
		{
			return HasFlag(OptionFlags.VehicleWalking) || HasFlag(OptionFlags.VehicleHiking);
		}
	}

	public bool IsBicycle
	{
		get
		{
			return HasFlag(OptionFlags.VehicleBicycle) || HasFlag(OptionFlags.VehicleMoutainbike) || HasFlag(OptionFlags.VehicleRacebike);
		}
	}

	public bool IsNotMotorized
	{
		get
		{
			return IsWalking || IsBicycle;
		}
	}

	public bool NeedInternetForRecalc
	{
		get
		{
			return HasFlag(OptionFlags.EngineOnroadGoogle) || HasFlag(OptionFlags.EngineGraphhopper) || HasFlag(OptionFlags.EngineOnroadBing);
		}
	}

	/// <summary>
	/// Excluded from XmlSerializer output, so it is false again after a profile is loaded from XML.
	/// </summary>
	[System.Xml.Serialization.XmlIgnore]
	public bool QmrContracted { get; set; }

	/// <summary>
	/// Also excluded from XML serialization and false after loading.
	/// </summary>
	[System.Xml.Serialization.XmlIgnore]
	public bool QuickCalc { get; set; }

	/// <summary>
	/// Unlike Equals this also compares MoreOptions, so two profiles that differ only in extra
	/// options are Equal but not EqualsFull.
	/// </summary>
	public bool EqualsFull(Profile other)
	{
		if (other == null)
		{
			return false;
		}
		return Flags == other.Flags && MoreOptions == other.MoreOptions && RouterDb == other.RouterDb;
	}

	/// <summary>
	/// Compares only the engine and vehicle bits and RouterDb; MoreOptions and the two XmlIgnore
	/// flags play no part.
	/// </summary>
	public override bool Equals(object obj)
	{
		Profile profile = obj as Profile;
		if (profile == null)
		{
			return false;
		}
		OptionFlags optionFlags = Vehicle | Engine;
		OptionFlags optionFlags2 = profile.Vehicle | profile.Engine;
		return optionFlags == optionFlags2 && RouterDb == profile.RouterDb;
	}

	/// <summary>
	/// Returns false with a message for the user when the profile is null or when a QMR or Telogis
	/// engine has no RouterDb path; on success reasonifnot is the empty string, never null.
	/// </summary>
	public static bool IsOk(Profile profile, out string reasonifnot)
	{
		if (profile == null)
		{
			reasonifnot = "profile is null";
			return false;
		}
		if (profile.IsQmr && string.IsNullOrEmpty(profile.RouterDb))
		{
			reasonifnot = "Please install at least one *.qmr-file in LANRAVIA_Data\\Routing";
			return false;
		}
		if (profile.IsTelogis && string.IsNullOrEmpty(profile.RouterDb))
		{
			reasonifnot = "Please install at least one *.qgbfs-file in LANRAVIA_Data\\Routing";
			return false;
		}
		reasonifnot = string.Empty;
		return true;
	}

	/// <summary>
	/// Takes the first matching engine label and the first matching vehicle label in the order
	/// written, then appends the fastest or shortest word, fastest winning when both bits are set.
	/// For example offroad plus shortest gives the line-of-sight text followed by options[0].
	/// </summary>
	public override string ToString()
	{
		string engine = "";
		string vehicle = "";
		if (IsOffroad)
		{
			engine = AppResources.NaviLineofsight;
		}
		else if (IsRoadbook)
		{
			engine = "Roadbook";
		}
		else if (HasFlag(OptionFlags.EngineOnroadGoogle))
		{
			engine = "Google (online)";
		}
		else if (HasFlag(OptionFlags.EngineOnroadBing))
		{
			engine = "Bing (online)";
		}
		else if (HasFlag(OptionFlags.EngineOnroadTelogis))
		{
			engine = "Telogis (offline)";
		}
		else if (HasFlag(OptionFlags.EngineOnroadMicrosoft))
		{
			engine = "Microsoft Maps (on/offline)";
		}
		else if (HasFlag(OptionFlags.EngineOnroadQMR))
		{
			engine = "QMR (offline)";
		}
		else if (HasFlag(OptionFlags.EngineGraphhopper))
		{
			engine = "Graphhopper (online)";
		}
		else if (HasFlag(OptionFlags.EngineOSRM))
		{
			engine = "OSRM (online)";
		}
		// The localized options resource is split on '|' and read at indexes 0 to 4, so it needs
		// at least five parts or the indexing throws.
		string[] options = AppResources.NaviOptions.Split('|');
		if (HasFlag(OptionFlags.VehicleWalking))
		{
			vehicle = options[3];
		}
		else if (HasFlag(OptionFlags.VehicleBicycle))
		{
			vehicle = options[4];
		}
		else if (HasFlag(OptionFlags.VehicleCar))
		{
			vehicle = options[2];
		}
		else if (HasFlag(OptionFlags.Vehicle4x4))
		{
			vehicle = "4x4";
		}
		else if (HasFlag(OptionFlags.VehicleMotorcycleCurvy))
		{
			vehicle = "MotorcycleCurvy";
		}
		else if (HasFlag(OptionFlags.VehicleSmallTruck))
		{
			vehicle = "SmallTruck";
		}
		else if (HasFlag(OptionFlags.VehicleTruck))
		{
			vehicle = "Truck";
		}
		else if (HasFlag(OptionFlags.VehicleMoutainbike))
		{
			vehicle = "Moutainbike";
		}
		else if (HasFlag(OptionFlags.VehicleRacebike))
		{
			vehicle = "Racebicycle";
		}
		else if (HasFlag(OptionFlags.VehicleScooter))
		{
			vehicle = "Scooter";
		}
		else if (HasFlag(OptionFlags.VehicleCarTomTom))
		{
			vehicle = options[2] + " (TomTom)";
		}
		else if (HasFlag(OptionFlags.VehicleHiking))
		{
			vehicle = "Hiking";
		}
		if (HasFlag(OptionFlags.VehicleFastest))
		{
			HelperX.AddToString(ref vehicle, " ", options[1]);
		}
		else if (HasFlag(OptionFlags.VehicleShortest))
		{
			HelperX.AddToString(ref vehicle, " ", options[0]);
		}
		string ret;
		// With no vehicle text only the engine label is returned, even when IncludeEgineInToString
		// is false; the result is empty when no known engine bit is set either.
		if (vehicle == "")
		{
			ret = engine;
		}
		else if (!IncludeEgineInToString)
		{
			ret = vehicle;
		}
		else
		{
			ret = (engine + " " + vehicle).Trim();
		}
		// The marker is appended after the engine/vehicle choice, so it shows in every form,
		// including the vehicle-only one.
		if (QmrContracted)
		{
			ret += " (contracted)";
		}
		return ret;
	}

	/// <summary>
	/// Appends a localized description after a blank line for the first matching vehicle. The order
	/// differs from ToString: hiking is checked before walking, and mountain or race bikes before
	/// the plain bicycle. Without a matching vehicle only the ToString text is returned.
	/// </summary>
	public string Hint
	{
		get
		{
			string ret = ToString();
			string txt;
			if (HasFlag(OptionFlags.VehicleMotorcycleCurvy))
			{
				txt = AppResources.ProfileHintVehicleMotorcycleCurvy;
			}
			else if (HasFlag(OptionFlags.VehicleSmallTruck))
			{
				txt = AppResources.ProfileHintVehicleSmallTruck;
			}
			else if (HasFlag(OptionFlags.VehicleTruck))
			{
				txt = AppResources.ProfileHintVehicleTruck;
			}
			else if (HasFlag(OptionFlags.VehicleMoutainbike))
			{
				txt = AppResources.ProfileHintVehicleMoutainbike;
			}
			else if (HasFlag(OptionFlags.VehicleRacebike))
			{
				txt = AppResources.ProfileHintVehicleRacebike;
			}
			else if (HasFlag(OptionFlags.VehicleScooter))
			{
				txt = AppResources.ProfileHintVehicleScooter;
			}
			else if (HasFlag(OptionFlags.VehicleHiking))
			{
				txt = AppResources.ProfileHintVehicleHiking;
			}
			else if (HasFlag(OptionFlags.VehicleWalking))
			{
				txt = AppResources.ProfileHintVehicleWalking;
			}
			else if (HasFlag(OptionFlags.VehicleBicycle))
			{
				txt = AppResources.ProfileHintVehicleBicycle;
			}
			else if (HasFlag(OptionFlags.VehicleCarTomTom))
			{
				txt = "Car, fastest, using TomTom data, no elevations, directions still 'work-in-progress'";
			}
			else
			{
				return ret;
			}
			return ret + "\n\n" + txt;
		}
	}

	/// <summary>
	/// The switch matches only when exactly one engine bit is set; roadbook, OSRM or a mix of bits
	/// fall through and leave nothing after the '#'.
	/// </summary>
	public string EngineWiki
	{
		get
		{
			string wiki = "40_functions:20_routeplanning:40_engines#";
			switch (Engine)
			{
			case OptionFlags.EngineGraphhopper:
			{
				wiki += "graphhopper";
				break;
			}
			case OptionFlags.EngineOffroad:
			{
				wiki += "offroad";
				break;
			}
			case OptionFlags.EngineOnroadGoogle:
			{
				wiki += "google";
				break;
			}
			case OptionFlags.EngineOnroadTelogis:
			{
				wiki += "here_telogis";
				break;
			}
			case OptionFlags.EngineOnroadQMR:
			{
				wiki += "qmr";
				break;
			}
			case OptionFlags.EngineOnroadBing:
			{
				wiki += "bing";
				break;
			}
			case OptionFlags.EngineOnroadMicrosoft:
			{
				wiki += "microsoft_maps";
				break;
			}
			}
			return wiki;
		}
	}

	/// <summary>
	/// Static, so changing it alters ToString and Hint for every profile at once.
	/// </summary>
	public static bool IncludeEgineInToString = true;

	private OptionFlags _flags;
}
