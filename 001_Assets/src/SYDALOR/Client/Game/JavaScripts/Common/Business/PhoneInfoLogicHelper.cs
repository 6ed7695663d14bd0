using System.IO;

/// <summary>
/// The battery of the device for the phone info bar (PhoneInfoLogic). On a phone it asks the system; here it reads
/// the machine's first battery (/sys/class/power_supply), and answers "unknown" (level 0, state 0) where there is none.
/// States as UIDevice has them: 0 unknown, 1 unplugged, 2 charging, 3 full.
/// </summary>
public class PhoneInfoLogicHelper
{
	private const string PowerSupplyDir = "/sys/class/power_supply";

	private static string FindBatteryDir()
	{
		if (!Directory.Exists(PowerSupplyDir))
		{
			return null;
		}
		foreach (string dir in Directory.GetDirectories(PowerSupplyDir))
		{
			if (File.Exists(Path.Combine(dir, "capacity")))
			{
				return dir;
			}
		}
		return null;
	}

	private static string ReadValue(string dir, string name)
	{
		try
		{
			string path = Path.Combine(dir, name);
			return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
		}
		catch (IOException)
		{
			return null;
		}
		catch (System.UnauthorizedAccessException)
		{
			return null;
		}
	}

	/// <summary>The charge, 0..1.</summary>
	public float GetiOSBatteryLevel()
	{
		string dir = FindBatteryDir();
		int capacity;
		if (dir == null || !int.TryParse(ReadValue(dir, "capacity"), out capacity))
		{
			return 0f;
		}
		return capacity / 100f;
	}

	public int GetiOSBatteryState()
	{
		string dir = FindBatteryDir();
		if (dir == null)
		{
			return 0;
		}
		switch (ReadValue(dir, "status"))
		{
			case "Discharging":
			case "Not charging":
				return 1;
			case "Charging":
				return 2;
			case "Full":
				return 3;
			default:
				return 0;
		}
	}
}
