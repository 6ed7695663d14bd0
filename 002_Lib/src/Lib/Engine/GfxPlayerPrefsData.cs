/*
 * Wraps PlayerPrefs with typed properties, and every setter saves at once. Two settings are read
 * per role through RoleKey, which uses the last logged-in role id stored under LastGuid.
 */
using UnityEngine;

/// <summary>
/// 表现层读写的本地设置，与热更层 PlayerPreferenceData 用同样的键
/// </summary>
public static class GfxPlayerPrefsData
{
	private const string keyAccount = "UserAccount";
	private const string keyLastGuid = "LastGuid";
	private const string keyCurGuid = "CurGuid";
	private const string keyLastLevel = "LastLevel";
	private const string keyRoleName = "RoleName";
	private const string keyCombatShakeCamera = "keyCombatShakeCamera";
	private const string keyBigSkillCamAnim = "keyBigSkillCamAnim";

	public static string LastAccount
	{
		get { return PlayerPrefs.GetString(keyAccount, null); }
		set
		{
			PlayerPrefs.SetString(keyAccount, value);
			PlayerPrefs.Save();
		}
	}

	public static long CurGuid
	{
		get
		{
			long guid;
			// Stored as a string because PlayerPrefs has no long type; absent or unparsable text
			// gives -1.
			return long.TryParse(PlayerPrefs.GetString(keyCurGuid, null), out guid) ? guid : -1L;
		}
		set
		{
			PlayerPrefs.SetString(keyCurGuid, value.ToString());
			PlayerPrefs.Save();
		}
	}

	public static int LastLevel
	{
		get { return PlayerPrefs.GetInt(keyLastLevel, -1); }
		set
		{
			PlayerPrefs.SetInt(keyLastLevel, value);
			PlayerPrefs.Save();
		}
	}

	public static string RoleName
	{
		get { return PlayerPrefs.GetString(keyRoleName, null); }
		set
		{
			PlayerPrefs.SetString(keyRoleName, value);
			PlayerPrefs.Save();
		}
	}

	// 按角色保存的设置：键前加上最近登录的角色
	static string RoleKey(string key)
	{
		long guid;
		// Example: LastGuid "1024" gives "1024keyCombatShakeCamera"; a missing, unparsable or
		// non-positive id falls back to the bare key.
		if (long.TryParse(PlayerPrefs.GetString(keyLastGuid, null), out guid) && guid > 0)
		{
			return guid + key;
		}
		return key;
	}

	public static int CombatShakeCamera
	{
		// 0 when the player never set it.
		get { return PlayerPrefs.GetInt(RoleKey(keyCombatShakeCamera), 0); }
	}

	public static int BigSkillCamAnim
	{
		get { return PlayerPrefs.GetInt(RoleKey(keyBigSkillCamAnim), 0); }
	}
}
