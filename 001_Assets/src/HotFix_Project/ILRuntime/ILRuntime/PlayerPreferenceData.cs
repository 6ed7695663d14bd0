using UnityEngine;
using Shark;

public class PlayerPreferenceData
{
	public static int DefalutInt = -1;

	private static string keyAccount = "UserAccount";

	private static string keyHaveLogin = "HaveLogin";

	private static string keyPsw = "UserPsw";

	private static string keyLastServerID = "LastServerID";

	private static string keyLastGuid = "LastGuid";

	private static string keyCurGuid = "CurGuid";

	private static string keyLaseLevel = "LastLevel";

	private static string keyRoleName = "RoleName";

	private static string keySystemMusic = "SystemMusic";

	private static string keySystemSoundEffect = "SystemSoundEffect";

	private static string keyBGMVolume = "keyBGMVolume";

	private static string keySFXVolume = "keySFXVolume";

	private static string keyBGMVolumeClose = "keyBGMVolumeClose";

	private static string keySFXVolumeClose = "keySFXVolumeClose";

	private static string keySystemPlayerEffect = "SystemPlayerEffect";

	private static string keySystemBossEffect = "SystemBossEffect";

	public static bool valueSystemBossEffect = false;

	private static string keySystemSeniorShielding = "SystemSeniorShielding";

	private static string keySystemChuJiPingBi = "SystemChuJiPingBi";

	private static string keyIsCameraViewLockTypeNew = "IsCameraViewLockTypeNew";

	private static string keySystemHideOtherPlayer = "SystemHideOtherPlayer";

	private static string keySystemHideMonster = "SystemHideMonster";

	public static bool valueSystemHideMonster = false;

	private static string keySystemHidePlayerModel = "SystemHidePlayerModel";

	private static string keySystemWallVision = "SystemWallVision";

	private static string keySystemNameBoard = "SystemNameBoard";

	private static string keySystemTitle = "SystemTitle";

	private static string keyMainCameraAngleY = "MainCameraAngleY";

	private static string keyMainCameraScale = "MainCameraScale";

	private static string keyUserID = "userid";

	private static string keySystemDamageBoard = "SystemDamageBoard";

	private static string keyAppFirstRun = "AppFirstRun";

	private static string keyLastTime = "keyLastTime";

	private static string keyAutoAcceptCopySceneRequest = "AutoAcceptCopySceneRequest";

	private static string keyAutoCombatRange = "keyAutoCombatRange";

	private static string keyEffectMode = "keyEffectMode";

	private static string keyAutoCombatHpUseDrug = "keyAutoCombatHpUseDrug";

	private static string keyCombatShakeCamera = "keyCombatShakeCamera";

	private static string keyBigSkillCamAnim = "keyBigSkillCamAnim";

	private static string keyAutoCombatSkillUseDrug = "keyAutoCombatSkillUseDrug";

	private static string keyUsedSkillValueSymbolJL = "keyUsedSkillValueSymbolJL";

	private static string keyUsedSkillValueSymbolLX = "keyUsedSkillValueSymbolLX";

	private static string keyUsedSkillValueSymbolQM = "keyUsedSkillValueSymbolQM";

	private static string keyUsedSkillValueSymbolQL = "keyUsedSkillValueSymbolQL";

	private static string keyLastCloseSkillPanelRoleIDJL = "LastCloseSkillPanelRoleIDJL";

	private static string keyLastCloseSkillPanelRoleIDLX = "LastCloseSkillPanelRoleIDLX";

	private static string keyLastCloseSkillPanelRoleIDQM = "LastCloseSkillPanelRoleIDQM";

	private static string keyLastCloseSkillPanelRoleIDQL = "LastCloseSkillPanelRoleIDQL";

	private static string keyFriendRecentList = "keyFriendRecentList";

	private static string keyChatInfos = "keyChatInfos";

	private static string keyChatInfosKey = "keyChatInfosKey";

	private static string keySysChatInfos = "keySysChatInfos";

	private static string keyNoReadCountDict = "keyNoReadCountDict";

	private static string keyAuctionSearchRecord = "keyAuctionSearchRecord";

	private static string keyAutoAcceptTeamInvite = "keyAutoAcceptTeamInvite";

	private static string keyAutoAcceptTeamApplicant = "keyAutoAcceptTeamApplicant";

	private static string keyAutoAcceptTeamEnter = "keyAutoAcceptTeamEnter";

	private static string keyAutoAcceptTeamShip = "keyAutoAcceptTeamShip";

	private static string keyGraphicSettingTexture = "keyGSTexture";

	private static string keyGraphicSettingShader = "keyGSShader";

	private static string keyGraphicSettingBloom = "keyGSBloom";

	private static string keyGraphicSettingClipFar = "keyGSClipFar";

	private static string keyGraphicSettingFogNear = "keyGSFogNear";

	private static string keyGraphicSettingFogFar = "keyGSFogFar";

	private static string keyGraphicSettingShadow = "keyGSShadow";

	private static string keyGraphicSettingScene = "keyGSScene";

	private static string keyGraphicSettingFps = "keyGSFps";

	private static string keyGraphicSettingBloom2 = "keyGSBloom2";

	private static string keyChatSettingWorld = "keyCSWorld";

	private static string keyChatSettingGuild = "keyCSGuild";

	private static string keyChatSettingCurrent = "keyCSCurrent";

	private static string keyChatSettingTeam = "keyCSTeam";

	private static string keyChatSettingFromTeam = "keyCSFromTeam";

	private static string keyChatSettingSystem = "keyCSSystem";

	private static string keyChatAutoPlaySoundWorld = "keyCAPSWorld";

	private static string keyChatAutoPlaySoundGuild = "keyCAPSGuild";

	private static string keyChatAutoPlaySoundCurrent = "keyCAPSCurrent";

	private static string keyChatAutoPlaySoundTeam = "keyCAPSTeam";

	private static string keyChatSoundChannal = "keyCSChannal";

	private static string keyGameFrameQuality = "keyGameFrameQuality";

	private static string keyBilling = "keyBilling";

	private static string keyNameBoardSet = "keyNameBoardSet";

