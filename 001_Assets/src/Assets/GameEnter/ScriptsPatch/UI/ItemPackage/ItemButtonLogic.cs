/*
 * Sets up the buttons of an item tip for particular item kinds by attaching, or reusing, a
 * TipsBtnItem on each button and handing it the selected item. InitBenYuanBtn lets each helper
 * configure itself from a button type, while InitTeZhiBtn assigns the click handlers and the
 * right-button text directly. The public widget fields are assigned from outside this class, and
 * the selected-item fields remember what the buttons were last set up for.
 */
using Games.GlobeDefine;
using Games.Item;
using Games.UI;
using Games.UI.TipsManager;
using Shark;
using UIWidgets;
using UnityEngine;

public class ItemButtonLogic : ComponentBase
{
  private int m_WarehouseIndex = -1;
  private int m_GuildWarehouseIndex = -1;
  private int m_TreasureWarehouseIndex = -1;
  public UIScrollView m_BtnScrollView;
  public UIGrid m_BtnGrid;
  public GameObject m_ButtonItemObj;
  public GameObject m_RightBtn;
  public GameObject m_LeftBtn;
  public GameObject m_Arrow;
  public UILabel m_GuildWarehousePoint;
  public GameObject m_GuildWarehouse;
  public UILabel m_ExpireTime;
  public UILabel m_MoneyLabel;
  public GameObject m_LeftRedPoint;
  private CItem m_SelectItem;
  private FB_ItemButtonLogic m_CommonData;
  private bool m_IsOpen;
  private int m_nShenShouUnitId = -1;
  private SMDShenShouItem m_SelectShenShouItem;
  private SMDBenYuanItemUnit m_SelectBenYuanItem;
  private SMDJieYuanItemUnit m_SelectJieYuanItem;
  private SMDTeZhiItem m_SelectTeZhiItem;
  private ItemButtonLogic.EItemLeftBtnType m_JustOne;

  // The BenYuan item tip's buttons (TipBenYuanEquip.ShowBtn): the left one strengthens (TipsBtnItem, Type_BenYuanQH), the
  // button list's one steps up (Type_BenYuanSJ: BenYuanStepUpUI, 373), the right one wears the item or, worn, takes it off.
  public void InitBenYuanBtn(SMDBenYuanItemUnit vItem, bool bIsEquiped)
  {
    m_SelectBenYuanItem = vItem;
    // m_JustOne records the left button's kind in this class's own enum.
    m_JustOne = ItemButtonLogic.EItemLeftBtnType.Type_BenYuanQH;
    TipsBtnItem left = CheckAndAddComp<TipsBtnItem>(m_LeftBtn, true);
    left.SelectBenYuanItem = vItem;
    left.InitItemBtnList(Shark.EItemLeftBtnType.Type_BenYuanQH);
    // The step-up button is the grid's first child; one is created from m_ButtonItemObj only when
    // the grid is empty, so repeated calls reuse it.
    if (m_BtnGrid.transform.childCount == 0)
      NGUITools.AddChild(m_BtnGrid.gameObject, m_ButtonItemObj);
    TipsBtnItem stepUp = CheckAndAddComp<TipsBtnItem>(m_BtnGrid.transform.GetChild(0).gameObject, true);
    stepUp.SelectBenYuanItem = vItem;
    stepUp.InitItemBtnList(Shark.EItemLeftBtnType.Type_BenYuanSJ);
    TipsBtnItem right = CheckAndAddComp<TipsBtnItem>(m_RightBtn, true);
    right.SelectBenYuanItem = vItem;
    right.InitBenYuanRightBtn(bIsEquiped);
  }

  // The trait tip's buttons (TipTeZhiItem): the left one strengthens (TipsBtnItem.TeZhiQHBtnOnClick, window 430), the
  // right one wears the trait or, worn, takes it off (TeZhiEnEquipBtnOnClick / TeZhiUnEquipBtnOnClick).
  public void InitTeZhiBtn(SMDTeZhiItem vItem, bool bIsEquiped)
  {
    m_SelectTeZhiItem = vItem;
    TipsBtnItem left = CheckAndAddComp<TipsBtnItem>(m_LeftBtn, true);
    left.SelectTeZhiItem = vItem;
    // Assigning onClick replaces any earlier handler, so setting up the tip again doesn't stack
    // clicks.
    UIEventListener.Get(m_LeftBtn).onClick = left.TeZhiQHBtnOnClick;
    TipsBtnItem right = CheckAndAddComp<TipsBtnItem>(m_RightBtn, true);
    right.SelectTeZhiItem = vItem;
    UIEventListener.Get(m_RightBtn).onClick = bIsEquiped ? new UIEventListener.VoidDelegate(right.TeZhiUnEquipBtnOnClick) : right.TeZhiEnEquipBtnOnClick;
    // The right label switches between two dictionary strings to match the handler chosen above.
    m_RightBtn.GetComponentInChildren<UILabel>().text = StrDictionary.GetClientDictionaryString(bIsEquiped ? 1662137 : 1662158);
  }

  /// <summary>
  /// Kept apart from Shark.EItemLeftBtnType, which the TipsBtnItem calls take; InitBenYuanBtn sets
  /// the same-named member of each.
  /// </summary>
  private enum EItemLeftBtnType
  {
    Type_DorveraHua,
    Type_XiangDorvera,
    Type_QiLing,
    Type_XiLian,
    Type_Sell,
    Type_Abandon,
    Type_Auction,
    Type_BatchUsed,
    Type_ItemXiangDorvera,
    Type_Split,
    Type_EquipSplit,
    Type_JuHunDecompose,
    Type_JuHunCompose,
    Type_JuHunProCompose,
    Type_JuHunUnEquip,
    Type_JuHunSplit,
    Type_BenYuanQH,
    Type_BenYuanAuction,
    Type_BenYuanSJ,
    Type_JieYuanAuction,
    Type_JieYuanFenJie,
    Type_JieYuanQH,
    Type_QiPaoFenJie,
    Type_JuHunShengLingCompose,
    Type_BenYuanSell,
  }
}
