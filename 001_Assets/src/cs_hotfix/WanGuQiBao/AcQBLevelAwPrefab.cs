/*
 * Renders one reward cell: an item icon with its count, a claimed marker, a lock overlay and a
 * claim effect. Init sets the item first, then the claimed marker, the effect and the lock. For
 * senior rewards, all three depend on whether the senior track is opened in the player's activity
 * data.
 */
using System;
using GCGame;
using GCGame.Manager;
using Shark;
using Games.GlobeDefine;
using Games.Item;
using IxleVo;

public class
AcQBLevelAwPrefab : ComponentBase
{
  UIItemCtrl m_UIItemCtrl;

  UnityEngine.GameObject m_HasGot;

  /// <summary>
  /// Display value for ChangeItem, looked up in InitVar.
  /// </summary>
  int m_BitNum = -1;

  UnityEngine.GameObject m_Effect;

  UnityEngine.GameObject m_Locked;

  public override void
  Awake()
  {
    (this).InitInspector();

    (this).InitVar();

    (this).OnEnable();
  }

  public override void
  OnEnable()
  {
    base.OnEnable();
  }

  public override void
  OnDisable()
  {
    base.OnDisable();
  }

  public override void
  OnDestroy()
  {
    (this).ResetVar();

    (this).ResetInspector();
  }

  // 初始化
  public void
  Init(System.Int32 itemId, System.Int32 itemCount, System.Boolean mState, System.Boolean isSenior, System.Int32 mlv)
  {
    var
    mItem = new Games.Item.CItem();

    mItem.ItemId = itemId;

    mItem.ItemCount = itemCount;

    (this.m_UIItemCtrl).ChangeItem(mItem, this.m_BitNum);

    (this.m_UIItemCtrl).SetBtnOnClickNoneBtnAndNoneGetPath();

    // Re-activates the item control in case it was hidden.
    if (!(this.m_UIItemCtrl).gameObject.activeSelf)
      (this.m_UIItemCtrl).gameObject.SetActive(true);

    (this).UpdateState(mState, isSenior);

    (this).SetEffectState(mlv, isSenior);

    // Senior cells are locked while the senior track is not opened; base cells are never locked.
    if (isSenior) {
      var
      isOpen = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.IsSeniorOpened;

      if (this.m_Locked.activeSelf == isOpen)
        this.m_Locked.SetActive(!isOpen);
    } else {
      if (this.m_Locked.activeSelf)
        this.m_Locked.SetActive(false);
    }
  }

  // 是否领取奖励
  public void
  UpdateState(System.Boolean state, System.Boolean isSenior)
  {
    if (isSenior) {
      var
      isOpen = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.IsSeniorOpened;

      // A claimed senior reward shows its marker only while the senior track is opened.
      state &= isOpen;
    }

    if (this.m_HasGot.activeSelf != state)
      this.m_HasGot.SetActive(state);
  }

  void
  InitInspector()
  {
    System.Collections.Generic.List<UnityEngine.GameObject> gameObjects = (this).GetAttrList().m_lstGameObj;

    this.m_HasGot = gameObjects[1];

    this.m_UIItemCtrl = (this).CheckAndAddComp<UIItemCtrl>(gameObjects[0]);

    this.m_Effect = gameObjects[2];

    this.m_Locked = gameObjects[3];
  }

  void
  InitVar()
  {
    this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(13100);
  }

  void
  ResetInspector()
  {
    this.m_HasGot = null;

    this.m_UIItemCtrl = null;

    this.m_Effect = null;

    this.m_Locked = null;
  }

  void
  ResetVar()
  {
    this.m_BitNum = -1;
  }

  // 设置特效状态
  public void
  SetEffectState(System.Int32 mlv, System.Boolean isSenior)
  {
    // Removes every effect under this group name before deciding whether to create one.
    EffectManager.Instance.RemoveByGroupName("AcQBLevelAwItemEffect");

    var
    mLvData = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.GetAcQBLevelAwDataItem(mlv);

    if (null == mLvData)
      return;

    // Claimable means the level is reached and this track's reward is unclaimed; a senior reward
    // also needs the track opened. Example: CurLevel 6, mlv 5, with the senior reward unclaimed
    // and the track opened, creates the effect.
    var
    curStatus = mlv <= GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevel;

    var
    senior = true;

    if (isSenior) {
      curStatus &= !mLvData.HighRewardStatus;

      senior = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.IsSeniorOpened;
    } else {
      curStatus &= !mLvData.LowRewardStatus;
    }

    if (curStatus && senior)
      EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_WGQB_08", this.m_Effect.gameObject, 0, "AcQBLevelAwItemEffect");

    this.m_Effect.SetActive(curStatus && senior);
  }
}