	private static string keyEffectNumSet = "keyEffectNumSet";

	private static string keyRoleNumSet = "keyRoleNumSet";

	private static string keyJoyStickSet = "keyJoyStickSet";

	private static string keyDecomposeMask = "keyDecomposeMask";

	private static string keyIsLoadAuction = "keyIsLoadAuction";

	private static string keyIsLoadFriend = "keyIsLoadFriend";

	private static string keyDeviceActivationStep = "keyDeviceActivationStep";

	private static string keyGuaJiSetParam = "keyGuaJiSetParam";

	private static string keyShiLianBossCommit = "keyShiLianBossCommit";

	private static string keyBuyLadderCountCommit = "keyShiLianBossCommit";

	private static string keyStarSoulHideMaxLevel = "keyStarSoulHideMaxLevel";

	private static string keyActivityTuiSong = "keyActivityTuiSong";

	private static string keyIsSet3DView = "keyIsSet3DView";

	private static string keyEquipTunShiQuality = "keyEquipTunShiQuality";

	private static string keyEquipTunShiJie = "keyEquipTunShiJie";

	private static string keyEquipTunShiStar = "keyEquipTunShiStar";

	private static string keyJuHunDecomposeMask = "keyJuHunDecomposeMask";

	private static string keyJuHunDecomposeShowAll = "keyJuHunDecomposeShowAll";

	private static string keySelectHideNoDrop = "keySelectHideNoDrop";

	private static string keySelectGameFrameQualityVeryHigh = "keySelectGameFrameQualityVeryHigh";

	private static string keySelectGameFrameQualityHigh = "keySelectGameFrameQualityHigh";

	private static string keySelectGameFrameQualityMiddle = "keySelectGameFrameQualityMiddle";

	private static string keySelectGameFrameQualityLow = "keySelectGameFrameQualityLow";

	private static string keySelectRoleNumHight = "keySelectRoleNumHight";

	private static string keySelectRoleNumMiddle = "keySelectRoleNumMiddle";

	private static string keySelectRoleNumLow = "keySelectRoleNumLow";

	private static string keySelectRoleNumNone = "keySelectRoleNumNone";

	private static string keySelectHideBossEffect = "keySelectHideBossEffect";

	private static string keySelectHidePlayerEffect = "keySelectHidePlayerEffect";

	private static string keySelectHideNameBoard = "keySelectHideNameBoard";

	private static string keySelectHideTitle = "keySelectHideTitle";

	private static string keySelectHidePlayer = "keySelectHidePlayer";

	private static string keySelectHideMonster = "keySelectHideMonster";

	private static string keyShutWeatherMgr = "keyShutWeatherMgr";

	private static string keyShenShouDouble = "keyShenShouDouble";

	private static string keyLastPlayMethodMessageID = "keyLastPlayMethodMessageID";

	private static string keyLastAccountRequestCharList = "keyLastAccountRequestCharList";

	private static string keyLastDateRequestCharList = "keyLastDateRequestCharList";

	private static string keyCharListData = "keyCharListData";

	private static string keyLastDatePlayVideo = "keyLastDatePlayVideo";

	private static string keyJieYuanDecomposeMask = "keyJieYuanDecomposeMask";

	private static string keyCombatPetEquipDecomposeQualityMask = "keyCombatPetEquipDecomposeQualityMask";

	private static string keyCombatPetEquipDecomposeComponentMask = "keyCombatPetEquipDecomposeComponentMask";

	private static string keyZhanJiaDecomposeMask = "keyZhanJiaDecomposeMask";

	private static string keyWarPetDecomposeSelectAll = "keyWarPetDecomposeSelectAll";

	private static string keyWarPetDecomposeMask = "keyWarPetDecomposeMask";

	private static string keyShengLingSelectBossCount = "keyShengLingSelectBossCount";

	private static string keyTeZhiSift = "keyTeZhiSift";

	private static string keyTeZhiFenJieSift = "keyTeZhiSift";

	private static string keyAutoCombatWhenAFK = "keyAutoCombatWhenAFK";

	private static string keyAutoEncourage = "keyAutoEncourage";

	private static string keyPeaceMiJingAutoEncourage = "keyPeaceMiJingAutoEncourage";

	private static string keyRefuseAutoQuitShield = "keyRefuseAutoQuitShield";

	private static string keyFirstCreateRike = "keyFirstCreateRike";

	private static string FirstGame = "FirstGame";

	private static string AgreeGameAgreement = "AgreeGameAgreement";

	private static string OpenPiLiangRongLian = "OpenPiLianRongLian";

	private static string WarPetOpenPiLiangRongLian = "WarPetOpenPiLiangRongLian";

	private static string NeedRobotTeamMember = "NeedRobotTeamMember";

	private static string keyRuneDecomposeMask = "keyRuneDecomposeMask";

	private static string keyLastTianFuAddPointPos = "keyLastTianFuAddPointPos";

	private static string keyGameQualitySetting = "keyGameQualitySetting";

	private static string keyShenWangZhanJiaCurId = "keyShenWangZhanJiaCurId";

	private static string keyCombatPetCSCurBaseId = "keyCombatPetCSCurBaseId";

	private static string keyShowShenWangZhanJiaCSNextBtn = "keyShowShenWangZhanJiaCSNextBtn";

	private static string keyShowYuanShenExp = "keyShowYuanShenExp";

	private static string keyShenShiFirstSelectId = "keyShenShiFirstSelectId";

	private static string shownMineBubble = "shownMineBubble";

	private static string shownChestBubble = "shownChestBubble";

	private static string keyGuShenDecomposeMask = "keyGuShenDecomposeMask";

	private static string keyNewRegister = "keyNewRegister";

	private static string keyFirstCreateRole = "keyFirstCreateRole";

	private static string keyFirstRecharge = "keyFirstRecharge";

	private static string keyShowMenPai = "keyShowMenPai";

	private static string keyFirstKillBossChuWei = "keyFirstKillBossChuWei";

	private static string keySkipNiuDanAnim = "keySkipNiuDanAnim";

	private static string key120Default2dMode = "key120Default2dMode";

