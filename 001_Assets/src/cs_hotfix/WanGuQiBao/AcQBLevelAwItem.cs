/*
 * Displays one level row of a leveled reward list. Init takes the level record and a reward table
 * id, highlights the row if it is the next level to reach, and fills a base grid and a senior grid
 * with reward cells, split by each reward's type value. Each cell gets the claimed flag of its
 * track. Two claim buttons are shown or hidden based on the player's current level, the claim
 * flags and whether the senior track is opened. The button handlers recheck the level and the bag
 * space before sending the claim request for this row's level.
 */
using System;
using GCGame;
using GCGame.Manager;
using GCGame.UI;
using Shark;
using UnityEngine;
using ConfigDynamic;
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using Protocol;
using IxleVo;

public class
AcQBLevelAwItem : ComponentBase
{
  UnityEngine.GameObject itemRoot01;

  UnityEngine.GameObject m_AcQBLvAwPrefab;

  UIGrid m_GridBase;

  UIGrid m_GridSenior;

  UILabel m_LabTitle;

  UISprite m_SprCurAwDes;

  UIButton m_BtnGetAw;

  UIButton m_BtnGetAwSenior;

  /// <summary>
  /// Level of this row; -1 before Init.
  /// </summary>
  int m_AwItemLv;

  /// <summary>
  /// Stored reward table id; -1 before Init.
  /// </summary>
  int m_LvRewardId;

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

  public void
  Init(Shark.FB_ActWanGuPropLevelBase mLvBase, System.Int32 lvAwId)
  {
    if (null == mLvBase)
      return;

    this.m_AwItemLv = mLvBase.Level;

    this.m_LvRewardId = lvAwId;

    // Example: with CurLevel 4, the level 5 row shows the highlight sprite and hides the title.
    // The title text is set either way, so it is ready when shown.
    if (GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevel + 1 == this.m_AwItemLv) {
      (this.m_SprCurAwDes).enabled = true;

      (this.m_LabTitle).enabled = false;

      this.m_LabTitle.text = StrDictionary.GetClientDictionaryString(173014, this.m_AwItemLv);
    } else {
      (this.m_SprCurAwDes).enabled = false;

      (this.m_LabTitle).enabled = true;

      this.m_LabTitle.text = StrDictionary.GetClientDictionaryString(173014, this.m_AwItemLv);
    }

    var
    mPropReward = FB_ActWanGuPropLevelRewardProvider.Instance.GetDataById(lvAwId);

    // Without a reward record, the grids and buttons keep whatever the previous Init left.
    if (null != mPropReward)
      (this).InitGridInfo(mPropReward, this.m_AwItemLv);
  }

  void
  SetBtnState(System.Boolean state)
  {
    if (null != this.m_BtnGetAw)
      if ((this.m_BtnGetAw).gameObject.activeSelf != state)
        (this.m_BtnGetAw).gameObject.SetActive(state);
  }

  void
  SetBtnSeniorState(System.Boolean state)
  {
    if (null != this.m_BtnGetAwSenior)
      if ((this.m_BtnGetAwSenior).gameObject.activeSelf != state)
        (this.m_BtnGetAwSenior).gameObject.SetActive(state);
  }

  /// <summary>
  /// Forces the row into a plain state, with both buttons hidden and the title shown, regardless of
  /// data; a later Init recomputes everything.
  /// </summary>
  public void
  SetaxAwItemMState()
  {
    (this).SetBtnState(false);

    (this).SetBtnSeniorState(false);

    (this.m_SprCurAwDes).enabled = false;

    (this.m_LabTitle).enabled = true;
  }

  void
  InitInspector()
  {
    var
    lstCom = (this).GetAttrList();

    System.Collections.Generic.List<UnityEngine.GameObject> gameObjects = lstCom.m_lstGameObj;

    this.m_GridBase = gameObjects[0].GetComponent<UIGrid>();

    this.m_GridSenior = gameObjects[1].GetComponent<UIGrid>();

    this.m_AcQBLvAwPrefab = gameObjects[2];

    this.m_LabTitle = lstCom.m_lstLabel[0];

    this.m_SprCurAwDes = lstCom.m_lstSprite[0];

    this.m_BtnGetAw = lstCom.m_lstUIButton[0];

    this.m_BtnGetAwSenior = lstCom.m_lstUIButton[1];

    (this.m_BtnGetAw).onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnBtnGetAw)));

    (this.m_BtnGetAwSenior).onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnBtnGetAwSenior)));

    // Created once as an empty child node; both grids pass it to HideChildren and GetChild when
    // clearing and fetching cells.
    if (null == this.itemRoot01)
      this.itemRoot01 = UIManager.CreateEmptyNode(gameObject);
  }

  void
  InitVar()
  {
    this.m_AwItemLv = -1;

    this.m_LvRewardId = -1;
  }

  void
  ResetInspector()
  {
    this.m_GridBase = null;

    this.m_GridSenior = null;

    this.m_AcQBLvAwPrefab = null;

    this.itemRoot01 = null;

    this.m_LabTitle = null;

    this.m_SprCurAwDes = null;

    this.m_BtnGetAw = null;

    this.m_BtnGetAwSenior = null;
  }

  void
  ResetVar()
  {
    this.m_AwItemLv = -1;

    this.m_LvRewardId = -1;
  }

  void
  OnBtnGetAw()
  {
    GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

    // The checks run in order: level reached, then at least one free bag slot. After that, a
    // missing record or an already claimed base reward sends nothing and shows no tip.
    if (this.m_AwItemLv > GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevel) {
      MessageTipManager.ShowTips(173002);

      return;
    }

    if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 1) {
      MessageTipManager.ShowTips(82001);

      return;
    }

    var
    mData = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.GetAcQBLevelAwDataItem(this.m_AwItemLv);

    if (null != mData && !mData.LowRewardStatus)
      CG_UpdateWanGuPropRewardHandler.Execute(2, mData.Level);
  }

  void
  OnBtnGetAwSenior()
  {
    GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

    if (this.m_AwItemLv > GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevel) {
      MessageTipManager.ShowTips(173002);

      return;
    }

    if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 1) {
      MessageTipManager.ShowTips(1628);

      return;
    }

    var
    mData = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.GetAcQBLevelAwDataItem(this.m_AwItemLv);

    // Mirrors the base handler, but tests the senior claim flag and shows a different tip when the
    // bag is full. It does not check IsSeniorOpened; InitGridInfo only shows this button when the
    // track is opened.
    if (null != mData && !mData.HighRewardStatus)
      CG_UpdateWanGuPropRewardHandler.Execute(2, mData.Level);
  }

  void
  InitGridInfo(Shark.FB_ActWanGuPropLevelReward mLvReward, System.Int32 mLv)
  {
    var
    mLvData = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.GetAcQBLevelAwDataItem(mLv);

    // && binds tighter than ||, so the button hides when the base reward is claimed or the level
    // is not reached. For example, with CurLevel 3, an unclaimed level 3 row shows the button, a
    // level 5 row hides it, and a reached level with no record shows it.
    if (null != mLvData && mLvData.LowRewardStatus || mLv > GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevel)
      (this).SetBtnState(false);
    else
      (this).SetBtnState(true);

    var
    seniorIsOpen = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.IsSeniorOpened;

    // The senior button needs the track to be opened, its reward unclaimed or no record yet, and
    // the level reached.
    if (seniorIsOpen && (null == mLvData || !mLvData.HighRewardStatus) && mLv <= GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevel)
      (this).SetBtnSeniorState(true);
    else
      (this).SetBtnSeniorState(false);

    // Existing cells are hidden first, so a reused row shows no stale rewards.
    NGUITools.HideChildren(this.m_GridBase, this.itemRoot01, 0);

    NGUITools.HideChildren(this.m_GridSenior, this.itemRoot01, 0);

    for (System.Int32
    i = 0; i < mLvReward.RewardIdListLength; i++) {
      // Type 1 goes to the base grid and type 2 to the senior grid; -1 ids and other types are
      // skipped. The level passed on is the record's level, or mLv when there is no record, modulo
      // 1000, so 1005 becomes 5.
      if (-1 != mLvReward.GetRewardIdList(i))
        if (1 == mLvReward.GetRewardTypeList(i))
          (this).InitItem(this.m_GridBase, mLvReward.GetRewardIdList(i), mLvReward.GetRewardNumList(i), null != mLvData && mLvData.LowRewardStatus, false, (null != mLvData ? mLvData.Level : mLv) % 1000);
        else if (2 == mLvReward.GetRewardTypeList(i))
          (this).InitItem(this.m_GridSenior, mLvReward.GetRewardIdList(i), mLvReward.GetRewardNumList(i), null != mLvData && mLvData.HighRewardStatus, true, (null != mLvData ? mLvData.Level : mLv) % 1000);
    }

    (this.m_GridBase).Reposition();

    (this.m_GridSenior).Reposition();
  }

  void
  InitItem(UIGrid mGrid, System.Int32 itemId, System.Int32 itemCount, System.Boolean mState, System.Boolean isSenior, System.Int32 mLv)
  {
    // GetChild supplies a cell under the grid from the template, and CheckAndAddComp makes sure
    // the cell carries AcQBLevelAwPrefab.
    var
    itemCell = NGUITools.GetChild(((UnityEngine.Component)mGrid).gameObject, this.itemRoot01, this.m_AcQBLvAwPrefab);

    var
    mItemCtrl = (this).CheckAndAddComp<AcQBLevelAwPrefab>(itemCell);

    mItemCtrl.Init(itemId, itemCount, mState, isSenior, mLv);
  }
}
