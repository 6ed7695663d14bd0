/*
 * Shows a treasure hunt activity screen that holds one of two child views, an entry view or a hunt
 * view for a given treasure id, plus a countdown to the activity end. Each view is instantiated
 * from a template under the container the first time it is needed, then cached, and SetHuntState
 * switches between them so only one is active. Init picks the view and starts the countdown, and
 * the two events registered in OnEnable can also switch the view. The countdown decides expiry
 * from a deadline on Unity's Time.time clock, while the label text is computed from server time
 * against the configured end time.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using UnityEngine.UI;
using ConfigDynamic;
using Games.GlobeDefine;
using Games.Item;
using GCGame;
using GCGame.Manager;
using GCGame.Table;
using Protocol;
using Protocol.Basic;
using IxleVo;

class
AcTreasureHuntUI : ComponentBase
{
  UnityEngine.GameObject m_UIContainer;

  UnityEngine.GameObject m_AcTreasUIHunt;

  UnityEngine.GameObject m_AcTreasUIHuntEnter;

  AcTreasUIHunt mHuntCS;

  AcTreasUIHuntEnter mHuntEnterCS;

  UILabel m_LabTime;

  /// <summary>
  /// Gates Update: InitTime sets it, and it is cleared once the deadline passes.
  /// </summary>
  bool IsActiveTime;

  /// <summary>
  /// Holds the deadline in Time.time seconds rather than an amount remaining; see InitTime.
  /// </summary>
  double m_fResidueTime;

  DateTime m_EndTime;

  /// <summary>
  /// Seconds component of the last span written to the label; -1 never matches a non-negative span,
  /// so the first FormatTime writes.
  /// </summary>
  int m_lastSecond;

  float m_SecondUpdate;

  /// <summary>
  /// InitInspector must run first because the later steps use the bound UI fields; OnEnable is
  /// called directly so the event handlers are registered from Awake.
  /// </summary>
  public override void
  Awake()
  {
    (this).InitInspector();

    (this).InitVar();

    (this).OnEnable();

    base.CreateUpdateTimer(UpdateTimerType.OneThousand);
  }

  public override void
  OnEnable()
  {
    CEventManager.Instance.RegisterEvent<System.Int32, System.Boolean>(EEventType.Event_AcTreasHuntCheckAndAddShowHunt, new System.Action<System.Int32, System.Boolean>(this.CheckAndAddShowHunt));

    CEventManager.Instance.RegisterEvent(EEventType.Event_AcTreasHuntCheckAndAddShowHuntEnter, new System.Action(this.CheckAndAddShowHuntEnter));
  }

  public override void
  OnDisable()
  {
    CEventManager.Instance.UnRegisterEvent<System.Int32, System.Boolean>(EEventType.Event_AcTreasHuntCheckAndAddShowHunt, new System.Action<System.Int32, System.Boolean>(this.CheckAndAddShowHunt));

    CEventManager.Instance.UnRegisterEvent(EEventType.Event_AcTreasHuntCheckAndAddShowHuntEnter, new System.Action(this.CheckAndAddShowHuntEnter));
  }

  public override void
  OnDestroy()
  {
    (this).ResetInspector();

    (this).ResetVar();
  }

  public override void
  Update()
  {
    if (!this.IsActiveTime)
      return;

    if (UnityEngine.Time.time < this.m_fResidueTime) {
      (this).FormatTime();

      // This fires on every Update while 60 seconds or less remain, not just once.
      if (this.m_fResidueTime - UnityEngine.Time.time <= 60.0)
        CEventManager.Instance.FireEvent(EEventType.Event_LimitActivityTimeOutReset, null);
    } else {
      // After expiry the label keeps this text, and Update returns early until InitTime runs
      // again.
      this.m_LabTime.text = StrDictionary.GetClientDictionaryString(1667049);

      this.IsActiveTime = false;
    }
  }

  public void
  Init(System.Int32 mHuntItemId)
  {
    // -1 selects the entry view; any other value is a treasure id shown in the hunt view with
    // reset requested.
    if (-1 == mHuntItemId)
      (this).CheckAndAddShowHuntEnter();
    else
      (this).CheckAndAddShowHunt(mHuntItemId, true);

    (this).InitTime();
  }

  void
  InitInspector()
  {
    // The bindings depend on the order of the prefab's attribute list: objects 0 to 2 are the
    // container, the hunt template and the entry template, label 0 is the time, and button 0 is
    // the rules button.
    var
    lstCom = (this).GetAttrList();

    List<UnityEngine.GameObject> gameObjects = lstCom.m_lstGameObj;

    this.m_UIContainer = gameObjects[0];

    this.m_AcTreasUIHunt = gameObjects[1];

    this.m_AcTreasUIHuntEnter = gameObjects[2];

    this.m_LabTime = lstCom.m_lstLabel[0];

    var
    m_BtnRule = lstCom.m_lstUIButton[0];

    m_BtnRule.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnBtnRule)));
  }

  void
  InitVar()
  {
    this.IsActiveTime = false;

    this.m_fResidueTime = 0;

    this.m_lastSecond = -1;
  }

  void
  ResetInspector()
  {
    this.m_UIContainer = null;

    this.m_AcTreasUIHunt = null;

    this.m_AcTreasUIHuntEnter = null;

    this.mHuntEnterCS = null;

    this.mHuntCS = null;

    this.m_LabTime = null;
  }

  void
  ResetVar()
  {
    this.IsActiveTime = false;

    this.m_fResidueTime = 0;

    this.m_lastSecond = -1;
  }

  void
  OnBtnRule()
  {
    GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

    // The dictionary text stores line breaks as the two characters backslash and n, and they are
    // turned into real newlines here.
    var
    tipStr = StrDictionary.GetClientDictionaryString(2120015).Replace("\\n", "\n");

    HelpTipsUI.OpenWaitBox(tipStr, StrDictionary.GetClientDictionaryString(13001), NGUIText.Alignment.Left, 0);
  }

  void
  CheckAndAddShowHuntEnter()
  {
    // The view is instantiated only once; if the template is missing and nothing is cached, the
    // view state is left unchanged.
    if (null == this.mHuntEnterCS && null != this.m_AcTreasUIHuntEnter) {
      var
      go = NGUITools.AddChild(this.m_UIContainer, this.m_AcTreasUIHuntEnter, false);

      this.mHuntEnterCS = (this).CheckAndAddComp<AcTreasUIHuntEnter>(go);
    }

    if (null != this.mHuntEnterCS) {
      (this.mHuntEnterCS).Init();

      (this).SetHuntState(true);
    }
  }

  void
  CheckAndAddShowHunt(System.Int32 m_TreasId, System.Boolean isReset = true)
  {
    if (null == this.mHuntCS && null != this.m_AcTreasUIHunt) {
      var
      go = NGUITools.AddChild(this.m_UIContainer, this.m_AcTreasUIHunt, false);

      this.mHuntCS = (this).CheckAndAddComp<AcTreasUIHunt>(go);
    }

    if (null != this.mHuntCS) {
      (this.mHuntCS).Init(m_TreasId, isReset);

      (this).SetHuntState(false);
    }
  }

  /// <summary>
  /// true activates the entry view and deactivates the hunt view, and false does the reverse; a
  /// view not yet created is skipped, and the activeSelf checks avoid redundant SetActive calls.
  /// </summary>
  void
  SetHuntState(System.Boolean isEnter)
  {
    if (null != this.mHuntEnterCS && null != (this.mHuntEnterCS).gameObject)
      if ((this.mHuntEnterCS).gameObject.activeSelf != isEnter)
        (this.mHuntEnterCS).gameObject.SetActive(isEnter);

    if (null != this.mHuntCS && null != (this.mHuntCS).gameObject)
      if ((this.mHuntCS).gameObject.activeSelf == isEnter)
        (this.mHuntCS).gameObject.SetActive(!isEnter);
  }

  void
  InitTime()
  {
    this.IsActiveTime = true;

    // Multiplying by 10000 turns milliseconds into DateTime ticks, so CurServerTime is read as
    // milliseconds counted from DateTime's zero point.
    DateTime
    dtNow = new DateTime(ServerTimeHelper.CurServerTime * 10000L);

    var
    serverCfg = GameManager.gameManager.ServerCfg;

    // Only the year through the second are copied, so any fraction of a second is dropped.
    this.m_EndTime = new DateTime(serverCfg.ActivityTreasureHuntEnd.Year, serverCfg.ActivityTreasureHuntEnd.Month, serverCfg.ActivityTreasureHuntEnd.Day, serverCfg.ActivityTreasureHuntEnd.Hour, serverCfg.ActivityTreasureHuntEnd.Minute, serverCfg.ActivityTreasureHuntEnd.Second);

    this.m_fResidueTime = (this.m_EndTime - dtNow).TotalSeconds;

    // Example: with the end 3600 seconds away and Time.time at 120, the deadline is 3720.
    this.m_fResidueTime = this.m_fResidueTime + UnityEngine.Time.time;

    (this).FormatTime();
  }

  void
  FormatTime()
  {
    DateTime
    dtNow = new DateTime(ServerTimeHelper.CurServerTime * 10000L);

    var
    spanTime = this.m_EndTime - dtNow;

    // The label shows minutes at most, so this check only limits rewrites to one per change of the
    // seconds value.
    if (this.m_lastSecond == spanTime.Seconds)
      return;

    // Examples: 1 day 5 hours 30 minutes shows days and hours, 2 hours 15 minutes shows hours and
    // minutes, and 45 minutes shows minutes only.
    if (0 != spanTime.Days) {
      this.m_LabTime.text = spanTime.Days + Utils.Day + spanTime.Hours + Utils.Hour;
    } else if (0 != spanTime.Hours) {
      this.m_LabTime.text = spanTime.Hours + Utils.Hour + spanTime.Minutes + Utils.Minute;
    } else {
      this.m_LabTime.text = spanTime.Minutes + Utils.Minute;
    }

    this.m_lastSecond = spanTime.Seconds;
  }
}