	public static void Init()
	{
		valueSystemBossEffect = PlayerPrefs.GetInt(keySystemBossEffect, 0) > 0;
		valueSystemHideMonster = PlayerPrefs.GetInt(keySystemHideMonster, 0) > 0;
	}

	public static int TeZhiFenJieSift
	{
		get
		{
			return PlayerPrefs.GetInt(keyTeZhiFenJieSift, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyTeZhiFenJieSift, value);
			PlayerPrefs.Save();
		}
	}

	public static int TeZhiSift
	{
		get
		{
			return PlayerPrefs.GetInt(keyTeZhiSift, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyTeZhiSift, value);
			PlayerPrefs.Save();
		}
	}

	public static int ShengLingSelectBossCount
	{
		get
		{
			return PlayerPrefs.GetInt(keyShengLingSelectBossCount, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyShengLingSelectBossCount, value);
			PlayerPrefs.Save();
		}
	}

	public static int LastPlayMethodMessageID
	{
		get
		{
			return PlayerPrefs.GetInt(keyLastPlayMethodMessageID, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyLastPlayMethodMessageID, value);
			PlayerPrefs.Save();
		}
	}

	public static bool HaveLogin
	{
		get
		{
			return PlayerPrefs.GetInt(keyHaveLogin, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keyHaveLogin, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SystemChuJiPingBi
	{
		get
		{
			return PlayerPrefs.GetInt(keySystemChuJiPingBi, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySystemChuJiPingBi, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectGameFrameQualityVeryHigh
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectGameFrameQualityVeryHigh, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectGameFrameQualityVeryHigh, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectGameFrameQualityHigh
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectGameFrameQualityHigh, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectGameFrameQualityHigh, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectGameFrameQualityMiddle
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectGameFrameQualityMiddle, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectGameFrameQualityMiddle, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectGameFrameQualityLow
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectGameFrameQualityLow, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectGameFrameQualityLow, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectRoleNumHight
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectRoleNumHight, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectRoleNumHight, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectRoleNumMiddle
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectRoleNumMiddle, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectRoleNumMiddle, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectRoleNumLow
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectRoleNumLow, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectRoleNumLow, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectRoleNumNone
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectRoleNumNone, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectRoleNumNone, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectHideBossEffect
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectHideBossEffect, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectHideBossEffect, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectHidePlayerEffect
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectHidePlayerEffect, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectHidePlayerEffect, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectHideNameBoard
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectHideNameBoard, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectHideNameBoard, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectHideTitle
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectHideTitle, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectHideTitle, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectHidePlayer
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectHidePlayer, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectHidePlayer, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectHideMonster
	{
		get
		{
			return PlayerPrefs.GetInt(keySelectHideMonster, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectHideMonster, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool ShutWeatherMgr
	{
		get
		{
			return PlayerPrefs.GetInt(keyShutWeatherMgr, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keyShutWeatherMgr, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static int EquipTunShiQuality
	{
		get
		{
			return PlayerPrefs.GetInt(keyEquipTunShiQuality, 2);
		}
		set
		{
			PlayerPrefs.SetInt(keyEquipTunShiQuality, value);
			PlayerPrefs.Save();
		}
	}

	public static int RuneDecomposeMask
	{
		get
		{
			return PlayerPrefs.GetInt(keyRuneDecomposeMask, 7);
		}
		set
		{
			PlayerPrefs.SetInt(keyRuneDecomposeMask, value);
			PlayerPrefs.Save();
		}
	}

	public static int EquipTunShiJie
	{
		get
		{
			return PlayerPrefs.GetInt(keyEquipTunShiJie, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyEquipTunShiJie, value);
			PlayerPrefs.Save();
		}
	}

	public static int EquipTunShiStar
	{
		get
		{
			return PlayerPrefs.GetInt(keyEquipTunShiStar, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyEquipTunShiStar, value);
			PlayerPrefs.Save();
		}
	}

	public static int GuaJiSetParam
	{
		get
		{
			return PlayerPrefs.GetInt(keyGuaJiSetParam, 1023);
		}
		set
		{
			PlayerPrefs.SetInt(keyGuaJiSetParam, value);
			PlayerPrefs.Save();
		}
	}

	public static int JoyStickSet
	{
		get
		{
			return PlayerPrefs.GetInt(string.Empty + keyJoyStickSet, 1);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keyJoyStickSet, value);
			PlayerPrefs.Save();
		}
	}

	public static int RoleNumSet
	{
		get
		{
			return PlayerPrefs.GetInt(string.Empty + keyRoleNumSet, -1);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keyRoleNumSet, value);
			PlayerPrefs.Save();
		}
	}

	public static long ActivityTuiSong
	{
		get
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyActivityTuiSong;
			}
			else
			{
				prefKey += keyActivityTuiSong;
			}
			return long.Parse(PlayerPrefs.GetString(prefKey, "0"));
		}
		set
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyActivityTuiSong;
			}
			else
			{
				prefKey += keyActivityTuiSong;
			}
			PlayerPrefs.SetString(prefKey, value.ToString());
			PlayerPrefs.Save();
		}
	}

	public static int IsLoadAuction
	{
		get
		{
			return PlayerPrefs.GetInt(keyIsLoadAuction, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyIsLoadAuction, value);
			PlayerPrefs.Save();
		}
	}

	public static int IsLoadFriend
	{
		get
		{
			return PlayerPrefs.GetInt(keyIsLoadFriend, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyIsLoadFriend, value);
			PlayerPrefs.Save();
		}
	}

	public static int EffectNumSet
	{
		get
		{
			return PlayerPrefs.GetInt(string.Empty + keyEffectNumSet, 10);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keyEffectNumSet, value);
			PlayerPrefs.Save();
		}
	}

	public static int NameBoardSet
	{
		get
		{
			return PlayerPrefs.GetInt(string.Empty + keyNameBoardSet, 31);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keyNameBoardSet, value);
			PlayerPrefs.Save();
		}
	}

	public static int GameFrameQuality
	{
		get
		{
			string key = string.Empty + keyGameFrameQuality;
			int defaultGameQualitySetting = (int)GameSettingManager.GetDefaultGameQualitySetting();
			return PlayerPrefs.GetInt(key, defaultGameQualitySetting);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keyGameFrameQuality, value);
			PlayerPrefs.Save();
		}
	}

	public static string LastAccount
	{
		get
		{
			return PlayerPrefs.GetString(keyAccount, null);
		}
		set
		{
			if (!PlayerPrefs.HasKey(keyAccount))
			{
				IsCameraViewLockTypeNew = true;
			}
			PlayerPrefs.SetString(keyAccount, value);
			PlayerPrefs.Save();
		}
	}

	public static string LastPsw
	{
		get
		{
			return PlayerPrefs.GetString(keyPsw, null);
		}
		set
		{
			PlayerPrefs.SetString(keyPsw, value);
			PlayerPrefs.Save();
		}
	}

	public static int LastServer
	{
		get
		{
			return PlayerPrefs.GetInt(keyLastServerID, 0);
		}
		set
		{
			if (value != PlayerPrefs.GetInt(keyLastServerID, 0))
			{
				LastDateRequestCharList = 0;
			}
			PlayerPrefs.SetInt(keyLastServerID, value);
			PlayerPrefs.Save();
		}
	}

	public static long LastGuid
	{
		get
		{
			string @string = PlayerPrefs.GetString(keyLastGuid, null);
			if (@string == null)
			{
				return -1L;
			}
			long result;
			if (long.TryParse(@string, out result))
			{
				return result;
			}
			return -1L;
		}
		set
		{
			PlayerPrefs.SetString(keyLastGuid, value.ToString());
			PlayerPrefs.Save();
		}
	}

	public static long CurGuid
	{
		get
		{
			string @string = PlayerPrefs.GetString(keyCurGuid, null);
			if (@string == null)
			{
				return -1L;
			}
			long result;
			if (long.TryParse(@string, out result))
			{
				return result;
			}
			return -1L;
		}
		set
		{
			PlayerPrefs.SetString(keyCurGuid, value.ToString());
			PlayerPrefs.Save();
		}
	}

	public static float SFXVolumeClose
	{
		get
		{
			return PlayerPrefs.GetFloat(keySFXVolumeClose, 0f);
		}
		set
		{
			PlayerPrefs.SetFloat(keySFXVolumeClose, value);
			PlayerPrefs.Save();
		}
	}

	public static float BGMVolumeClose
	{
		get
		{
			return PlayerPrefs.GetFloat(keyBGMVolumeClose, 0f);
		}
		set
		{
			PlayerPrefs.SetFloat(keyBGMVolumeClose, value);
			PlayerPrefs.Save();
		}
	}

	public static float BGMVolume
	{
		get
		{
			return PlayerPrefs.GetFloat(keyBGMVolume, 0.5f);
		}
		set
		{
			PlayerPrefs.SetFloat(keyBGMVolume, value);
			PlayerPrefs.Save();
		}
	}

	public static float SFXVolume
	{
		get
		{
			return PlayerPrefs.GetFloat(keySFXVolume, 0.5f);
		}
		set
		{
			PlayerPrefs.SetFloat(keySFXVolume, value);
			PlayerPrefs.Save();
		}
	}

	public static int SystemMusic
	{
		get
		{
			return PlayerPrefs.GetInt(string.Empty + keySystemMusic, 1);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keySystemMusic, value);
			PlayerPrefs.Save();
		}
	}

	public static int SystemSoundEffect
	{
		get
		{
			return PlayerPrefs.GetInt(string.Empty + keySystemSoundEffect, 1);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keySystemSoundEffect, value);
			PlayerPrefs.Save();
		}
	}

	public static bool SystemSeniorShielding
	{
		get
		{
			return PlayerPrefs.GetInt(keySystemSeniorShielding, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySystemSeniorShielding, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SystemPlayerEffect
	{
		get
		{
			return PlayerPrefs.GetInt(keySystemPlayerEffect, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySystemPlayerEffect, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SystemBossEffect
	{
		get
		{
			return valueSystemBossEffect;
		}
		set
		{
			valueSystemBossEffect = value;
			PlayerPrefs.SetInt(keySystemBossEffect, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool IsCameraViewLockTypeNew
	{
		get
		{
			return PlayerPrefs.GetInt(keyIsCameraViewLockTypeNew, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keyIsCameraViewLockTypeNew, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static int SystemShowOtherPlayerCount
	{
		get
		{
			return PlayerPrefs.GetInt(keySystemHideOtherPlayer, 30);
		}
		set
		{
			PlayerPrefs.SetInt(keySystemHideOtherPlayer, value);
			PlayerPrefs.Save();
		}
	}

	public static bool SystemHideMonster
	{
		get
		{
			return valueSystemHideMonster;
		}
		set
		{
			valueSystemHideMonster = value;
			PlayerPrefs.SetInt(keySystemHideMonster, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SystemHidePlayerModel
	{
		get
		{
			return PlayerPrefs.GetInt(keySystemHidePlayerModel, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySystemHidePlayerModel, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SystemWallVisionEnable
	{
		get
		{
			return PlayerPrefs.GetInt(keySystemWallVision, 1) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySystemWallVision, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SystemNameBoard
	{
		get
		{
			return PlayerPrefs.GetInt(keySystemNameBoard, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySystemNameBoard, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool SystemTitle
	{
		get
		{
			return PlayerPrefs.GetInt(keySystemTitle, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySystemTitle, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static float MainCameraAngleY
	{
		get
		{
			return PlayerPrefs.GetFloat(keyMainCameraAngleY, 45f);
		}
		set
		{
			PlayerPrefs.SetFloat(keyMainCameraAngleY, value);
			PlayerPrefs.Save();
		}
	}

	public static float MainCameraScale
	{
		get
		{
			return PlayerPrefs.GetFloat(keyMainCameraScale, 1.4f);
		}
		set
		{
			PlayerPrefs.SetFloat(keyMainCameraScale, value);
			PlayerPrefs.Save();
		}
	}

	public static string UserID
	{
		set
		{
			PlayerPrefs.SetString(keyUserID, value);
			PlayerPrefs.Save();
		}
	}

	public static bool SystemDamageBoardEnable
	{
		get
		{
			return PlayerPrefs.GetInt(keySystemDamageBoard, 1) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keySystemDamageBoard, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool IsAppFirstRun
	{
		get
		{
			return PlayerPrefs.GetInt(keyAppFirstRun, 1) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keyAppFirstRun, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static string LastTime
	{
		get
		{
			return PlayerPrefs.GetString(keyLastTime, null);
		}
		set
		{
			PlayerPrefs.SetString(keyLastTime, value);
			PlayerPrefs.Save();
		}
	}

	public static bool AutoAcceptCopySceneRequest
	{
		get
		{
			return PlayerPrefs.GetInt(keyAutoAcceptCopySceneRequest, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keyAutoAcceptCopySceneRequest, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool IsSet3DView
	{
		get
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyIsSet3DView;
			}
			else
			{
				prefKey += keyIsSet3DView;
			}
			return PlayerPrefs.GetInt(prefKey, 1) > 0;
		}
		set
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyIsSet3DView;
			}
			else
			{
				prefKey += keyIsSet3DView;
			}
			PlayerPrefs.SetInt(prefKey, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static int AutoCombatRange
	{
		get
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyAutoCombatRange;
			}
			else
			{
				prefKey += keyAutoCombatRange;
			}
			return PlayerPrefs.GetInt(prefKey, 15);
		}
		set
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyAutoCombatRange;
			}
			else
			{
				prefKey += keyAutoCombatRange;
			}
			PlayerPrefs.SetInt(prefKey, value);
			PlayerPrefs.Save();
		}
	}

	public static int EffectMode
	{
		get
		{
			return PlayerPrefs.GetInt(string.Empty + keyEffectMode, 1);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keyEffectMode, value);
			PlayerPrefs.Save();
		}
	}

	public static int AutoCombatHpUseDrug
	{
		get
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyAutoCombatHpUseDrug;
			}
			else
			{
				prefKey += keyAutoCombatHpUseDrug;
			}
			return PlayerPrefs.GetInt(prefKey, 75);
		}
		set
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyAutoCombatHpUseDrug;
			}
			else
			{
				prefKey += keyAutoCombatHpUseDrug;
			}
			PlayerPrefs.SetInt(prefKey, value);
			PlayerPrefs.Save();
		}
	}

	public static int CombatShakeCamera
	{
		get
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyCombatShakeCamera;
			}
			else
			{
				prefKey += keyCombatShakeCamera;
			}
			return PlayerPrefs.GetInt(prefKey, 0);
		}
		set
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyCombatShakeCamera;
			}
			else
			{
				prefKey += keyCombatShakeCamera;
			}
			PlayerPrefs.SetInt(prefKey, value);
			PlayerPrefs.Save();
		}
	}

	public static int BigSkillCamAnim
	{
		get
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyBigSkillCamAnim;
			}
			else
			{
				prefKey += keyBigSkillCamAnim;
			}
			return PlayerPrefs.GetInt(prefKey, 0);
		}
		set
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyBigSkillCamAnim;
			}
			else
			{
				prefKey += keyBigSkillCamAnim;
			}
			PlayerPrefs.SetInt(prefKey, value);
			PlayerPrefs.Save();
		}
	}

	public static int AutoCombatSkillUseDrug
	{
		get
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyAutoCombatSkillUseDrug;
			}
			else
			{
				prefKey += keyAutoCombatSkillUseDrug;
			}
			return PlayerPrefs.GetInt(prefKey, 31);
		}
		set
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyAutoCombatSkillUseDrug;
			}
			else
			{
				prefKey += keyAutoCombatSkillUseDrug;
			}
			PlayerPrefs.SetInt(prefKey, value);
			PlayerPrefs.Save();
		}
	}

	public static string RoleName
	{
		get
		{
			return PlayerPrefs.GetString(keyRoleName, null);
		}
		set
		{
			PlayerPrefs.SetString(keyRoleName, value);
			PlayerPrefs.Save();
		}
	}

	public static int LastLevel
	{
		get
		{
			return PlayerPrefs.GetInt(keyLaseLevel, -1);
		}
		set
		{
			PlayerPrefs.SetInt(keyLaseLevel, value);
			PlayerPrefs.Save();
		}
	}

	public static int UsedSkillValueSymbolJL
	{
		get
		{
			return PlayerPrefs.GetInt(keyUsedSkillValueSymbolJL, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyUsedSkillValueSymbolJL, value);
			PlayerPrefs.Save();
		}
	}

	public static int UsedSkillValueSymbolLX
	{
		get
		{
			return PlayerPrefs.GetInt(keyUsedSkillValueSymbolLX, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyUsedSkillValueSymbolLX, value);
			PlayerPrefs.Save();
		}
	}

	public static int UsedSkillValueSymbolQM
	{
		get
		{
			return PlayerPrefs.GetInt(keyUsedSkillValueSymbolQM, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyUsedSkillValueSymbolQM, value);
			PlayerPrefs.Save();
		}
	}

	public static int UsedSkillValueSymbolQL
	{
		get
		{
			return PlayerPrefs.GetInt(keyUsedSkillValueSymbolQL, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyUsedSkillValueSymbolQL, value);
			PlayerPrefs.Save();
		}
	}

	public static long LastCloseSkillPanelRoleGUIDJL
	{
		get
		{
			string @string = PlayerPrefs.GetString(keyLastCloseSkillPanelRoleIDJL, null);
			if (@string == null)
			{
				return -1L;
			}
			long result;
			if (long.TryParse(@string, out result))
			{
				return result;
			}
			return -1L;
		}
		set
		{
			PlayerPrefs.SetString(keyLastCloseSkillPanelRoleIDJL, value.ToString());
			PlayerPrefs.Save();
		}
	}

	public static long LastCloseSkillPanelRoleGUIDLX
	{
		get
		{
			string @string = PlayerPrefs.GetString(keyLastCloseSkillPanelRoleIDLX, null);
			if (@string == null)
			{
				return -1L;
			}
			long result;
			if (long.TryParse(@string, out result))
			{
				return result;
			}
			return -1L;
		}
		set
		{
			PlayerPrefs.SetString(keyLastCloseSkillPanelRoleIDLX, value.ToString());
			PlayerPrefs.Save();
		}
	}

	public static long LastCloseSkillPanelRoleGUIDQM
	{
		get
		{
			string @string = PlayerPrefs.GetString(keyLastCloseSkillPanelRoleIDQM, null);
			if (@string == null)
			{
				return -1L;
			}
			long result;
			if (long.TryParse(@string, out result))
			{
				return result;
			}
			return -1L;
		}
		set
		{
			PlayerPrefs.SetString(keyLastCloseSkillPanelRoleIDQM, value.ToString());
			PlayerPrefs.Save();
		}
	}

	public static long LastCloseSkillPanelRoleGUIDQL
	{
		get
		{
			string @string = PlayerPrefs.GetString(keyLastCloseSkillPanelRoleIDQL, null);
			if (@string == null)
			{
				return -1L;
			}
			long result;
			if (long.TryParse(@string, out result))
			{
				return result;
			}
			return -1L;
		}
		set
		{
			PlayerPrefs.SetString(keyLastCloseSkillPanelRoleIDQL, value.ToString());
			PlayerPrefs.Save();
		}
	}

	public static string FriendRecentList
	{
		get
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyFriendRecentList;
			}
			else
			{
				prefKey += keyFriendRecentList;
			}
			return PlayerPrefs.GetString(prefKey, null);
		}
		set
		{
			string prefKey = string.Empty;
			if (LastGuid > 0)
			{
				prefKey = prefKey + LastGuid + keyFriendRecentList;
			}
			else
			{
				prefKey += keyFriendRecentList;
			}
			PlayerPrefs.SetString(prefKey, value);
			PlayerPrefs.Save();
		}
	}

	public static string ChatInfos
	{
		get
		{
			return PlayerPrefs.GetString(keyChatInfos, null);
		}
		set
		{
			PlayerPrefs.SetString(keyChatInfos, value);
			PlayerPrefs.Save();
		}
	}

	public static string ChatInfosKey
	{
		get
		{
			return PlayerPrefs.GetString(keyChatInfosKey, null);
		}
		set
		{
			PlayerPrefs.SetString(keyChatInfosKey, value);
			PlayerPrefs.Save();
		}
	}

	public static string SysChatInfos
	{
		get
		{
			return PlayerPrefs.GetString(keySysChatInfos, null);
		}
		set
		{
			PlayerPrefs.SetString(keySysChatInfos, value);
			PlayerPrefs.Save();
		}
	}

	public static string NoReadCountDict
	{
		get
		{
			return PlayerPrefs.GetString(keyNoReadCountDict, null);
		}
		set
		{
			PlayerPrefs.SetString(keyNoReadCountDict, value);
			PlayerPrefs.Save();
		}
	}

	public static string AuctionSearchRecord
	{
		get
		{
			return PlayerPrefs.GetString(keyAuctionSearchRecord, null);
		}
		set
		{
			PlayerPrefs.SetString(keyAuctionSearchRecord, value);
			PlayerPrefs.Save();
		}
	}

	public static int SettingTexture
	{
		get
		{
			return PlayerPrefs.GetInt(string.Empty + keyGraphicSettingTexture, 3);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keyGraphicSettingTexture, value);
			PlayerPrefs.Save();
		}
	}

	public static int SettingShadow
	{
		get
		{
			return PlayerPrefs.GetInt(string.Empty + keyGraphicSettingShadow, 0);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keyGraphicSettingShadow, value);
			PlayerPrefs.Save();
		}
	}

	public static int SettingShader
	{
		get
		{
			return PlayerPrefs.GetInt(string.Empty + keyGraphicSettingShader, 1);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keyGraphicSettingShader, value);
			PlayerPrefs.Save();
		}
	}

	public static int SettingBloom
	{
		get
		{
			return PlayerPrefs.GetInt(string.Empty + keyGraphicSettingBloom, 0);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keyGraphicSettingBloom, value);
			PlayerPrefs.Save();
		}
	}

	public static int SettingBloom2
	{
		get
		{
			return PlayerPrefs.GetInt(string.Empty + keyGraphicSettingBloom2, 0);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keyGraphicSettingBloom2, value);
			PlayerPrefs.Save();
		}
	}

	public static int SettingScene
	{
		get
		{
			return PlayerPrefs.GetInt(string.Empty + keyGraphicSettingScene, 1);
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keyGraphicSettingScene, value);
			PlayerPrefs.Save();
		}
	}

	public static int SettingFps
	{
		get
		{
			return PlayerPrefs.GetInt(keyGraphicSettingFps, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyGraphicSettingFps, value);
			PlayerPrefs.Save();
		}
	}

	public static int SettingClipFar
	{
		get
		{
			return PlayerPrefs.GetInt(keyGraphicSettingClipFar, 120);
		}
		set
		{
			PlayerPrefs.SetInt(keyGraphicSettingClipFar, value);
			PlayerPrefs.Save();
		}
	}

	public static int SettingFogNear
	{
		get
		{
			return PlayerPrefs.GetInt(keyGraphicSettingFogNear, 10);
		}
		set
		{
			PlayerPrefs.SetInt(keyGraphicSettingFogNear, value);
			PlayerPrefs.Save();
		}
	}

	public static int SettingFogFar
	{
		get
		{
			return PlayerPrefs.GetInt(keyGraphicSettingFogFar, 120);
		}
		set
		{
			PlayerPrefs.SetInt(keyGraphicSettingFogFar, value);
			PlayerPrefs.Save();
		}
	}

	public static bool AutoAcceptTeamInvite
	{
		get
		{
			if (PlayerPrefs.GetInt(string.Empty + keyAutoAcceptTeamInvite, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(string.Empty + keyAutoAcceptTeamInvite, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool AutoAcceptTeamApplicant
	{
		get
		{
			if (PlayerPrefs.GetInt(keyAutoAcceptTeamApplicant, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyAutoAcceptTeamApplicant, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool AutoAcceptTeamEnter
	{
		get
		{
			if (PlayerPrefs.GetInt(keyAutoAcceptTeamEnter, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyAutoAcceptTeamEnter, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool AutoAcceptTeamShip
	{
		get
		{
			if (PlayerPrefs.GetInt(keyAutoAcceptTeamShip, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyAutoAcceptTeamShip, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool ChatSettingWorld
	{
		get
		{
			if (PlayerPrefs.GetInt(keyChatSettingWorld, 1) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyChatSettingWorld, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool ChatSettingGuild
	{
		get
		{
			if (PlayerPrefs.GetInt(keyChatSettingGuild, 1) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyChatSettingGuild, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool ChatSettingCurrent
	{
		get
		{
			if (PlayerPrefs.GetInt(keyChatSettingCurrent, 1) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyChatSettingCurrent, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool ChatSettingTeam
	{
		get
		{
			if (PlayerPrefs.GetInt(keyChatSettingTeam, 1) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyChatSettingTeam, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool ChatSettingFormTeam
	{
		get
		{
			if (PlayerPrefs.GetInt(keyChatSettingFromTeam, 1) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyChatSettingFromTeam, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool ChatSettingSystem
	{
		get
		{
			if (PlayerPrefs.GetInt(keyChatSettingSystem, 1) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyChatSettingSystem, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool ChatAPSoundWorld
	{
		get
		{
			if (PlayerPrefs.GetInt(keyChatAutoPlaySoundWorld, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyChatAutoPlaySoundWorld, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool ChatAPSoundGuild
	{
		get
		{
			if (PlayerPrefs.GetInt(keyChatAutoPlaySoundGuild, 1) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyChatAutoPlaySoundGuild, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool ChatAPSoundCurrent
	{
		get
		{
			if (PlayerPrefs.GetInt(keyChatAutoPlaySoundCurrent, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyChatAutoPlaySoundCurrent, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool ChatAPSoundTeam
	{
		get
		{
			if (PlayerPrefs.GetInt(keyChatAutoPlaySoundTeam, 1) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyChatAutoPlaySoundTeam, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static int ChatSoundChannal
	{
		get
		{
			return PlayerPrefs.GetInt(keyChatSoundChannal, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyChatSoundChannal, value);
			PlayerPrefs.Save();
		}
	}

	public static string BillingCallback
	{
		get
		{
			return PlayerPrefs.GetString(keyBilling, string.Empty);
		}
		set
		{
			PlayerPrefs.SetString(keyBilling, value);
		}
	}

	public static int DecomposeMask
	{
		get
		{
			return PlayerPrefs.GetInt(keyDecomposeMask, 2);
		}
		set
		{
			PlayerPrefs.SetInt(keyDecomposeMask, value);
			PlayerPrefs.Save();
		}
	}

	public static int DeviceActivationStep
	{
		get
		{
			return PlayerPrefs.GetInt(keyDeviceActivationStep, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyDeviceActivationStep, value);
			PlayerPrefs.Save();
		}
	}

	public static string ShiLianBossCommit
	{
		get
		{
			return PlayerPrefs.GetString(keyShiLianBossCommit, string.Empty);
		}
		set
		{
			PlayerPrefs.SetString(keyShiLianBossCommit, value);
			PlayerPrefs.Save();
		}
	}

	public static string BuyLadderCountCommit
	{
		get
		{
			return PlayerPrefs.GetString(keyBuyLadderCountCommit, string.Empty);
		}
		set
		{
			PlayerPrefs.SetString(keyBuyLadderCountCommit, value);
			PlayerPrefs.Save();
		}
	}

	public static bool StarSoulHideMaxLevel
	{
		get
		{
			if (PlayerPrefs.GetInt(keyStarSoulHideMaxLevel, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyStarSoulHideMaxLevel, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static int JuHunDecomposeMask
	{
		get
		{
			return PlayerPrefs.GetInt(keyJuHunDecomposeMask, 3);
		}
		set
		{
			PlayerPrefs.SetInt(keyJuHunDecomposeMask, value);
			PlayerPrefs.Save();
		}
	}

	public static bool JuHunDecomposeShowAll
	{
		get
		{
			if (PlayerPrefs.GetInt(keyJuHunDecomposeShowAll, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyJuHunDecomposeShowAll, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool SelectHideNoDrop
	{
		get
		{
			if (PlayerPrefs.GetInt(keySelectHideNoDrop, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keySelectHideNoDrop, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool ShenShouDouble
	{
		get
		{
			if (PlayerPrefs.GetInt(keyShenShouDouble, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyShenShouDouble, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static string LastAccountRequestCharList
	{
		get
		{
			return PlayerPrefs.GetString(keyLastAccountRequestCharList, "");
		}
		set
		{
			PlayerPrefs.SetString(keyLastAccountRequestCharList, value);
			PlayerPrefs.Save();
		}
	}

	public static int LastDateRequestCharList
	{
		get
		{
			return PlayerPrefs.GetInt(keyLastDateRequestCharList, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyLastDateRequestCharList, value);
			PlayerPrefs.Save();
		}
	}

	public static string CharListData
	{
		get
		{
			return PlayerPrefs.GetString(keyCharListData, "");
		}
		set
		{
			LogModule.ErrorLog(value);
			PlayerPrefs.SetString(keyCharListData, value);
			PlayerPrefs.Save();
		}
	}

	public static int LastDatePlayVideo
	{
		get
		{
			return PlayerPrefs.GetInt(keyLastDatePlayVideo, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyLastDatePlayVideo, value);
			PlayerPrefs.Save();
		}
	}

	public static int JieYuanDecomposeMask
	{
		get
		{
			return PlayerPrefs.GetInt(keyJieYuanDecomposeMask, 2);
		}
		set
		{
			PlayerPrefs.SetInt(keyJieYuanDecomposeMask, value);
			PlayerPrefs.Save();
		}
	}

	public static int CombatPetEquipDecomposeQualityMask
	{
		get
		{
			return PlayerPrefs.GetInt(keyCombatPetEquipDecomposeQualityMask, 2);
		}
		set
		{
			PlayerPrefs.SetInt(keyCombatPetEquipDecomposeQualityMask, value);
			PlayerPrefs.Save();
		}
	}

	public static int CombatPetEquipDecomposeComponentMask
	{
		get
		{
			return PlayerPrefs.GetInt(keyCombatPetEquipDecomposeComponentMask, -1);
		}
		set
		{
			PlayerPrefs.SetInt(keyCombatPetEquipDecomposeComponentMask, value);
			PlayerPrefs.Save();
		}
	}

	public static int ZhanJiaDecomposeMask
	{
		get
		{
			return PlayerPrefs.GetInt(keyZhanJiaDecomposeMask, 2);
		}
		set
		{
			PlayerPrefs.SetInt(keyZhanJiaDecomposeMask, value);
			PlayerPrefs.Save();
		}
	}

	public static bool AutoCombatWhenAFK
	{
		get
		{
			return PlayerPrefs.GetInt(keyAutoCombatWhenAFK, 1) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keyAutoCombatWhenAFK, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool AutoEncourage
	{
		get
		{
			return PlayerPrefs.GetInt(keyAutoEncourage, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keyAutoEncourage, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool AutoEncouragePeaceMiJing
	{
		get
		{
			return PlayerPrefs.GetInt(keyPeaceMiJingAutoEncourage, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keyPeaceMiJingAutoEncourage, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool RefuseAutoQuitShield
	{
		get
		{
			return PlayerPrefs.GetInt(keyRefuseAutoQuitShield, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keyRefuseAutoQuitShield, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool IsFirstLogin
	{
		get
		{
			if (PlayerPrefs.GetInt(FirstGame, 1) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(FirstGame, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool IsAgreeGameAgreement
	{
		get
		{
			if (PlayerPrefs.GetInt(AgreeGameAgreement, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(AgreeGameAgreement, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool IsOpenPiLiangRongLian
	{
		get
		{
			if (PlayerPrefs.GetInt(OpenPiLiangRongLian, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(OpenPiLiangRongLian, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool WarPetIsOpenPiLiangRongLian
	{
		get
		{
			if (PlayerPrefs.GetInt(WarPetOpenPiLiangRongLian, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(WarPetOpenPiLiangRongLian, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static bool IsNeedRobotTeamember
	{
		get
		{
			if (PlayerPrefs.GetInt(NeedRobotTeamMember, 1) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(NeedRobotTeamMember, (!value) ? 0 : 1);
			PlayerPrefs.Save();
		}
	}

	public static int LastTianFuAddPointPos
	{
		get
		{
			return PlayerPrefs.GetInt(keyLastTianFuAddPointPos, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyLastTianFuAddPointPos, value);
			PlayerPrefs.Save();
		}
	}

	public static bool GameQualitySetting
	{
		get
		{
			return PlayerPrefs.GetInt(keyGameQualitySetting, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keyGameQualitySetting, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static int ShenWangZhanJiaCurId
	{
		get
		{
			return PlayerPrefs.GetInt(keyShenWangZhanJiaCurId, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyShenWangZhanJiaCurId, value);
			PlayerPrefs.Save();
		}
	}

	public static int CombatPetCSCurBaseId
	{
		get
		{
			return PlayerPrefs.GetInt(keyCombatPetCSCurBaseId, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyCombatPetCSCurBaseId, value);
			PlayerPrefs.Save();
		}
	}

	public static bool ShowShenWangZhanJiaCSNextBtn
	{
		get
		{
			return PlayerPrefs.GetInt(keyShowShenWangZhanJiaCSNextBtn, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keyShowShenWangZhanJiaCSNextBtn, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool IsShowYuanShenExp
	{
		get
		{
			if (PlayerPrefs.GetInt(keyShowYuanShenExp, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keyShowYuanShenExp, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static int ShenShiFirstSelectId
	{
		get
		{
			return PlayerPrefs.GetInt(keyShenShiFirstSelectId, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyShenShiFirstSelectId, value);
			PlayerPrefs.Save();
		}
	}

	public static int ShownMineBubble
	{
		get
		{
			return PlayerPrefs.GetInt(shownMineBubble, 0);
		}
		set
		{
			PlayerPrefs.SetInt(shownMineBubble, value);
			PlayerPrefs.Save();
		}
	}

	public static int ShownChestBubble
	{
		get
		{
			return PlayerPrefs.GetInt(shownChestBubble, 0);
		}
		set
		{
			PlayerPrefs.SetInt(shownChestBubble, value);
			PlayerPrefs.Save();
		}
	}

	public static int GuShenDecomposeMask
	{
		get
		{
			return PlayerPrefs.GetInt(keyGuShenDecomposeMask, 2);
		}
		set
		{
			PlayerPrefs.SetInt(keyGuShenDecomposeMask, value);
			PlayerPrefs.Save();
		}
	}

	public static int NewRegister
	{
		get
		{
			return PlayerPrefs.GetInt(keyNewRegister, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyNewRegister, value);
			PlayerPrefs.Save();
		}
	}

	public static int FirstCreateRole
	{
		get
		{
			return PlayerPrefs.GetInt(keyFirstCreateRole, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyFirstCreateRole, value);
			PlayerPrefs.Save();
		}
	}

	public static bool SkipNiuDanAnim
	{
		get
		{
			if (PlayerPrefs.GetInt(keySkipNiuDanAnim, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(keySkipNiuDanAnim, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool HaveSet2DMode
	{
		get
		{
			if (PlayerPrefs.GetInt(key120Default2dMode, 0) <= 0)
			{
				return false;
			}
			return true;
		}
		set
		{
			PlayerPrefs.SetInt(key120Default2dMode, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static int FirstRecharge
	{
		get
		{
			return PlayerPrefs.GetInt(keyFirstRecharge, 0);
		}
		set
		{
			PlayerPrefs.SetInt(keyFirstRecharge, value);
			PlayerPrefs.Save();
		}
	}

	public static bool IsShowMenPai
	{
		get
		{
			return PlayerPrefs.GetInt(keyShowMenPai, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keyShowMenPai, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static bool FirstKillBossChuWei
	{
		get
		{
			return PlayerPrefs.GetInt(keyFirstKillBossChuWei, 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt(keyFirstKillBossChuWei, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}
}
