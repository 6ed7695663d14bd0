// GfxEventType: static class of constants, written from its uses in 16 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	/// <summary>
	/// These are compile-time constants, so each caller has the number copied in when it is built.
	/// Changing a value means rebuilding everything that uses it.
	/// </summary>
	public static class GfxEventType
	{
		/// <summary>
		/// The ids run without gaps from 0 to 62 and each one is distinct. The names up to 61 are
		/// in alphabetical order, so inserting a new name in that order would shift every later
		/// number.
		/// </summary>
		public const int Gfx_AndroidBackToLogin = 0;
		public const int Gfx_BackToLoginUI = 1;
		public const int Gfx_BeginAutoCombat = 2;
		public const int Gfx_BeginAutoOnMainMissionPathSearch = 3;
		public const int Gfx_CloseUpdateUI = 4;
		public const int Gfx_EnterPowerSave = 5;
		public const int Gfx_ExitPowerSave = 6;
		public const int Gfx_GestureMouseUp = 7;
		public const int Gfx_HideJoyStick = 8;
		public const int Gfx_JoyStickMouseDrag = 9;
		public const int Gfx_JoyStickMouseUp = 10;
		public const int Gfx_MobaiItemDestroy = 11;
		public const int Gfx_OnBindPhoneAccount = 12;
		public const int Gfx_OnCareraFinishChat = 13;
		public const int Gfx_OnCreateMeshControlHelper = 14;
		public const int Gfx_OnEndOfSpeech = 15;
		public const int Gfx_OnGetPhoneAreaCode = 16;
		public const int Gfx_OnLastShotFinish = 17;
		public const int Gfx_OnOppoVipInfo = 18;
		public const int Gfx_OnPayCallBack = 19;
		public const int Gfx_OnPhoneBindCheck = 20;
		public const int Gfx_OnRemoveMeshControlHelper = 21;
		public const int Gfx_OnRequestJPushId = 22;
		public const int Gfx_OnRequestOrderId = 23;
		public const int Gfx_OnRequestPaymentVerify = 24;
		/// <summary>
		/// SceneLogicDestroy is 25 and SceneLogicStart is 26 only because of the alphabetical
		/// order, not the order of calls. The number says nothing about when an event fires.
		/// </summary>
		public const int Gfx_OnSceneLogicDestroy = 25;
		public const int Gfx_OnSceneLogicStart = 26;
		public const int Gfx_OnShenWangDianCameraFinish = 27;
		public const int Gfx_OnSwitchAccountSuccess = 28;
		public const int Gfx_OnVerifyCodeCheck = 29;
		/// <summary>
		/// The five PillarLogic ids, 30 to 34, sit together only because their names sort together.
		/// </summary>
		public const int Gfx_PillarLogicAwake = 30;
		public const int Gfx_PillarLogicDestroy = 31;
		public const int Gfx_PillarLogicDisable = 32;
		public const int Gfx_PillarLogicEnable = 33;
		public const int Gfx_PillarLogicStart = 34;
		public const int Gfx_RefreshUpdateChangeIsFrame = 35;
		public const int Gfx_RefreshUpdateUIProgress = 36;
		public const int Gfx_ReleaseJoyStick = 37;
		public const int Gfx_RequestRealNameInfo = 38;
		public const int Gfx_ResetChatWindow = 39;
		public const int Gfx_SDKLoginFail = 40;
		public const int Gfx_SDKLoginSuccess = 41;
		public const int Gfx_SDKLoginUserRealNameInfoWithUserTypeAndCpdPi = 42;
		public const int Gfx_SetSceneSpecialEffectState = 43;
		public const int Gfx_SetSceneSpeicalModelAndEffectState = 44;
		public const int Gfx_ShowExitGameMsgBox = 45;
		public const int Gfx_ShowJoyStick = 46;
		public const int Gfx_ShowTakePhotoUI = 47;
		public const int Gfx_ShowTips = 48;
		public const int Gfx_SkipEcho = 49;
		public const int Gfx_SkipStory = 50;
		public const int Gfx_SocketConnectException = 51;
		public const int Gfx_SwitchAccountSystem = 52;
		public const int Gfx_UpdateBatteryStateNow = 53;
		public const int Gfx_UpdateCameraOnChat = 54;
		public const int Gfx_UpdateOppoLaunchStat = 55;
		public const int Gfx_USChatBubbleOnload = 56;
		public const int Gfx_USSetMainPlayer = 57;
		public const int Gfx_USSetWing = 58;
		public const int Gfx_USShowTxtStory = 59;
		public const int Gfx_USStoryPurseControl = 60;
		public const int Gfx_USTransmit = 61;
		/// <summary>
		/// This one follows the alphabetical run at the next free number. Adding new ids at 63 and
		/// above keeps every existing value unchanged.
		/// </summary>
		public const int Gfx_USStoryEnd = 62;
	}
}
