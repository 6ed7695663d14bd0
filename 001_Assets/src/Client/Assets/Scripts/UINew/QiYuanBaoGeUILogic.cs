/*
 * Runs the main draw window. It asks the server for the window's data, shows a display model, a
 * fixed reward item and the configured reward icons, counts down the free-draw timer each frame,
 * and sends draw requests. The static m_isInAnim flag blocks further draw requests once one has
 * been sent. When the player lacks draw items, ShortageInNumber prices the gap from a shop row and
 * sends the draw after a confirmation that the player can switch off. Three child panels are bound
 * here, and the award-record panel reads the last reply stored by the event handler.
 */
using Fantasy;
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class QiYuanBaoGeUILogic : ComponentBase
{
	private UITexture FakeTexture;

	private Games.FakeObject.FakeObject FakeObj;

	private RewardPreviewPanel m_RewardPreviewPanel;

	private AwardRecordPanel m_AwardRecordPanel;

	private KeepsakeExchangePanel m_KeepsakeExchangePanel;

	private GameObject m_RedPoint1;

	private GameObject m_RedPoint10;

	private GameObject m_FreeQiYuan;

	private GameObject m_RedPointXinWu;

	private UILabel m_FreeTime;

	private UILabel m_QiFuLightValue;

	private UILabel m_QiYuanValueProgress;

	private UILabel m_RoleName;

	private UIProgressBar m_ProgressBar;

	private UIItemCtrl m_RewardItemCtrl;

	private double m_LeftTime;

	private GC_OpenQiYuanBaoGe_Ret m_vMsg;

	/// <summary>
	/// This is static so the static click handlers can read and set it. It is set after each draw
	/// request is sent and cleared in OnEnable.
	/// </summary>
	public static bool m_isInAnim;

	private UIGrid m_rewardShowGrid;

	private void InitInspector()
	{
		AttributeList attrList = GetAttrList();
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickRewardPreview));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickLotteryProbability));
		attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickAwardRecord));
		attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickKeepsakeExchange));
		attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickQiYuan1));
		attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(OnClickQiYuan10));
		FakeTexture = attrList.m_lstTexture[0];
		// The texture shows the output of the active scene's fake-object camera.
		FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
		m_RewardPreviewPanel = this.CheckAndAddComp<RewardPreviewPanel>(attrList.m_lstGameObj[0]);
		m_AwardRecordPanel = this.CheckAndAddComp<AwardRecordPanel>(attrList.m_lstGameObj[1]);
		m_KeepsakeExchangePanel = this.CheckAndAddComp<KeepsakeExchangePanel>(attrList.m_lstGameObj[2]);
		m_RedPoint1 = attrList.m_lstGameObj[3];
		m_RedPoint10 = attrList.m_lstGameObj[4];
		m_FreeQiYuan = attrList.m_lstGameObj[5];
		m_ProgressBar = attrList.m_lstGameObj[6].GetComponent<UIProgressBar>();
		m_RedPointXinWu = attrList.m_lstGameObj[7];
		// Index 8 is skipped here because OnEnable binds it as the reward item control.
		m_rewardShowGrid = attrList.m_lstGameObj[9].GetComponent<UIGrid>();
		m_FreeTime = attrList.m_lstLabel[0];
		m_QiFuLightValue = attrList.m_lstLabel[1];
		m_QiYuanValueProgress = attrList.m_lstLabel[2];
		m_RoleName = attrList.m_lstLabel[3];
	}

	public override void Awake()
	{
		InitInspector();
		OnEnable();
		Start();
		// Registers a per-frame update timer; Update advances the free-draw countdown.
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		OnDisable();
		if (FakeObj != null)
		{
			FakeObj.HideFakeObj();
		}
	}

	private void Start()
	{
	}

	public override void OnEnable()
	{
		m_isInAnim = false;
		CG_OpenQiYuanBaoGe_Ask vMsg = new CG_OpenQiYuanBaoGe_Ask();
		NetworkSystem.Instance.SendMessage(vMsg);

		// read GetData
		int modelId = 0;
		FB_SYHQiYuanBaoGe fB_SYHQiYuanBaoGe = null;
		// Picks the table row whose Param equals the server's QiYuanBaoGeFreshType. If no row
		// matches, the last row read is kept, and modelId follows the same row.
		foreach (KeyValuePair<int, FB_SYHQiYuanBaoGe> fb in FB_SYHQiYuanBaoGeProvider.Instance.GetData())
		{
			fB_SYHQiYuanBaoGe = fb.Value;
			modelId = fB_SYHQiYuanBaoGe.Model;
			if (fB_SYHQiYuanBaoGe.Param == GameManager.gameManager.ServerCfg.QiYuanBaoGeFreshType)
			{
				break;
			}
		}
		FakeObj = new Games.FakeObject.FakeObject();
		FakeObj.initFakeObject(modelId, GameManager.gameManager.ActiveScene.FakeObjTrans, Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, -1);
		FakeObj.PlayLeisureAnim(true);
		// Both timestamps are multiplied by 10000 to turn milliseconds into DateTime ticks, so the
		// difference gives the free-draw seconds left. A zero or negative result means the free
		// draw is available.
		DateTime dateTime = new DateTime(GameManager.gameManager.PlayerDataPool.QiYuanBaoGeFreeEndTime * 10000);
		DateTime d = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		TimeSpan timeSpan = dateTime - d;
		m_LeftTime = timeSpan.TotalSeconds;
		CItem cItem = new CItem();
		cItem.ItemId = fB_SYHQiYuanBaoGe.GetItemIdList(0);
		cItem.ItemCount = 1;
		m_RewardItemCtrl = this.CheckAndAddComp<UIItemCtrl>(GetAttrList().m_lstGameObj[8]);
		m_RewardItemCtrl.ChangeItem(cItem, Utils.GetBitNumOfItemShowTypeList(17003));
		m_RewardItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
		m_RewardItemCtrl.SetItemQuality();
		m_RoleName.text = fB_SYHQiYuanBaoGe.ShenPuName;
		UpdateQiYuanValue();
		UpdateRedPoint();
		UpdateXinWuRedPoint();
		// When the cached UI info equals 99, the exchange panel opens right away.
		if (UIManager.GetCacheUIInfo() == 99)
		{
			OnClickKeepsakeExchange();
		}
		CEventManager.Instance.RegisterEvent<GC_OpenQiYuanBaoGe_Ret>(EEventType.Event_QiYuanBaoGe_AwardRecord, OnEvent_QiYuanBaoGe_AwardRecord);

		int rewardIndex = 0;
		// Entries with a negative id are skipped, and the rest are packed into consecutive grid
		// children; ids 5, -1, 8 fill children 0 and 1. Leftover children are hidden below, and
		// the grid needs at least one child per kept entry.
		for (int i = 0; i < fB_SYHQiYuanBaoGe.ShowItemIdListLength; i++)
		{
			if (fB_SYHQiYuanBaoGe.GetShowItemIdList(i) >= 0)
			{
				GameObject rewardObj = m_rewardShowGrid.transform.GetChild(rewardIndex).gameObject;
				if (!rewardObj.activeSelf)
				{
					rewardObj.SetActive(true);
				}
				UIItemCtrl uIItemCtrl = this.CheckAndAddComp<UIItemCtrl>(rewardObj);
				CItem cItem2 = new CItem();
				cItem2.ItemId = fB_SYHQiYuanBaoGe.GetShowItemIdList(i);
				cItem2.ItemCount = fB_SYHQiYuanBaoGe.GetShowItemNumList(i);
				uIItemCtrl.ChangeItem(cItem2, Utils.GetBitNumOfItemShowTypeList(17003));
				uIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
				uIItemCtrl.SetItemQuality();
				rewardIndex++;
			}
		}
		for (int i = rewardIndex; i < m_rewardShowGrid.transform.childCount; i++)
		{
			m_rewardShowGrid.transform.GetChild(i).gameObject.SetActive(false);
		}
  }

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<GC_OpenQiYuanBaoGe_Ret>(EEventType.Event_QiYuanBaoGe_AwardRecord, OnEvent_QiYuanBaoGe_AwardRecord);
	}

	public override void Update()
	{
		if (m_LeftTime > 0.0)
		{
			// Splits the whole seconds left into hours, minutes and seconds; 3725.4 gives 1, 2 and
			// 5 and the text "01:02:05". deltaTime is subtracted after the text is set.
			int hours = (int)m_LeftTime / 3600;
			int minutes = ((int)m_LeftTime - hours * 3600) / 60;
			int seconds = (int)m_LeftTime % 60;
			m_FreeTime.text = StrDictionary.GetClientDictionaryString(30076011, string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, seconds));
			m_FreeTime.gameObject.SetActive(value: true);
			m_FreeQiYuan.SetActive(value: false);
			m_LeftTime -= (double)Time.deltaTime;
		}
		else
		{
			m_FreeTime.gameObject.SetActive(value: false);
			m_FreeQiYuan.SetActive(value: true);
		}
		// Red points are refreshed every frame, so they follow backpack changes and the timer
		// reaching zero.
		UpdateRedPoint();
	}

    #region 按钮事件
    private void OnClickClose()
	{
		UIManager.CloseUI(652);
	}

	private void OnClickRewardPreview()
	{
		UIAnimationUtil.AddPopUIAnimation(2, m_RewardPreviewPanel.gameObject);
		m_RewardPreviewPanel.Init();
	}

	private void OnClickLotteryProbability()
	{
		foreach (KeyValuePair<int, FB_SYHQiYuanBaoGe> fb in FB_SYHQiYuanBaoGeProvider.Instance.GetData())
		{
			FB_SYHQiYuanBaoGe value = fb.Value;
			if (value.Param == GameManager.gameManager.ServerCfg.QiYuanBaoGeFreshType)
			{
				break;
			}
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		LogModule.DebugLog(GameManager.gameManager.ServerCfg.QiYuanBaoGeFreshType);
		// The help text depends only on whether the fresh type is 2.
		string vRightText = StrDictionary.GetClientDictionaryString((GameManager.gameManager.ServerCfg.QiYuanBaoGeFreshType == 2) ? 30076014 : 30076015);
		string vLeftText = StrDictionary.GetClientDictionaryString(30076005);
		HelpTipsUI.OpenWaitBox(vRightText, vLeftText, NGUIText.Alignment.Left);
	}

	private void OnClickAwardRecord()
	{
		m_AwardRecordPanel.SetRootObjActive(active: true);
		m_AwardRecordPanel.Init(m_vMsg.QiYuanBaoGeBigRecord);
	}

	private void OnClickKeepsakeExchange()
	{
		UIAnimationUtil.AddPopUIAnimation(2, m_KeepsakeExchangePanel.gameObject);
		m_KeepsakeExchangePanel.Init(this);
		// OnEnable is called after Init, so the template is hidden and the update event is
		// registered.
		m_KeepsakeExchangePanel.OnEnable();
	}

	public static void OnClickQiYuan1()
	{
		if (!m_isInAnim)
		{
			// Uses the same millisecond-to-tick conversion as OnEnable. While free time remains, a
			// draw needs at least one item 105103028 and is sent as request type 1; otherwise the
			// free draw is requested as type 0.
			DateTime dateTime = new DateTime(GameManager.gameManager.PlayerDataPool.QiYuanBaoGeFreeEndTime * 10000);
			DateTime d = new DateTime(ServerTimeHelper.CurServerTime * 10000);
			DateTime dateTime2 = dateTime;
			TimeSpan timeSpan = dateTime2 - d;
			if (timeSpan.TotalSeconds > 0.0)
			{
				if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(105103028) > 0)
				{
					CG_QiYuanBaoGe_Ask cG_QiYuanBaoGe_Ask = new CG_QiYuanBaoGe_Ask();
					cG_QiYuanBaoGe_Ask.RequestType = 1;
					NetworkSystem.Instance.SendMessage(cG_QiYuanBaoGe_Ask);
					m_isInAnim = true;
				}
				else
				{
					// The player is short by exactly one item, so one is priced with request type
					// 1.
					ShortageInNumber(1, 1);
				}
			}
			else
			{
				CG_QiYuanBaoGe_Ask cG_QiYuanBaoGe_Ask = new CG_QiYuanBaoGe_Ask();
				cG_QiYuanBaoGe_Ask.RequestType = 0;
				NetworkSystem.Instance.SendMessage(cG_QiYuanBaoGe_Ask);
				m_isInAnim = true;
			}
		}
	}

	public static void OnClickQiYuan10()
	{
		if (!m_isInAnim)
		{
			int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(105103028);
			if (itemCountByDataId >= 20)
			{
				CG_QiYuanBaoGe_Ask cG_QiYuanBaoGe_Ask = new CG_QiYuanBaoGe_Ask();
				cG_QiYuanBaoGe_Ask.RequestType = 2;
				NetworkSystem.Instance.SendMessage(cG_QiYuanBaoGe_Ask);
				m_isInAnim = true;
			}
			else
			{
				// Holding 7 items gives ShortageInNumber(13, 2), which prices the 13 missing.
				ShortageInNumber(20 - itemCountByDataId, 2);
			}
		}
	}

	/// <summary>
	/// pay is needCount times the PayGold of shop row 1000080. type is sent unchanged as
	/// RequestType, so the purchased draw matches the button pressed.
	/// </summary>
	public static void ShortageInNumber(int needCount, int type)
	{
		FB_ShopItem fB_ShopItem = FB_ShopItemProvider.Instance.GetDataById(1000080);
		int pay = fB_ShopItem.PayGold * needCount;
		// Once QiYuanBaoGeBuyNotice is set, the confirmation box is skipped, and the draw is sent
		// straight away if YuanBao covers pay.
		if (GameManager.gameManager.PlayerDataPool.QiYuanBaoGeBuyNotice)
		{
			if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= pay)
			{
				CG_QiYuanBaoGe_Ask cG_QiYuanBaoGe_Ask = new CG_QiYuanBaoGe_Ask();
				cG_QiYuanBaoGe_Ask.RequestType = type;
				NetworkSystem.Instance.SendMessage(cG_QiYuanBaoGe_Ask);
				m_isInAnim = true;
			}
			else
			{
				MessageTipManager.ShowTips(4757);
			}
		}
		else
		{
			FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(105103028);
			// On confirm, YuanBao is checked again at that moment. The box option is saved into
			// QiYuanBaoGeBuyNotice only when the request is sent.
			MessageBoxLogic.OpenOptionOkCancelBox(StrDictionary.GetClientDictionaryString(7901, dataById.Name, pay, needCount), null, delegate(object option)
			{
				if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= pay)
				{
					CG_QiYuanBaoGe_Ask cG_QiYuanBaoGe_Ask2 = new CG_QiYuanBaoGe_Ask();
					cG_QiYuanBaoGe_Ask2.RequestType = type;
					NetworkSystem.Instance.SendMessage(cG_QiYuanBaoGe_Ask2);
					m_isInAnim = true;
					GameManager.gameManager.PlayerDataPool.QiYuanBaoGeBuyNotice = (bool)option;
				}
				else
				{
					MessageTipManager.ShowTips(4757);
				}
			}, null, StrDictionary.GetClientDictionaryString(2120031));
		}
	}

	private void UpdateQiYuanValue()
	{
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_CKKSC07);
		int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(105103028);
		m_QiFuLightValue.text = itemCountByDataId.ToString();
		// The progress counter is shown out of 100: 37 gives "37/100" and a bar at 0.37, and
		// values above 100 clamp the bar to full.
		m_QiYuanValueProgress.text = missionDataById + "/100";
		m_ProgressBar.value = Mathf.Clamp01((float)missionDataById * 0.01f);
	}

	private void UpdateRedPoint()
	{
		int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(105103028);
		// The single-draw point shows when the free draw is ready or 1 to 19 items are held. The
		// ten-draw point shows at 20 or more, matching the 20 items OnClickQiYuan10 needs.
		m_RedPoint1.SetActive(m_LeftTime <= 0.0 || (itemCountByDataId > 0 && itemCountByDataId < 20));
		m_RedPoint10.SetActive(itemCountByDataId >= 20);
	}

	public void UpdateXinWuRedPoint()
	{
		m_RedPointXinWu.SetActive(GameManager.gameManager.UpAndRedPointManager.CheckXinWuDuiHuanShop());
	}

	/// <summary>
	/// Keeps the latest reply so OnClickAwardRecord can pass its big-record list to the record
	/// panel.
	/// </summary>
	private void OnEvent_QiYuanBaoGe_AwardRecord(GC_OpenQiYuanBaoGe_Ret vMsg)
	{
		m_vMsg = vMsg;
	}
	#endregion
}
