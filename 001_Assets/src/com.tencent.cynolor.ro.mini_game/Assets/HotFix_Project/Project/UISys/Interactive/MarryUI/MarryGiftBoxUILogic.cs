/*
 * Drives the marriage gift box panel: the player's own gift (a first reward and two daily rewards
 * with claimed marks, red dots and effects), the partner's gift timer, and a partner preview
 * FakeObject drawn into m_FakeTex. Awake binds widgets through InitAttr, attaches the fake-object
 * camera's texture and fills the reward items. InitGiftInfo redraws from PlayerDataPool and
 * MarryBaseData on each enable and whenever Event_UpdateMarryGiftPanelInfo fires. Handlers check
 * local state and show a tip on refusal, otherwise sending CG_BuyOrSignMarryGift_Ask (type 1 buy,
 * 2 daily, 3 first) or CG_AskForMarryGift.
 */
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class MarryGiftBoxUILogic : ComponentBase
{
  private UITexture m_FakeTex;
  private UISprite m_NoPartnerSp;
  private UILabel m_PartnerNameLabel;
  public FakeObject m_FakeObj;
  private UILabel m_MyGiftTimeLabel;
  private UIButton m_FirstBtn;
  private UIButton m_EveryDayBtn;
  private UILabel m_FirstBtnLabel;
  private UILabel m_EveryBtnLabel;
  private UILabel m_PartnerGiftTimeLabel;
  private UIButton m_BuyGiftBtn;
  private UIButton m_MarryBtn;
  private UIButton m_RequestGiftBtn;
  private UILabel m_MyGiftStatusLabel;
  private UIItemCtrl m_FirstItem;
  private UIItemCtrl m_DaliyItem1;
  private UIItemCtrl m_DaliyItem2;
  private GameObject m_FirstSign;
  private GameObject m_DaliySign1;
  private GameObject m_DaliySign2;
  private GameObject m_FirstRed;
  private GameObject m_DaliyRed;
  private GameObject m_FirstEffect;
  private GameObject m_DaliyEffect;
  /// <summary>
  /// Bit count for item show type list 11502, passed to every ChangeItem call in InitItem.
  /// </summary>
  private int m_BitNum;

  /// <summary>
  /// These shortcuts read through the singletons on each access, so they give the current values.
  /// </summary>
  private Obj_MainPlayer vMainPlayer => Singleton<ObjManager>.Instance.MainPlayer;

  private PlayerData vPlayData => GameManager.gameManager.PlayerDataPool;

  private MarryBaseData vMarryData => GameManager.gameManager.PlayerDataPool.MarryBaseData;

  /// <summary>
  /// InitAttr must run first, because the texture and the items are set on widgets it binds.
  /// </summary>
  public override void Awake()
  {
    this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(11502);
    this.InitAttr();
    this.m_FakeTex.mainTexture = (Texture) GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
    this.InitItem();
    this.OnEnable();
  }

  private void InitItem()
  {
    // Row 3 lists three items: index 0 is shown as the first reward, indices 1 and 2 as the two
    // daily rewards, each with no click button and no get path.
    FB_MarryShowItem dataById = FB_MarryShowItemProvider.Instance.GetDataById(3);
    CItem newitem1 = new CItem();
    newitem1.ItemId = dataById.GetItemIDList(0);
    newitem1.ItemCount = dataById.GetItemCountList(0);
    this.m_FirstItem.ChangeItem(newitem1, this.m_BitNum);
    this.m_FirstItem.SetBtnOnClickNoneBtnAndNoneGetPath();
    CItem newitem2 = new CItem();
    newitem2.ItemId = dataById.GetItemIDList(1);
    newitem2.ItemCount = dataById.GetItemCountList(1);
    this.m_DaliyItem1.ChangeItem(newitem2, this.m_BitNum);
    this.m_DaliyItem1.SetBtnOnClickNoneBtnAndNoneGetPath();
    CItem newitem3 = new CItem();
    newitem3.ItemId = dataById.GetItemIDList(2);
    newitem3.ItemCount = dataById.GetItemCountList(2);
    this.m_DaliyItem2.ChangeItem(newitem3, this.m_BitNum);
    this.m_DaliyItem2.SetBtnOnClickNoneBtnAndNoneGetPath();
  }

  public override void OnEnable()
  {
    // Redraws before subscribing, so the panel is current on every show, and later update events
    // re-run InitGiftInfo.
    UIManager.AddCacheUIInfo(3);
    this.InitGiftInfo();
    CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMarryGiftPanelInfo, new System.Action(this.InitGiftInfo));
  }

  public override void OnDisable() => CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMarryGiftPanelInfo, new System.Action(this.InitGiftInfo));

  /// <summary>
  /// Widgets are read by fixed index, so the prefab's list order must match. The request button
  /// uses UIEventListener's onClick, which is assigned rather than added to, unlike the other four
  /// buttons.
  /// </summary>
  private void InitAttr()
  {
    AttributeList attrList = this.GetAttrList();
    this.m_NoPartnerSp = attrList.m_lstGameObj[0].GetComponent<UISprite>();
    this.m_FirstItem = this.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[1]);
    this.m_DaliyItem1 = this.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[2]);
    this.m_DaliyItem2 = this.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[3]);
    this.m_FirstSign = attrList.m_lstGameObj[4];
    this.m_DaliySign1 = attrList.m_lstGameObj[5];
    this.m_DaliySign2 = attrList.m_lstGameObj[6];
    this.m_FirstRed = attrList.m_lstGameObj[7];
    this.m_DaliyRed = attrList.m_lstGameObj[8];
    this.m_FirstEffect = attrList.m_lstGameObj[9];
    this.m_DaliyEffect = attrList.m_lstGameObj[10];
    this.m_MyGiftTimeLabel = attrList.m_lstLabel[0];
    this.m_PartnerGiftTimeLabel = attrList.m_lstLabel[1];
    this.m_MyGiftStatusLabel = attrList.m_lstLabel[2];
    this.m_PartnerNameLabel = attrList.m_lstLabel[3];
    this.m_FirstBtnLabel = attrList.m_lstLabel[4];
    this.m_EveryBtnLabel = attrList.m_lstLabel[5];
    this.m_FakeTex = attrList.m_lstTexture[0];
    this.m_FirstBtn = attrList.m_lstUIButton[0];
    this.m_EveryDayBtn = attrList.m_lstUIButton[1];
    this.m_BuyGiftBtn = attrList.m_lstUIButton[2];
    this.m_MarryBtn = attrList.m_lstUIButton[3];
    this.m_RequestGiftBtn = attrList.m_lstUIButton[4];
    this.m_FirstBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.FirstRewardOnClick)));
    this.m_EveryDayBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.EveryDayRewardOnClick)));
    this.m_BuyGiftBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.BuyGiftBoxForPartnerOnClick)));
    this.m_MarryBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.GoToMarryOnClick)));
    UIEventListener.Get(this.m_RequestGiftBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.RequestGiftOnClick);
  }

  private void InitGiftInfo()
  {
    this.InitMyGiftInfo();
    this.InitPartnerGiftInfo();
  }

  /// <summary>
  /// Everything is switched off first, so each case only turns on what it needs. With a partner and
  /// an active gift, marks show claimed rewards while red dots and effects show unclaimed ones, and
  /// both daily items share AwardDayStatus. An inactive gift shows the request button, and having
  /// no partner shows the marry button instead.
  /// </summary>
  private void InitMyGiftInfo()
  {
    this.m_FirstSign.SetActive(false);
    this.m_DaliySign1.SetActive(false);
    this.m_DaliySign2.SetActive(false);
    this.m_FirstRed.SetActive(false);
    this.m_DaliyRed.SetActive(false);
    this.m_FirstEffect.SetActive(false);
    this.m_DaliyEffect.SetActive(false);
    if (this.vPlayData.PartnerGuid > 0L)
    {
      if (this.vMarryData.MyGiftInfo.ActiveStatus)
      {
        this.m_MyGiftStatusLabel.text = StrDictionary.GetClientDictionaryString(2030425);
        this.m_RequestGiftBtn.gameObject.SetActive(false);
        this.m_MarryBtn.gameObject.SetActive(false);
        this.m_FirstSign.SetActive(this.vMarryData.MyGiftInfo.FastAwardStatus);
        this.m_DaliySign1.SetActive(this.vMarryData.MyGiftInfo.AwardDayStatus);
        this.m_DaliySign2.SetActive(this.vMarryData.MyGiftInfo.AwardDayStatus);
        this.m_FirstRed.SetActive(!this.vMarryData.MyGiftInfo.FastAwardStatus);
        this.m_DaliyRed.SetActive(!this.vMarryData.MyGiftInfo.AwardDayStatus);
        this.m_FirstEffect.SetActive(!this.vMarryData.MyGiftInfo.FastAwardStatus);
        this.m_DaliyEffect.SetActive(!this.vMarryData.MyGiftInfo.AwardDayStatus);
      }
      else
      {
        this.m_MyGiftStatusLabel.text = StrDictionary.GetClientDictionaryString(2030424);
        this.m_RequestGiftBtn.gameObject.SetActive(true);
        this.m_MarryBtn.gameObject.SetActive(false);
      }
    }
    else
    {
      this.m_MyGiftStatusLabel.text = StrDictionary.GetClientDictionaryString(2030424);
      this.m_MarryBtn.gameObject.SetActive(true);
      this.m_RequestGiftBtn.gameObject.SetActive(false);
    }
    // The time text depends only on ActiveStatus, not on having a partner.
    if (this.vMarryData.MyGiftInfo.ActiveStatus)
    {
      // ActiveTime is compared in ticks, with server milliseconds scaled by 10000; the days left
      // are rounded up, so 1.2 days shows 2 and half a day past expiry shows 0.
      System.TimeSpan deltaTime = new System.TimeSpan(this.vMarryData.MyGiftInfo.ActiveTime - ServerTimeHelper.CurServerTime * 10000L);
      System.Text.StringBuilder s = MyStrBuilder.Get();
      // The bracketed hex prefix is an NGUI color tag for the day count.
      s.Append("[5FFFB9]");
      s.Append(Mathf.CeilToInt((float) deltaTime.TotalDays));
      string content = s.ToString();
      MyStrBuilder.Recycle(s);
      this.m_MyGiftTimeLabel.text = StrDictionary.GetClientDictionaryString(2030426, (object) content);
    }
    else
      this.m_MyGiftTimeLabel.text = StrDictionary.GetClientDictionaryString(2030498);
  }

  private void InitPartnerGiftInfo()
  {
    int objId = -1;
    if (this.m_FakeObj == null)
      this.m_FakeObj = new FakeObject();
    if (this.vPlayData.PartnerGuid > 0L)
    {
      this.m_PartnerNameLabel.text = this.vPlayData.PartnerName;
      // The model id comes from the partner's MenPai and the player's Sex, for example MenPai 30
      // and Sex 1 give (3 - 1) * 2 + 2 + 92000 - 1 = 92005.
      objId = (GameManager.gameManager.MarryManager.GetParnetMenPai() / 10 - 1) * 2 + 2 + 92000 - this.vMainPlayer.Sex;
      // Rebuilds only when no model exists or the id changed, so a refresh with the same id keeps
      // the current model.
      if (this.m_FakeObj.FakeObjectById == null || this.m_FakeObj.FakeObjectById.Id != objId)
        this.m_FakeObj.initFakeObject(objId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MarryModel, nMenPai: GameManager.gameManager.MarryManager.GetParnetMenPai(), kneadfaceData: GameManager.Instance.PlayerDataPool.PartnerKneadfaceData, haidId: GameManager.Instance.PlayerDataPool.PartnerHairId);
    }
    else
    {
      // Without a partner, a fixed id minus Sex is shown as a MainPlayer-type fake object, so Sex
      // 1 gives 92101.
      objId = 92102 - this.vMainPlayer.Sex;
      if (this.m_FakeObj.FakeObjectById == null || this.m_FakeObj.FakeObjectById.Id != objId)
        this.m_FakeObj.initFakeObject(objId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer);
      this.m_PartnerNameLabel.text = StrDictionary.GetClientDictionaryString(2030381);
    }
    // The partner timer needs both an active partner gift and a partner, and is computed like the
    // player's timer.
    if (this.vMarryData.PartnerGiftInfo.ActiveStatus && this.vPlayData.PartnerGuid > 0L)
    {
      System.TimeSpan deltaTime = new System.TimeSpan(this.vMarryData.PartnerGiftInfo.ActiveTime - ServerTimeHelper.CurServerTime * 10000L);
      System.Text.StringBuilder s = MyStrBuilder.Get();
      s.Append("[5FFFB9]");
      s.Append(Mathf.CeilToInt((float) deltaTime.TotalDays));
      string content = s.ToString();
      MyStrBuilder.Recycle(s);
      this.m_PartnerGiftTimeLabel.text = StrDictionary.GetClientDictionaryString(2030429, (object) content);
    }
    else
      this.m_PartnerGiftTimeLabel.text = StrDictionary.GetClientDictionaryString(2030499);
  }

  private void BuyGiftBoxForPartnerOnClick()
  {
    GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
    // Buying needs a partner and CanBuyGiftBox to pass; only the confirm box's OK runs
    // AgreeBuyGiftBox, which sends the request.
    if (this.vPlayData.PartnerGuid > 0L)
    {
      if (!this.CanBuyGiftBox())
        return;
      MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(2030394, (object) this.vPlayData.PartnerName), "", new MessageBoxLogic.OnOKClick(this.AgreeBuyGiftBox));
    }
    else
      MessageTipManager.ShowTips(2030395);
  }

  private void GoToMarryOnClick()
  {
    GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    CEventManager.Instance.FireEvent<int>(EEventType.Event_OnDiamondTabSelect, 0);
  }

  private void RequestGiftOnClick(GameObject go)
  {
    GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    // Checks run in order: partner exists, partner online, then the local cooldown.
    if (this.vPlayData.PartnerGuid <= 0L)
    {
      MessageTipManager.ShowTips(2030454);
    }
    else
    {
      if (!GameManager.gameManager.FriendManager.GetPartnerOnlineState())
      {
        MessageTipManager.ShowTips(2030455);
      }
      else
      {
        // Holds the Time.time at which asking is allowed again, stored as an int; the tip shows
        // whole seconds left, so a stored 130 at Time.time 112.4 gives 17.
        int partnerMarryAskGiftBoxTime = this.vPlayData.MarryAskGiftBoxTime;
        if ((double) partnerMarryAskGiftBoxTime > (double) Time.time)
        {
          MessageTipManager.ShowTips(2030494, (object) (int) ((double) partnerMarryAskGiftBoxTime - (double) Time.time));
        }
        else
        {
          MessageTipManager.ShowTips(2030479);
          // GuildId carries the partner's guid here; the 30-second cooldown is set after sending
          // and is kept only in the local PlayerData.
          CG_AskForMarryGift cgAskForMarryGift = new CG_AskForMarryGift();
          cgAskForMarryGift.GuildId = this.vPlayData.PartnerGuid;
          cgAskForMarryGift.type = (byte) 1;
          NetworkSystem.Instance.SendMessage(cgAskForMarryGift);
          this.vPlayData.MarryAskGiftBoxTime = (int) ((double) Time.time + 30.0);
        }
      }
    }
  }

  private void AgreeBuyGiftBox()
  {
    CG_BuyOrSignMarryGift_Ask cgBuyOrSignMarryGiftAsk = new CG_BuyOrSignMarryGift_Ask();
    cgBuyOrSignMarryGiftAsk.type = (byte) 1;
    NetworkSystem.Instance.SendMessage(cgBuyOrSignMarryGiftAsk);
  }

  private void FirstRewardOnClick()
  {
    GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
    // Type 3 is sent only when the gift is active and FastAwardStatus is not yet set; otherwise a
    // tip explains the refusal.
    if (!this.vMarryData.MyGiftInfo.ActiveStatus)
    {
      MessageTipManager.ShowTips(2030460);
    }
    else
    {
      if (this.vMarryData.MyGiftInfo.FastAwardStatus)
      {
        MessageTipManager.ShowTips(2030461);
      }
      else
      {
        CG_BuyOrSignMarryGift_Ask cgBuyOrSignMarryGiftAsk = new CG_BuyOrSignMarryGift_Ask();
        cgBuyOrSignMarryGiftAsk.type = (byte) 3;
        NetworkSystem.Instance.SendMessage(cgBuyOrSignMarryGiftAsk);
      }
    }
  }

  private void EveryDayRewardOnClick()
  {
    GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
    // Same checks as FirstRewardOnClick but against AwardDayStatus, sending type 2.
    if (!this.vMarryData.MyGiftInfo.ActiveStatus)
    {
      MessageTipManager.ShowTips(2030460);
    }
    else
    {
      if (this.vMarryData.MyGiftInfo.AwardDayStatus)
      {
        MessageTipManager.ShowTips(2030462);
      }
      else
      {
        CG_BuyOrSignMarryGift_Ask cgBuyOrSignMarryGiftAsk = new CG_BuyOrSignMarryGift_Ask();
        cgBuyOrSignMarryGiftAsk.type = (byte) 2;
        NetworkSystem.Instance.SendMessage(cgBuyOrSignMarryGiftAsk);
      }
    }
  }

  /// <summary>
  /// Refuses with a tip when the partner's gift is already active, or when both money types 1 and
  /// 21 are under 520, so 520 of either one passes. If the mission flag is set, UI 491 opens
  /// instead and buying stops.
  /// </summary>
  private bool CanBuyGiftBox()
  {
    if (this.vMarryData.PartnerGiftInfo.ActiveStatus)
    {
      MessageTipManager.ShowTips(2030463);
      return false;
    }
    if (this.vPlayData.Money.GetMoneyByType(1) < 520L && this.vPlayData.Money.GetMoneyByType(21) < 520L)
    {
      MessageTipManager.ShowTips(3103);
      return false;
    }
    if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId._362_RechargeMallActivateState))
      return true;
    UIManager.ShowUI(491);
    return false;
  }
}
