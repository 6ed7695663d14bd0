/*
 * Builds a reward preview popup for a treasure id. It reads that id's record, fills the first grid
 * from its max-items list and the second grid from its item list, sizes a background sprite to the
 * second grid's rows and replays a scale tween. Each valid item id gets a new cell from a shared
 * template, shown as a bound item with no click actions.
 */
using Shark;
using UnityEngine;
using UnityEngine.UI;
using hotfix.FB;
using GCGame;
using GCGame.Manager;
using System;
using IxleVo;

class
TipAcTreasPreview : ComponentBase
{
  TweenScale m_TSTipAcTreasPreview;

  UIGrid m_Grid01;

  UIGrid m_Grid02;

  UnityEngine.GameObject m_SquareItemBig;

  int m_BitNum;

  UISprite m_ItemBg2;

  public override void
  Awake()
  {
    (this).InitInspector();

    (this).InitVar();
  }

  public override void
  OnDestroy()
  {
    (this).ResetInspector();

    (this).ResetVar();
  }

  /// <summary>
  /// The content is built before the tween restarts, and ResetToBeginning makes every Init replay
  /// the opening animation.
  /// </summary>
  public void
  Init(System.Int32 treasId)
  {
    (this).InitPreviewPanel(treasId);

    (this.m_TSTipAcTreasPreview).ResetToBeginning();

    (this.m_TSTipAcTreasPreview).PlayForward();
  }

  void
  InitInspector()
  {
    var
    lstCom = (this).GetAttrList();

    System.Collections.Generic.List<UnityEngine.GameObject> gameObjects = lstCom.m_lstGameObj;

    this.m_TSTipAcTreasPreview = gameObjects[0].GetComponent<TweenScale>();

    this.m_Grid01 = gameObjects[1].GetComponent<UIGrid>();

    this.m_Grid02 = gameObjects[2].GetComponent<UIGrid>();

    this.m_SquareItemBig = gameObjects[3];

    this.m_ItemBg2 = lstCom.m_lstSprite[0];

    var
    btnPreviewClose = lstCom.m_lstUIButton[0];

    btnPreviewClose.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnBtnPreviewClose)));
  }

  void
  InitVar()
  {
    // Looked up once here and passed to every cell's ChangeItem.
    this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(11601);
  }

  void
  ResetInspector()
  {
    this.m_TSTipAcTreasPreview = null;

    this.m_Grid01 = null;

    this.m_Grid02 = null;

    this.m_SquareItemBig = null;

    this.m_ItemBg2 = null;
  }

  void
  ResetVar()
  {
    this.m_BitNum = -1;
  }

  void
  OnBtnPreviewClose()
  {
    GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

    UIManager.CloseUI(526, true, false, null);
  }

  void
  InitPreviewPanel(System.Int32 treasId)
  {
    var
    mData = FB_ActivityAncientSealSearchProvider.Instance.GetDataById(treasId);

    // An unknown id builds nothing, though Init still plays the tween.
    if (null == mData)
      return;

    (this).SetAw(((UnityEngine.Component)this.m_Grid01).gameObject, hotfix.FB.FBTools.GetListInt(mData.GetMaxItemsList, mData.MaxItemsListLength));

    (this).SetAw(((UnityEngine.Component)this.m_Grid02).gameObject, hotfix.FB.FBTools.GetListInt(mData.GetItemList, mData.ItemListLength));

    // The row count is the ceiling of the current child count over maxPerLine, e.g. 7 cells at 4
    // per line give 2 rows. The bottom anchor then sits cellHeight times (rows minus one) plus
    // half a cell below the grid, which is 150 for a cellHeight of 100.
    var
    addRow = (System.Int32)(Math.Ceiling(((this.m_Grid02).transform.childCount + 0f) / this.m_Grid02.maxPerLine));

    (this.m_ItemBg2).bottomAnchor.Set((this.m_Grid02).transform, 0, -(this.m_Grid02.cellHeight * (addRow - 1) + this.m_Grid02.cellHeight / 2));
  }

  void
  SetAw(UnityEngine.GameObject parObj, System.Collections.Generic.List<System.Int32> ids)
  {
    if (null == ids)
      return;

    for (System.Int32
    i = 0; i < ids.Count; i++) {
      // -1 entries and ids with no item record are skipped without leaving a gap.
      if (ids[i] == -1)
        continue;

      var
      itemData = FB_CommonItemProvider.Instance.GetDataById(ids[i]);

      if (null == itemData)
        continue;

      var
      go = NGUITools.AddChild(parObj, this.m_SquareItemBig, false);

      var
      uiItem = (this).CheckAndAddComp<UIItemCtrl>(go);

      var
      item = uiItem.Item;

      // An item the control already holds is reused after CleanUp; otherwise a new one is made.
      if (null == item)
        item = new Games.Item.CItem();

      (item).CleanUp();

      item.ItemId = ids[i];

      item.BindFlag = true;

      (uiItem).ChangeItem(item, this.m_BitNum);

      (uiItem).SetBtnOnClickNoneBtnAndNoneGetPath();
    }
  }
}
