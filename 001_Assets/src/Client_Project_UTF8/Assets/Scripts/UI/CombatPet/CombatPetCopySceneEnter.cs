/*
 * Drives the combat-pet stage-select window. It lists the stages of one stage type in a scroll
 * grid, shows star-gift and clear-reward chests, and handles entering, mop-up and buying extra
 * attempts. Awake loads the activity row, binds the widgets, and then calls Start and OnEnable.
 * Start first works out the player's current stage (SetStageParam) and then builds the grid
 * (Init). Switching type through the drop panel calls SetStageType and then Init(false). Events
 * from elsewhere change the current pet base id or refresh the attempt counter, red points and
 * chest states. All of these read the shared m_StageType and m_CombatPetBaseId.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Common;
using Fps_Config;
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Item;
using Games.Mission;
using Games.Role;
using Games.SpawnPoint;
using Gst.World;
using Shark;
using UnityEngine;


/// <summary>
/// Component bound to a prefab through AttributeList slots, so each field is tied to a fixed slot
/// index set in InitInspector.
/// </summary>
public class CombatPetCopySceneEnter : ComponentBase
{
	/// <summary>
	/// Binds each widget field to its AttributeList slot and wires the buttons. The slot indices
	/// are not in order, so changing the prefab's lists means updating these indices.
	/// </summary>
	private void InitInspector()
	{
		// Cached once and passed to every UIItemCtrl.ChangeItem call in the gift tips.
		this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(3701);
		AttributeList attrList = base.GetAttrList();
		this.m_ScrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
		this.m_Grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
		this.m_GridTr = this.m_Grid.transform;
		this.m_UnitPrefab = attrList.m_lstGameObj[2];
		this.m_StageNameLbl = attrList.m_lstLabel[0];
		this.m_DesLbl = attrList.m_lstLabel[1];
		this.m_Gift_1 = attrList.m_lstLabel[2];
		this.m_Gift_2 = attrList.m_lstLabel[3];
		this.m_Gift_3 = attrList.m_lstLabel[4];
		this.m_DropLabel_1 = attrList.m_lstLabel[5];
		// The three drop-panel labels take their text from reward rows 1, 2 and 3. SetStageType
		// later copies one of these texts into the stage name label, so they must be filled before
		// it runs.
		FB_CombatPetReward stageReward = FB_CombatPetRewardProvider.Instance.GetDataById(1);
		this.m_DropLabel_1.text = StrDictionary.GetClientDictionaryString(stageReward.DicId, new object[0]);
		this.m_DropLabel_2 = attrList.m_lstLabel[6];
		stageReward = FB_CombatPetRewardProvider.Instance.GetDataById(2);
		this.m_DropLabel_2.text = StrDictionary.GetClientDictionaryString(stageReward.DicId, new object[0]);
		this.m_DropLabel_3 = attrList.m_lstLabel[7];
		this.m_GiftTipName = attrList.m_lstLabel[8];
		this.m_JoinCount = attrList.m_lstLabel[9];
		stageReward = FB_CombatPetRewardProvider.Instance.GetDataById(3);
		this.m_DropLabel_3.text = StrDictionary.GetClientDictionaryString(stageReward.DicId, new object[0]);
		this.m_Bg = attrList.m_lstSprite[0];
		UICommonTitle uicommonTitle = base.CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[3], true, null);
		// The common title bar owns the close button, which routes through CloseBtnOnClick.
		uicommonTitle.Init(0x24B, true, false, MONEYTYPE.MONEY_COMBAT_PET, MONEYTYPE.MONEY_PEAK, MONEYTYPE.MONEY_COMBAT_BATTLE, MONEYTYPE.MONEY_NO);
		uicommonTitle.closeCallBack = new UICommonTitle.OnClickClose(this.CloseBtnOnClick);
		this.m_DropPanel = attrList.m_lstGameObj[4];
		this.m_GiftEffect_0 = attrList.m_lstGameObj[8];
		this.m_GiftEffect_1 = attrList.m_lstGameObj[5];
		this.m_GiftEffect_2 = attrList.m_lstGameObj[6];
		this.m_GiftEffect_3 = attrList.m_lstGameObj[7];
		this.m_TipUIItemCtrl_1 = base.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[9], true, null);
		this.m_TipUIItemCtrl_2 = base.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[10], true, null);
		this.m_TipPanel = attrList.m_lstGameObj[11];
		this.m_StarGiftEffects = new List<GameObject>();
		this.m_StarGiftEffects.Add(attrList.m_lstGameObj[12]);
		this.m_StarGiftEffects.Add(attrList.m_lstGameObj[13]);
		this.m_StarGiftEffects.Add(attrList.m_lstGameObj[14]);
		this.m_PassRewardEffect = attrList.m_lstGameObj[15];
		this.m_TweenEffects = new List<TweenRotation>();
		this.m_TweenEffects.Add(attrList.m_lstGameObj[16].GetComponent<TweenRotation>());
		this.m_TweenEffects.Add(attrList.m_lstGameObj[17].GetComponent<TweenRotation>());
		this.m_TweenEffects.Add(attrList.m_lstGameObj[18].GetComponent<TweenRotation>());
		this.m_PassRewardTween = attrList.m_lstGameObj[19].GetComponent<TweenRotation>();
		this.m_ChapterEffect = attrList.m_lstGameObj[20];
		// m_ChapterTween sits on the same sprite as m_Bg (sprite slot 0). m_ChapterTwwen2 sits on
		// sprite slot 7, the overlay that Init(false) fades.
		this.m_ChapterTween = attrList.m_lstSprite[0].GetComponent<TweenAlpha>();
		this.m_ChapterEffectBg = attrList.m_lstSprite[7];
		this.m_ChapterTwwen2 = this.m_ChapterEffectBg.GetComponent<TweenAlpha>();
		this.m_Arrow = attrList.m_lstSprite[1];
		this.m_Foreground = attrList.m_lstSprite[2];
		this.m_StarGiftSprs = new List<UISprite>();
		this.m_StarGiftSprs.Add(attrList.m_lstSprite[3]);
		this.m_StarGiftSprs.Add(attrList.m_lstSprite[4]);
		this.m_StarGiftSprs.Add(attrList.m_lstSprite[5]);
		this.m_PassRewardSpr = attrList.m_lstSprite[6];
		this.m_FakeObjTexture = attrList.m_lstTexture[0];
		// Shows the fake-object camera's render target, so the model set up in SetStageType
		// appears in this texture.
		this.m_FakeObjTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.BuyAddCountBtnOnClick)));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.MopUpBtnOnClick)));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.EnterSceneBtnOnClick)));
		attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.DropBtnOnClick)));
		// Buttons 5 to 7 pass their own GameObject, because DropItemOnClick parses the object's
		// name as the stage type to switch to.
		attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(this.DropItemOnClick), attrList.m_lstUIButton[5].gameObject));
		attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(this.DropItemOnClick), attrList.m_lstUIButton[6].gameObject));
		attrList.m_lstUIButton[7].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(this.DropItemOnClick), attrList.m_lstUIButton[7].gameObject));
		attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.PassRewardBtnOnClick)));
		// Buttons 8 to 10 also pass their GameObject; StarGiftBtnOnClick parses its name as the
		// gift index 0, 1 or 2.
		attrList.m_lstUIButton[8].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(this.StarGiftBtnOnClick), attrList.m_lstUIButton[8].gameObject));
		attrList.m_lstUIButton[9].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(this.StarGiftBtnOnClick), attrList.m_lstUIButton[9].gameObject));
		attrList.m_lstUIButton[10].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(this.StarGiftBtnOnClick), attrList.m_lstUIButton[10].gameObject));
		attrList.m_lstUIButton[11].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CloseGiftTip)));
		attrList.m_lstUIButton[12].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CloseGiftTip2)));
	}

	/// <summary>
	/// m_Data must be loaded before Start, because UpdateJoinLabel and the click handlers read it.
	/// InitInspector must run before Start, because SetStageType and Init write to the bound
	/// widgets.
	/// </summary>
	public override void Awake()
	{
		this.m_Data = FB_ActivityBaseProvider.Instance.GetDataById(this.m_ActivityId);
		this.InitInspector();
		this.Start();
		this.OnEnable();
	}

	/// <summary>
	/// Subscribes to the four events this window reacts to; OnDisable removes the same four.
	/// </summary>
	public override void OnEnable()
	{
		// The unit item event carries a pet base id. Its handler overwrites m_CombatPetBaseId, so
		// later enter, mop-up and buy clicks act on the unit that was picked.
		CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_CombatPetCopySceneUnitItem, new Action<int, int>(this.SetCopySceneLimitId));
		CEventManager.Instance.RegisterEvent(EEventType.Event_CombatPetCSUpdate, new Action(this.UpdateInfo));
		CEventManager.Instance.RegisterEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, new Action<FB_CopySceneLimit>(this.UpdateJoinLabel));
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, new Action(this.UpdateJoinLabel2));
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_CombatPetCopySceneUnitItem, new Action<int, int>(this.SetCopySceneLimitId));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CombatPetCSUpdate, new Action(this.UpdateInfo));
		CEventManager.Instance.UnRegisterEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, new Action<FB_CopySceneLimit>(this.UpdateJoinLabel));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, new Action(this.UpdateJoinLabel2));
	}

	/// <summary>
	/// SetStageParam must come first: it fixes m_StageType, m_StageIndex and the locked index that
	/// Init(true) reads to choose the initial m_CombatPetBaseId.
	/// </summary>
	private void Start()
	{
		this.SetStageParam();
		this.Init(true);
	}

	/// <summary>
	/// Rebuilds the grid for m_StageType, reusing existing child rows by position and adding rows
	/// only when there are too few. bFirst is true only from Start; any other call also plays the
	/// chapter transition.
	/// </summary>
	private void Init(bool bFirst = false)
	{
		List<FB_CombatPetScene> listData = FB_CombatPetSceneProvider.Instance.ListData;
		List<FB_CombatPetScene> stageScenes = new List<FB_CombatPetScene>();
		for (int i = 0; i < listData.Count; i++)
		{
			if (listData[i].StageType == this.m_StageType)
			{
				stageScenes.Add(listData[i]);
			}
		}
		// Every row is hidden first, so rows left over from a type with more stages stay hidden.
		for (int j = 0; j < this.m_GridTr.childCount; j++)
		{
			this.m_GridTr.GetChild(j).gameObject.SetActive(false);
		}
		for (int k = 0; k < stageScenes.Count; k++)
		{
			if (stageScenes[k].StageType == this.m_StageType)
			{
				GameObject unitObj;
				// Child k is reused if it exists; otherwise a new row is cloned from the prefab.
				// After this pass the grid has at least stageScenes.Count children.
				if (this.m_GridTr.childCount <= k)
				{
					unitObj = NGUITools.AddChild(this.m_Grid.gameObject, this.m_UnitPrefab, false);
				}
				else
				{
					unitObj = this.m_GridTr.GetChild(k).gameObject;
				}
				unitObj.SetActive(true);
				CombatPetCopySceneUnit combatPetCopySceneUnit = base.CheckAndAddComp<CombatPetCopySceneUnit>(unitObj, true, null);
				// Row label is type and 1-based position, e.g. type 2, k = 2 gives "2-3".
				string unitName = string.Format("{0}-{1}", this.m_StageType, k + 1);
				combatPetCopySceneUnit.Init(stageScenes[k], unitName, k, this.m_StageIndex);
				if (bFirst)
				{
					// On the first build, the unit matching the locked 1-based stage index becomes
					// the current pet base, so the counter and buttons start on the player's
					// current stage.
					if (k + 1 == GameManager.gameManager.PlayerDataPool.m_combatPetData.m_LockStageIndex)
					{
						this.m_CombatPetBaseId = stageScenes[k].CombatPetBaseId;
					}
				}
			}
		}
		this.m_Grid.Reposition();
		this.m_ScrollView.ResetPosition();
		// The scroll offset is only applied when the shown type is the selected type, because
		// m_SelectStageIndex refers to rows of that type.
		if (GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageType == this.m_StageType)
		{
			// Example: selected index 4 and cellHeight 100 give -(3 × 100) + 230 = -70. That is
			// below 0, so it is kept, and the view is offset by 70.
			int scrollOffset = (int)(-(int)((GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageIndex - 1) * this.m_Grid.cellHeight) - -230);
			// A positive value would scroll past the top, so it is clamped to 0.
			if (scrollOffset > 0)
			{
				scrollOffset = 0;
			}
			else if (scrollOffset < (float)(-260) - this.m_Grid.cellHeight * (float)(stageScenes.Count - 6))
			{
				scrollOffset = -260 - (int)this.m_Grid.cellHeight * (stageScenes.Count - 6);
			}
			UIManager.SetScrollViewOffset(this.m_ScrollView, -scrollOffset, false, 0f);
		}
		this.UpdateJoinLabel(null);
		this.UpdateGiftBtn();
		if (!bFirst)
		{
			// m_ChapterEffectBg takes the old background sprite before m_Bg is switched at the end
			// of Init. Both alpha tweens restart from their first frame, so they animate from the
			// previous background.
			this.m_ChapterEffectBg.spriteName = this.m_Bg.spriteName;
			this.m_ChapterEffect.SetActive(false);
			// Turning the effect off and then on restarts it, even if it was already active.
			this.m_ChapterEffect.SetActive(true);
			this.m_ChapterTween.ResetToBeginning();
			this.m_ChapterTween.PlayForward();
			this.m_ChapterTwwen2.ResetToBeginning();
			this.m_ChapterTwwen2.PlayForward();
		}
		// Pooled builder: it must be recycled after ToString. The result is e.g. "bg_2" for type
		// 2.
		StringBuilder myStrBuilder = MyStrBuilder.Get();
		myStrBuilder.Append("bg_");
		myStrBuilder.Append(this.m_StageType);
		string bgSpriteName = myStrBuilder.ToString();
		MyStrBuilder.Recycle(myStrBuilder);
		this.m_Bg.spriteName = bgSpriteName;
	}

	private void SetCopySceneLimitId(int nId, int nCombatPetBaseId)
	{
		this.m_CombatPetBaseId = nCombatPetBaseId;
	}

	/// <summary>
	/// Opens the buy-attempts window for the current unit's copy scene. If the pet base or the
	/// copy-scene row is missing, it does nothing beyond the click sound.
	/// </summary>
	private void BuyAddCountBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		FB_CombatPetBase petBase = FB_CombatPetBaseProvider.Instance.GetDataById(this.m_CombatPetBaseId);
		if (petBase == null)
		{
			return;
		}
		FB_CopySceneLimit copyScene = FB_CopySceneLimitProvider.Instance.GetDataById(petBase.CopySceneId);
		if (copyScene == null)
		{
			return;
		}
		// The copy-scene row is only sent through the event after the window has loaded, so the
		// window has a listener when the event fires.
		UIManager.ShowUI(228, delegate(bool bSync, object[] vParams)
		{
			CEventManager.Instance.FireEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, copyScene, null);
		}, new object[0]);
	}

	/// <summary>
	/// Checks, in order: the selected type matches the shown type, the activity data exists, the
	/// current scene allows it, the player's level meets the mop-up requirement, and the current
	/// unit has at least one star. Then, based on today's attempts, it opens either the buy window
	/// or the mop-up window.
	/// </summary>
	private void MopUpBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageType != this.m_StageType)
		{
			MessageTipManager.ShowTips(2030914, new object[0]);
			return;
		}
		if (this.m_Data == null)
		{
			return;
		}
		FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
		if (sceneClass == null)
		{
			return;
		}
		FB_CombatPetBase petBase = FB_CombatPetBaseProvider.Instance.GetDataById(this.m_CombatPetBaseId);
		if (petBase == null)
		{
			return;
		}
		FB_CopySceneLimit copyScene = FB_CopySceneLimitProvider.Instance.GetDataById(petBase.CopySceneId);
		if (copyScene == null)
		{
			return;
		}
		// The same scene-type and scene-id test as in EnterSceneBtnOnClick, but with its own tip.
		if (sceneClass.Type == 2 || sceneClass.SceneID == 101)
		{
			MessageTipManager.ShowTips(24018, new object[0]);
			return;
		}
		// If there is no mop-up row, the limit stays -1, so the level check always passes.
		int limitLevel = -1;
		FB_MopUpBase mopUpBase = FB_MopUpBaseProvider.Instance.GetDataById(this.m_Data.MopUpID);
		if (mopUpBase != null)
		{
			limitLevel = mopUpBase.LimitLvl;
		}
		if (GameManager.gameManager.PlayerDataPool.AttrData.Level < limitLevel)
		{
			MessageTipManager.ShowTips(24042, new object[]
			{
				limitLevel
			});
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.m_combatPetData.GetStarNumById(this.m_CombatPetBaseId) <= 0)
		{
			MessageTipManager.ShowTips(86000, new object[0]);
			return;
		}
		// Both mission values are split the same way. The digits above the last two (value / 100)
		// are compared with CheckRefreshTime's day result; the last two digits (value % 100) are a
		// count. E.g. 1234503 gives 12345 and 3.
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)copyScene.MDId);
		int missionDataById2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)copyScene.BuyAttendTimesMDID);
		int refreshDay = TimeCheckHelp.CheckRefreshTime(missionDataById / 100, ERefreshType.ERT_Day);
		bool isCountUsedUp;
		// Attempts count as used up only when both the used stamp is current and the remaining
		// count is zero. If the bought stamp is stale, bought attempts count as zero: Rounds 3,
		// used 3 gives 0 left. Otherwise bought ones add to Rounds: Rounds 3, bought 1, used 3
		// gives 1 left.
		if (missionDataById / 100 != refreshDay)
		{
			isCountUsedUp = false;
		}
		else if (missionDataById2 / 100 != refreshDay)
		{
			if (this.m_Data.Rounds - missionDataById % 100 != 0)
			{
				isCountUsedUp = false;
			}
			else
			{
				isCountUsedUp = true;
			}
		}
		else if (this.m_Data.Rounds + missionDataById2 % 100 - missionDataById % 100 != 0)
		{
			isCountUsedUp = false;
		}
		else
		{
			isCountUsedUp = true;
		}
		if (isCountUsedUp)
		{
			UIManager.ShowUI(228, delegate(bool bSync, object[] vParams)
			{
				CEventManager.Instance.FireEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, copyScene, null);
			}, new object[0]);
			return;
		}
		// A zero value for the used-attempts entry shows a tip instead of opening the mop-up
		// window.
		if (missionDataById == 0)
		{
			MessageTipManager.ShowTips(2003272, new object[0]);
			return;
		}
		// The mop-up window receives the copy-scene row, the activity row and the pet base id once
		// it has loaded.
		UIManager.ShowUI(225, delegate(bool bSync, object[] vParam)
		{
			CEventManager.Instance.FireEvent<FB_CopySceneLimit, FB_ActivityBase, int>(EEventType.Event_InitMopUpNeedUI, copyScene, this.m_Data, this.m_CombatPetBaseId, null);
		}, new object[0]);
	}

	/// <summary>
	/// Runs the checks in order: selected type, activity data, pet base, current scene, copy-scene
	/// row, minimum level, scene permission, and copy-scene cooldown (the cooldown check itself may
	/// show feedback). Then it applies the same attempt count as MopUpBtnOnClick. If no attempts
	/// are left, it opens the buy window instead of entering.
	/// </summary>
	private void EnterSceneBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageType != this.m_StageType)
		{
			MessageTipManager.ShowTips(2030913, new object[0]);
			return;
		}
		if (this.m_Data == null)
		{
			return;
		}
		FB_CombatPetBase petBase = FB_CombatPetBaseProvider.Instance.GetDataById(this.m_CombatPetBaseId);
		if (petBase == null)
		{
			return;
		}
		FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
		if (sceneClass == null)
		{
			return;
		}
		FB_CopySceneLimit copyScene = FB_CopySceneLimitProvider.Instance.GetDataById(petBase.CopySceneId);
		if (copyScene == null)
		{
			return;
		}
		if (petBase.MinLvl > GameManager.gameManager.PlayerDataPool.AttrData.Level)
		{
			MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(8548, new object[]
			{
				""
			}));
			return;
		}
		if (!sceneClass.CanEnterCopyScene)
		{
			MessageTipManager.ShowTips(2003188, new object[0]);
			return;
		}
		if (sceneClass.Type == 2 || sceneClass.SceneID == 101)
		{
			MessageTipManager.ShowTips(24021, new object[0]);
			return;
		}
		if (GameManager.gameManager.IsCopySceneCD(copyScene.Id, true))
		{
			return;
		}
		bool canEnter = false;
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)copyScene.MDId);
		int missionDataById2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)copyScene.BuyAttendTimesMDID);
		int refreshDay = TimeCheckHelp.CheckRefreshTime(missionDataById / 100, ERefreshType.ERT_Day);
		// A stale used-attempts stamp means nothing has been used since the day's refresh, so
		// entry is allowed with no count check.
		if (missionDataById / 100 != refreshDay)
		{
			canEnter = true;
		}
		else if (missionDataById2 / 100 != refreshDay)
		{
			if (this.m_Data.Rounds - missionDataById % 100 != 0)
			{
				canEnter = true;
			}
			else
			{
				UIManager.ShowUI(228, delegate(bool bSync, object[] vParams)
				{
					CEventManager.Instance.FireEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, copyScene, null);
				}, new object[0]);
			}
		}
		else if (this.m_Data.Rounds + missionDataById2 % 100 - missionDataById % 100 != 0)
		{
			canEnter = true;
		}
		else
		{
			UIManager.ShowUI(228, delegate(bool bSync, object[] vParams)
			{
				CEventManager.Instance.FireEvent<FB_CopySceneLimit>(EEventType.Event_InitBuyCopySceneCountUI, copyScene, null);
			}, new object[0]);
		}
		// The stage choice is sent before the copy-scene request. The base id is also stored
		// locally for use once the player is inside.
		if (canEnter)
		{
			CG_EnterCombatPetScene cg_EnterCombatPetScene = new CG_EnterCombatPetScene();
			cg_EnterCombatPetScene.LevelId = petBase.ID;
			NetworkSystem.Instance.SendMessage(cg_EnterCombatPetScene);
			CG_RequestGoToCopyScene cg_RequestGoToCopyScene = new CG_RequestGoToCopyScene();
			cg_RequestGoToCopyScene.CopySceneId = copyScene.Id;
			NetworkSystem.Instance.SendMessage(cg_RequestGoToCopyScene);
			GameManager.gameManager.PlayerDataPool.m_combatPetData.CurrentCopySceneBaseId = petBase.ID;
		}
	}

	/// <summary>
	/// Toggles the stage-type drop panel; the arrow is flipped vertically while the panel is closed
	/// and left unflipped while it is open.
	/// </summary>
	private void DropBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (this.m_DropPanel.activeSelf)
		{
			this.m_DropPanel.SetActive(false);
			this.m_Arrow.flip = UIBasicSprite.Flip.Vertically;
		}
		else
		{
			this.m_DropPanel.SetActive(true);
			this.m_Arrow.flip = UIBasicSprite.Flip.Nothing;
		}
	}

	private void DropItemOnClick(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		int orginValue = 1;
		// The button name must parse as an integer stage type; otherwise the click only plays the
		// sound.
		if (!int.TryParse(go.name, out orginValue))
		{
			return;
		}
		if (this.m_StageType == orginValue)
		{
			this.CloseDropPanel();
			return;
		}
		// SetStageType must run before Init, because Init filters scenes by m_StageType and names
		// the background after it.
		this.SetStageType(orginValue);
		this.Init(false);
		this.CloseDropPanel();
	}

	/// <summary>
	/// Switches the shown type and refreshes the model, the gift thresholds, the star progress bar
	/// and the stage name. Out-of-range values are clamped to 1..3. Calling it with the current
	/// type does nothing, which is why m_StageType starts at -1.
	/// </summary>
	private void SetStageType(int nIndex)
	{
		if (this.m_StageType == nIndex)
		{
			return;
		}
		this.m_StageType = nIndex;
		if (this.m_StageType < 1)
		{
			this.m_StageType = 1;
		}
		else if (this.m_StageType > 3)
		{
			this.m_StageType = 3;
		}
		FB_CombatPetReward stageReward = FB_CombatPetRewardProvider.Instance.GetDataById(this.m_StageType);
		if (stageReward != null)
		{
			// The fake object is created once and then re-initialised with each type's model id.
			if (this.m_FakeObj == null)
			{
				this.m_FakeObj = new FakeObject();
			}
			this.m_FakeObj.initFakeObject(stageReward.FakeObjectId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, -1);
			this.m_Gift_1.text = stageReward.GetStarLimitList(0).ToString();
			this.m_Gift_2.text = stageReward.GetStarLimitList(1).ToString();
			this.m_Gift_3.text = stageReward.GetStarLimitList(2).ToString();
			int starCount = 0;
			List<int> stageTypeStarNum = GameManager.gameManager.PlayerDataPool.m_combatPetData.m_StageTypeStarNum;
			// Types with no entry in the star list count as zero stars, which guards the index
			// below.
			if (stageTypeStarNum.Count >= this.m_StageType)
			{
				starCount = stageTypeStarNum[this.m_StageType - 1];
			}
			// Progress bar width, in three bands. With limits 10, 20 and 30: 5 stars gives 5/10 ×
			// 126 = 63; 15 stars gives 189 + 5/10 × 132 = 255; 25 stars gives 384 + 66 = 450.
			// Above the third limit the width is left as it was.
			if (starCount <= stageReward.GetStarLimitList(0))
			{
				this.m_Foreground.width = (int)((float)starCount / (float)stageReward.GetStarLimitList(0) * 126f);
			}
			else if (starCount <= stageReward.GetStarLimitList(1))
			{
				this.m_Foreground.width = (int)(189f + (float)(starCount - stageReward.GetStarLimitList(0)) / (float)(stageReward.GetStarLimitList(1) - stageReward.GetStarLimitList(0)) * 132f);
			}
			else if (starCount <= stageReward.GetStarLimitList(2))
			{
				this.m_Foreground.width = (int)(384f + (float)(starCount - stageReward.GetStarLimitList(1)) / (float)(stageReward.GetStarLimitList(2) - stageReward.GetStarLimitList(1)) * 132f);
			}
			// The stage name reuses the matching drop label text loaded in InitInspector.
			if (this.m_StageType == 1)
			{
				this.m_StageNameLbl.text = this.m_DropLabel_1.text;
			}
			else if (this.m_StageType == 2)
			{
				this.m_StageNameLbl.text = this.m_DropLabel_2.text;
			}
			else if (this.m_StageType == 3)
			{
				this.m_StageNameLbl.text = this.m_DropLabel_3.text;
			}
			this.UpdateRedPoint();
		}
	}

	private void CloseDropPanel()
	{
		this.m_DropPanel.SetActive(false);
		this.m_Arrow.flip = UIBasicSprite.Flip.Vertically;
	}

	private void CloseBtnOnClick()
	{
		UIManager.CloseUI(587, true, false, null, new object[0]);
	}

	/// <summary>
	/// A reached and unclaimed gift sends a claim request. A reached but claimed gift only plays
	/// the sound. An unreached gift opens a tip listing its items.
	/// </summary>
	private void StarGiftBtnOnClick(GameObject go)
	{
		int giftIndex = -1;
		if (!int.TryParse(go.name, out giftIndex))
		{
			return;
		}
		FB_CombatPetReward stageReward = FB_CombatPetRewardProvider.Instance.GetDataById(this.m_StageType);
		if (stageReward == null)
		{
			return;
		}
		List<int> stageTypeStarNum = GameManager.gameManager.PlayerDataPool.m_combatPetData.m_StageTypeStarNum;
		int starCount = 0;
		if (stageTypeStarNum.Count >= this.m_StageType)
		{
			starCount = stageTypeStarNum[this.m_StageType - 1];
		}
		int starLimitList = stageReward.GetStarLimitList(giftIndex);
		if (starCount >= starLimitList)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
			// Claim parameter packs the type and threshold: type 2 with threshold 15 gives 20015.
			int rewardParam = this.m_StageType * 10000 + starLimitList;
			// A value of 1 in the rewards table marks this type's gift as already claimed, so no
			// request is sent.
			if (GameManager.gameManager.PlayerDataPool.m_combatPetData.m_CombatPetRewards[this.m_StageType - 1][giftIndex] == 1)
			{
				return;
			}
			CG_CombatPetReward cg_CombatPetReward = new CG_CombatPetReward();
			cg_CombatPetReward.Type = 1;
			cg_CombatPetReward.RewardParam = rewardParam;
			NetworkSystem.Instance.SendMessage(cg_CombatPetReward);
		}
		else
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
			FB_SYHBonusByStage stageBonus = FB_SYHBonusByStageProvider.Instance.GetDataById(stageReward.GetBonusIndexList(giftIndex));
			if (stageBonus == null)
			{
				return;
			}
			this.m_TipPanel.SetActive(true);
			// The tip is moved under the chest that was clicked; indices outside 0..2 keep the
			// last position.
			if (giftIndex == 0)
			{
				this.m_TipPanel.transform.Find("Position").localPosition = new Vector3(-263f, -17f, 0f);
			}
			else if (giftIndex == 1)
			{
				this.m_TipPanel.transform.Find("Position").localPosition = new Vector3(-69f, -17f, 0f);
			}
			else if (giftIndex == 2)
			{
				this.m_TipPanel.transform.Find("Position").localPosition = new Vector3(124f, -17f, 0f);
			}
			this.m_GiftTipName.text = StrDictionary.GetClientDictionaryString(2030902, new object[]
			{
				starLimitList
			});
			// Only the first two bonus items have a slot; any later entries are skipped.
			for (int i = 0; i < stageBonus.ItemIDListLength; i++)
			{
				CItem item = new CItem();
				item.ItemId = stageBonus.GetItemIDList(i);
				item.m_nItemCount = stageBonus.GetItemNumList(i);
				if (i == 0)
				{
					this.m_TipUIItemCtrl_1.ChangeItem(item, this.m_BitNum);
					this.m_TipUIItemCtrl_1.SetBtnOnClickNoneBtnAndNoneGetPath();
				}
				else if (i == 1)
				{
					this.m_TipUIItemCtrl_2.ChangeItem(item, this.m_BitNum);
					this.m_TipUIItemCtrl_2.SetBtnOnClickNoneBtnAndNoneGetPath();
				}
			}
		}
	}

	/// <summary>
	/// The clear reward can be claimed once every scene of the shown type has been passed. Until
	/// then a click shows its contents, and after it has been claimed a click does nothing.
	/// </summary>
	private void PassRewardBtnOnClick()
	{
		FB_CombatPetReward stageReward = FB_CombatPetRewardProvider.Instance.GetDataById(this.m_StageType);
		if (stageReward == null)
		{
			return;
		}
		SMDCombatPetSceneData combatPetUnits = GameManager.gameManager.PlayerDataPool.m_combatPetData.m_CombatPetUnits;
		int sceneCount = 0;
		List<FB_CombatPetScene> listData = FB_CombatPetSceneProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			if (listData[i].StageType == this.m_StageType)
			{
				sceneCount++;
			}
		}
		bool isPassRewarded = false;
		// Types with no unit entry count as not claimed and not passed, which guards the indexing.
		if (combatPetUnits.CombatPetUnits.Count >= this.m_StageType)
		{
			isPassRewarded = combatPetUnits.CombatPetUnits[this.m_StageType - 1].IsPassReward;
		}
		if (isPassRewarded)
		{
			return;
		}
		if (combatPetUnits.CombatPetUnits.Count >= this.m_StageType && combatPetUnits.CombatPetUnits[this.m_StageType - 1].PassListId.Count >= sceneCount)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
			CG_CombatPetReward cg_CombatPetReward = new CG_CombatPetReward();
			cg_CombatPetReward.Type = 2;
			cg_CombatPetReward.RewardParam = this.m_StageType;
			NetworkSystem.Instance.SendMessage(cg_CombatPetReward);
		}
		else
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
			FB_SYHBonusByStage stageBonus = FB_SYHBonusByStageProvider.Instance.GetDataById(stageReward.PassReward);
			if (stageBonus == null)
			{
				return;
			}
			this.m_TipPanel.SetActive(true);
			this.m_TipPanel.transform.Find("Position").localPosition = new Vector3(-202f, 57f, 0f);
			this.m_GiftTipName.text = StrDictionary.GetClientDictionaryString(2030903, new object[0]);
			for (int j = 0; j < stageBonus.ItemIDListLength; j++)
			{
				CItem item = new CItem();
				item.ItemId = stageBonus.GetItemIDList(j);
				item.m_nItemCount = stageBonus.GetItemNumList(j);
				if (j == 0)
				{
					this.m_TipUIItemCtrl_1.ChangeItem(item, this.m_BitNum);
					this.m_TipUIItemCtrl_1.SetBtnOnClickNoneBtn();
				}
				else if (j == 1)
				{
					this.m_TipUIItemCtrl_2.ChangeItem(item, this.m_BitNum);
					this.m_TipUIItemCtrl_2.SetBtnOnClickNoneBtn();
				}
			}
		}
	}

	/// <summary>
	/// Both close buttons hide the same tip panel; only this one plays a sound.
	/// </summary>
	private void CloseGiftTip()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		this.m_TipPanel.SetActive(false);
	}

	private void CloseGiftTip2()
	{
		this.m_TipPanel.SetActive(false);
	}

	/// <summary>
	/// Works out the player's current stage from the progress data and the scene table, then writes
	/// it to the lock and select fields of the shared pet data. The progress list's length is taken
	/// as the current type, and the passed count of its last entry as the stage index.
	/// </summary>
	private void SetStageParam()
	{
		SMDCombatPetSceneData combatPetUnits = GameManager.gameManager.PlayerDataPool.m_combatPetData.m_CombatPetUnits;
		if (combatPetUnits == null)
		{
			return;
		}
		int stageType = 1;
		int stageIndex = 0;
		if (combatPetUnits.CombatPetUnits != null && combatPetUnits.CombatPetUnits.Count > 0)
		{
			stageType = combatPetUnits.CombatPetUnits.Count;
			stageIndex = combatPetUnits.CombatPetUnits[stageType - 1].PassListId.Count;
		}
		List<FB_CombatPetScene> listData = FB_CombatPetSceneProvider.Instance.ListData;
		List<FB_CombatPetScene> stageScenes = new List<FB_CombatPetScene>();
		for (int i = 0; i < listData.Count; i++)
		{
			if (listData[i].StageType == stageType)
			{
				stageScenes.Add(listData[i]);
			}
		}
		bool isNextStageOpen = false;
		// All scenes of this type are passed. The first scene of the next type is checked: if its
		// pet base and copy-scene rows exist and the player's level meets MinLvl, the player moves
		// to stage 1 of that type.
		if (stageIndex >= stageScenes.Count)
		{
			int nextStageType = stageType + 1;
			FB_CombatPetScene fb_CombatPetScene = null;
			for (int j = 0; j < listData.Count; j++)
			{
				if (listData[j].StageType == nextStageType)
				{
					fb_CombatPetScene = listData[j];
					FB_CombatPetBase nextStagePetBase = FB_CombatPetBaseProvider.Instance.GetDataById(fb_CombatPetScene.CombatPetBaseId);
					if (nextStagePetBase == null || FB_CopySceneLimitProvider.Instance.GetDataById(nextStagePetBase.CopySceneId) == null || GameManager.gameManager.PlayerDataPool.AttrData.Level < nextStagePetBase.MinLvl)
					{
						break;
					}
					isNextStageOpen = true;
					break;
				}
			}
		}
		else if (stageType == 1 && stageIndex == 0 && stageScenes.Count > 0)
		{
			FB_CombatPetBase firstPetBase = FB_CombatPetBaseProvider.Instance.GetDataById(stageScenes[0].CombatPetBaseId);
			if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= firstPetBase.MinLvl)
			{
				stageIndex++;
			}
		}
		else
		{
			// Finds the last passed scene (1-based index stageIndex) and moves to the next one
			// when it exists and the player's level allows it. E.g. 3 of 8 passed: k = 2 is
			// checked, and index 4 is chosen if scene k = 3's MinLvl is met.
			for (int k = 0; k < stageScenes.Count; k++)
			{
				if (stageType == stageScenes[k].StageType && k + 1 == stageIndex)
				{
					FB_CombatPetBase curPetBase = FB_CombatPetBaseProvider.Instance.GetDataById(stageScenes[k].CombatPetBaseId);
					if (curPetBase == null || FB_CopySceneLimitProvider.Instance.GetDataById(curPetBase.CopySceneId) == null)
					{
						break;
					}
					int nextIndex = k + 1;
					if (nextIndex >= stageScenes.Count)
					{
						break;
					}
					FB_CombatPetBase nextPetBase = FB_CombatPetBaseProvider.Instance.GetDataById(stageScenes[nextIndex].CombatPetBaseId);
					if (nextPetBase == null || GameManager.gameManager.PlayerDataPool.AttrData.Level < nextPetBase.MinLvl)
					{
						break;
					}
					stageIndex++;
					break;
				}
			}
		}
		if (isNextStageOpen)
		{
			stageIndex = 1;
			stageType++;
		}
		// SetStageType clamps the type, so the stored lock and select values use m_StageType, not
		// the local stageType.
		this.SetStageType(stageType);
		this.m_StageIndex = stageIndex;
		GameManager.gameManager.PlayerDataPool.m_combatPetData.m_LockStageType = this.m_StageType;
		GameManager.gameManager.PlayerDataPool.m_combatPetData.m_LockStageIndex = this.m_StageIndex;
		GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageType = this.m_StageType;
		GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageIndex = this.m_StageIndex;
	}

	/// <summary>
	/// Returns today's bought extra attempts. It returns 0 when there is no row, when the row has
	/// no purchase entry (-1), or when the purchase stamp is from an earlier refresh.
	/// </summary>
	private int GetAddJoninCount(FB_CopySceneLimit m_CopySceneData)
	{
		if (m_CopySceneData == null)
		{
			return 0;
		}
		if (m_CopySceneData.BuyAttendTimesMDID == -1)
		{
			return 0;
		}
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
		int refreshDay = TimeCheckHelp.CheckRefreshTime(missionDataById / 100, ERefreshType.ERT_Day);
		int result;
		if (missionDataById / 100 != refreshDay)
		{
			result = 0;
		}
		else
		{
			result = missionDataById % 100;
		}
		return result;
	}

	/// <summary>
	/// Each drop label and the stage name label must have a child named "RedPoint"; the stage
	/// name's point reflects all types together.
	/// </summary>
	private void UpdateRedPoint()
	{
		this.m_DropLabel_1.transform.Find("RedPoint").gameObject.SetActive(GameManager.gameManager.PlayerDataPool.m_combatPetData.CheckCombatPetCopySceneRedPointByStageType(1));
		this.m_DropLabel_2.transform.Find("RedPoint").gameObject.SetActive(GameManager.gameManager.PlayerDataPool.m_combatPetData.CheckCombatPetCopySceneRedPointByStageType(2));
		this.m_DropLabel_3.transform.Find("RedPoint").gameObject.SetActive(GameManager.gameManager.PlayerDataPool.m_combatPetData.CheckCombatPetCopySceneRedPointByStageType(3));
		this.m_StageNameLbl.transform.Find("RedPoint").gameObject.SetActive(GameManager.gameManager.PlayerDataPool.m_combatPetData.CheckAllCombatPetCopySceneRedPoint());
	}

	/// <summary>
	/// Shows used/max attempts, where max is Rounds plus today's bought attempts. E.g. Rounds 3 and
	/// 1 bought gives max 4, and 4 used shows "4/4" in the first colour. A used count above max is
	/// shown as 0. Nothing is shown until m_CombatPetBaseId points at a valid pet base.
	/// </summary>
	private void UpdateJoinLabel(FB_CopySceneLimit tab)
	{
		FB_CombatPetBase petBase = FB_CombatPetBaseProvider.Instance.GetDataById(this.m_CombatPetBaseId);
		if (petBase == null)
		{
			return;
		}
		FB_CopySceneLimit data = FB_CopySceneLimitProvider.Instance.GetDataById(petBase.CopySceneId);
		int addJoninCount = this.GetAddJoninCount(data);
		int joinedCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)this.m_Data.JoinCountId) % 100;
		int maxCount = this.m_Data.Rounds + addJoninCount;
		if (joinedCount > maxCount)
		{
			joinedCount = 0;
		}
		if (joinedCount >= maxCount)
		{
			this.m_JoinCount.text = string.Format("[FF5D6B]{0}/{1}[-]", joinedCount, maxCount);
		}
		else
		{
			this.m_JoinCount.text = string.Format("[5FFFB9]{0}/{1}[-]", joinedCount, maxCount);
		}
	}

	private void UpdateJoinLabel2()
	{
		this.UpdateJoinLabel(null);
	}

	/// <summary>
	/// Handles the combat-pet update event by refreshing the attempt counter, the red points and
	/// all chest states.
	/// </summary>
	private void UpdateInfo()
	{
		this.UpdateJoinLabel(null);
		this.UpdateRedPoint();
		this.UpdateGiftBtn();
	}

	private void UpdateGiftBtn()
	{
		for (int i = 0; i < this.m_StarGiftSprs.Count; i++)
		{
			this.SetStarGiftBtn(i);
		}
		this.SetPassRewardBtn();
	}

	/// <summary>
	/// Sets the look of one star chest (index 0..2). Claimed chests show the open sprite with
	/// effects off. Reached but unclaimed chests show effects and rotation. Unreached chests show
	/// the closed sprite with effects off.
	/// </summary>
	private void SetStarGiftBtn(int nIndex)
	{
		if (nIndex < 0 || nIndex > 2)
		{
			return;
		}
		FB_CombatPetReward stageReward = FB_CombatPetRewardProvider.Instance.GetDataById(this.m_StageType);
		if (stageReward == null)
		{
			return;
		}
		List<int> stageTypeStarNum = GameManager.gameManager.PlayerDataPool.m_combatPetData.m_StageTypeStarNum;
		int starCount = 0;
		if (stageTypeStarNum.Count >= this.m_StageType)
		{
			starCount = stageTypeStarNum[this.m_StageType - 1];
		}
		int starLimitList = stageReward.GetStarLimitList(nIndex);
		if (starCount >= starLimitList)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
			if (GameManager.gameManager.PlayerDataPool.m_combatPetData.m_CombatPetRewards[this.m_StageType - 1][nIndex] == 1)
			{
				this.m_StarGiftSprs[nIndex].spriteName = string.Format("xiangzi_{0}_open", nIndex);
				this.m_StarGiftEffects[nIndex].SetActive(false);
				this.m_TweenEffects[nIndex].enabled = false;
			}
			else
			{
				this.m_StarGiftEffects[nIndex].SetActive(true);
				// Effects are created only when the container has no children, so repeated
				// refreshes don't stack copies.
				if (this.m_StarGiftEffects[nIndex].transform.childCount == 0)
				{
					string path = string.Format("WSUIeffect/WS_UI_ZCFB_baoxiang_0{0}_01", nIndex + 1);
					EffectManager.Instance.CreateEffect(path, this.m_StarGiftEffects[nIndex], 0, "GiftEffect_01", -1, null, false);
					path = string.Format("WSUIeffect/WS_UI_ZCFB_baoxiang_0{0}_02", nIndex + 1);
					EffectManager.Instance.CreateEffect(path, this.m_StarGiftEffects[nIndex], 0, "GiftEffect_02", -1, null, false);
				}
				this.m_TweenEffects[nIndex].enabled = true;
				this.m_StarGiftSprs[nIndex].spriteName = string.Format("xiangzi_{0}", nIndex);
			}
		}
		else
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
			FB_SYHBonusByStage stageBonus = FB_SYHBonusByStageProvider.Instance.GetDataById(stageReward.GetBonusIndexList(nIndex));
			if (stageBonus == null)
			{
				return;
			}
			this.m_StarGiftSprs[nIndex].spriteName = string.Format("xiangzi_{0}", nIndex);
			this.m_StarGiftEffects[nIndex].SetActive(false);
			this.m_TweenEffects[nIndex].enabled = false;
		}
	}

	/// <summary>
	/// Sets the clear-reward chest the same way: it shows the open sprite once claimed, and effects
	/// and rotation only when every scene of the type is passed but not yet claimed.
	/// </summary>
	private void SetPassRewardBtn()
	{
		FB_CombatPetReward stageReward = FB_CombatPetRewardProvider.Instance.GetDataById(this.m_StageType);
		if (stageReward == null)
		{
			return;
		}
		SMDCombatPetSceneData combatPetUnits = GameManager.gameManager.PlayerDataPool.m_combatPetData.m_CombatPetUnits;
		int sceneCount = 0;
		List<FB_CombatPetScene> listData = FB_CombatPetSceneProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			if (listData[i].StageType == this.m_StageType)
			{
				sceneCount++;
			}
		}
		bool isPassRewarded = false;
		if (combatPetUnits.CombatPetUnits.Count >= this.m_StageType)
		{
			isPassRewarded = combatPetUnits.CombatPetUnits[this.m_StageType - 1].IsPassReward;
		}
		if (isPassRewarded)
		{
			this.m_PassRewardSpr.spriteName = "xiangzi_3_open";
			this.m_PassRewardEffect.SetActive(false);
			this.m_PassRewardTween.enabled = false;
		}
		else
		{
			this.m_PassRewardSpr.spriteName = "xiangzi_3";
			if (combatPetUnits.CombatPetUnits.Count >= this.m_StageType && combatPetUnits.CombatPetUnits[this.m_StageType - 1].PassListId.Count >= sceneCount)
			{
				this.m_PassRewardEffect.SetActive(true);
				if (this.m_PassRewardEffect.transform.childCount == 0)
				{
					EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZCFB_baoxiang_04_01", this.m_PassRewardEffect, 0, "GiftEffect_01", -1, null, false);
					EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZCFB_baoxiang_04_02", this.m_PassRewardEffect, 0, "GiftEffect_02", -1, null, false);
				}
				this.m_PassRewardTween.enabled = true;
			}
			else
			{
				this.m_PassRewardEffect.SetActive(false);
				this.m_PassRewardTween.enabled = false;
			}
		}
	}

	/// <summary>
	/// Activity row loaded in Awake from m_ActivityId; it supplies Rounds, MopUpID and JoinCountId.
	/// </summary>
	private FB_ActivityBase m_Data;

	/// <summary>
	/// -1 until Init(true) or the unit item event sets it; handlers do nothing while no pet base
	/// row matches.
	/// </summary>
	private int m_CombatPetBaseId = -1;

	/// <summary>
	/// Currently shown type, kept within 1..3 by SetStageType after its first call.
	/// </summary>
	private int m_StageType = -1;

	/// <summary>
	/// 1-based position of the player's current stage within its type, passed to every grid row.
	/// </summary>
	private int m_StageIndex;

	private UIScrollView m_ScrollView;

	private UIGrid m_Grid;

	private Transform m_GridTr;

	private GameObject m_UnitPrefab;

	private UILabel m_StageNameLbl;

	private UILabel m_DesLbl;

	private UILabel m_Gift_1;

	private UILabel m_Gift_2;

	private UILabel m_Gift_3;

	private GameObject m_GiftEffect_0;

	private GameObject m_GiftEffect_1;

	private GameObject m_GiftEffect_2;

	private GameObject m_GiftEffect_3;

	private UILabel m_GiftTipName;

	private UILabel m_DropLabel_1;

	private UILabel m_DropLabel_2;

	private UILabel m_DropLabel_3;

	private UISprite m_Bg;

	private GameObject m_DropPanel;

	private UISprite m_Arrow;

	private UITexture m_FakeObjTexture;

	private FakeObject m_FakeObj;

	private UIItemCtrl m_TipUIItemCtrl_1;

	private UIItemCtrl m_TipUIItemCtrl_2;

	private GameObject m_TipPanel;

	private UILabel m_JoinCount;

	private UISprite m_Foreground;

	/// <summary>
	/// m_StarGiftSprs, m_StarGiftEffects and m_TweenEffects are parallel lists indexed by gift
	/// index 0..2.
	/// </summary>
	private List<UISprite> m_StarGiftSprs;

	private List<GameObject> m_StarGiftEffects;

	private List<TweenRotation> m_TweenEffects;

	private UISprite m_PassRewardSpr;

	private GameObject m_PassRewardEffect;

	private TweenRotation m_PassRewardTween;

	private GameObject m_ChapterEffect;

	private TweenAlpha m_ChapterTween;

	private UISprite m_ChapterEffectBg;

	private TweenAlpha m_ChapterTwwen2;

	private int m_ActivityId = 70;

	private int m_BitNum = -1;
}
