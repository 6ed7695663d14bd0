/*
 * Builds the column of action buttons shown beside an item tip. Which actions appear depends on
 * the item's config rows, whether it is equipped, the main player's MenPai and bits in the
 * function-open flags. Awake must run before any Init method, because it resolves the grid, the
 * button template, the background sprite and an extra node from the attribute list. Each Init
 * method collects button types in order, calls HideChildren, takes one row per type from
 * NGUITools.GetChild and passes the row's TipsBtnItem the selected data and a type. It then styles
 * the first row apart from the rest in most paths, sizes the background from the row count plus
 * seven, and repositions the grid.
 */
using Games.Item;
using Games.Item.Equip;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public partial class TipsBtnListUILogic : ComponentBase
{
    /// <summary>
    /// Grid that parents the button rows; Reposition is called on it at the end of every Init
    /// method that gets past its early returns, so the rows are laid out again after each rebuild.
    /// </summary>
    private UIGrid m_Grid = null;
    /// <summary>
    /// Cached transform of the grid; its childCount drives both the first-row styling loops and the
    /// background height in several methods.
    /// </summary>
    private Transform m_GridTr = null;
    /// <summary>
    /// Row template handed to NGUITools.GetChild each time a button is needed; it comes from slot 1
    /// of the attribute list's GameObject entries.
    /// </summary>
    private GameObject m_BtnItem = null;
    /// <summary>
    /// Node created once in Awake under this object and passed with the grid to every HideChildren
    /// and GetChild call, so both calls work on the same pair of parents.
    /// </summary>
    private GameObject itemRoot01 = null;
    /// <summary>
    /// Background sprite behind the buttons; its height is recomputed from the button count on each
    /// call, and the warehouse and equip paths also switch it on or off.
    /// </summary>
    private UISprite m_BG = null;
    /// <summary>
    /// Attribute list read once in Awake; the order of its entries is what binds the fields below,
    /// so changing the prefab's list order would rebind them.
    /// </summary>
    private AttributeList attriList;

    /// <summary>
    /// Resolves every field from fixed slots of the attribute list: GameObject slot 0 must carry a
    /// UIGrid, GameObject slot 1 is the row template, and Sprite slot 0 is the background.
    /// </summary>
    public override void Awake()
    {
        attriList = GetAttrList();
        m_Grid = attriList.m_lstGameObj[0].GetComponent<UIGrid>();
        m_GridTr = m_Grid.transform;
        m_BtnItem = attriList.m_lstGameObj[1];
        m_BG = attriList.m_lstSprite[0];

        // The null check keeps a second Awake from creating another empty node and orphaning the
        // first one.
        if(itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    /// <summary>
    /// 仓库btn
    /// </summary>
    /// <param name="vCItem"></param>
    /// <param name="bWarehouse"></param>
    public void InitItem(CItem vCItem, bool bWarehouse = false, List<WarehouseBtnType> warehouseList = null)
    {
        // HideChildren runs before any GetChild in both branches, so each call starts from a grid
        // reset for this item.
        NGUITools.HideChildren(m_Grid, itemRoot01);

        if (bWarehouse)
        {
            // When warehouseList is null nothing is added and the background is left as it was;
            // only the reset and Reposition take effect.
            if(warehouseList != null)
            {
                for (int i = 0; i < warehouseList.Count; i++)
                {
                    var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
                    TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
                    btn.SelectItem = vCItem;
                    btn.InitWarehouseBtn(warehouseList[i]);
                }

                if (warehouseList.Count > 0)
                {
                    m_BG.gameObject.SetActive(true);
                    // Height is count × BTN_HEIGHT plus 7 (−3 + 10); for example, three warehouse
                    // buttons give 3 × BTN_HEIGHT + 7.
                    m_BG.height = warehouseList.Count * Common.BTN_HEIGHT + (-3 + 10);
                }
                else
                {
                    m_BG.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Buttons beyond the first, config-driven one are gathered here in a fixed order and
            // spawned after it, so the config button, when present, is always the first row.
            List<EItemLeftBtnType> btnList = new List<EItemLeftBtnType>();

            // The item's ItemButtonID selects a button-logic row; that row, or its absence,
            // decides the leading button.
            FB_ItemButtonLogic vFBItemButtonLogic = FB_ItemButtonLogicProvider.Instance.GetDataById(vCItem.GetCommonItemTab.ItemButtonID);
            if (vFBItemButtonLogic == null)
            {
                // With no config row, an ItemButtonID of −1 on an item that has equip attributes
                // gets a first-equip button instead. Any other missing id is only logged, and the
                // list buttons below are still added.
                if(vCItem.GetCommonItemTab.ItemButtonID ==-1 && vCItem.GetEquipAttrTab != null)
                {
                    // MenPaiRequire of −1 admits every player; otherwise it must equal the main
                    // player's MenPai exactly, unlike InitEquip, which rounds down to a multiple
                    // of ten first.
                    if (vCItem.GetCommonItemTab.MenPaiRequire == -1 || vCItem.GetCommonItemTab.MenPaiRequire == Singleton<ObjManager>.GetInstance().MainPlayer.MenPai)
                    {
                        var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
                        TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
                        btn.SelectItem = vCItem;
                        btn.InitFirstEquipBtn(vCItem);
                    }
                   
                }
                else
                {
                    Debug.LogErrorFormat("FB_ItemButtonLogic id {0} is null", vCItem.GetCommonItemTab.ItemButtonID);
                }

            }
            else
            {
                // A config row whose Id equals Type_Equip produces no leading button here; every
                // other row is passed to Init together with the item.
                if (vFBItemButtonLogic.Id != (int)EItemLeftBtnType.Type_Equip)
                {
                    var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
                    TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
                    btn.SelectItem = vCItem;
                    btn.Init(vFBItemButtonLogic, vCItem);
                }
            }
            // The gem-compose button needs both ClassID 6 and the HeChengBaoShi function bit to be
            // open.
            if (vCItem.GetCommonItemTab.ClassID == 6 && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionBitIndex.HeChengBaoShi))
            {
                btnList.Add(EItemLeftBtnType.Type_BaoShiHeCheng);
            }
            if (vCItem.GetCommonItemTab.IsCanBatchUse)
            {
                btnList.Add(EItemLeftBtnType.Type_BatchUsed);
            }
            if (vCItem.IsCanAuction())
            {
                btnList.Add(EItemLeftBtnType.Type_Auction);
            }
            if (vCItem.GetCommonItemTab.SellPrice > 0)
            {
                btnList.Add(EItemLeftBtnType.Type_Sell);
            }
            // Split is offered only when the stack holds more than one item; a count of 1 or 0
            // skips it.
            if (vCItem.ItemCount > 1)
            {
                btnList.Add(EItemLeftBtnType.Type_Split);
            }
            if (vCItem.GetCommonItemTab.CanThrow)
            {
                btnList.Add(EItemLeftBtnType.Type_Abandon);
            }

            for (int i = 0; i < btnList.Count; i++)
            {
                var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
                TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
                btn.SelectItem = vCItem;
                btn.InitItemBtnList(btnList[i]);
            }

            // Rows are styled by their position under the grid transform, not by the order of
            // btnList, so index 0 is whichever child comes first.
            if (m_GridTr.childCount > 0)
            {
                for (int i = 0; i < m_GridTr.childCount; i++)
                {
                    TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(m_GridTr.GetChild(i).gameObject);
                    if (i == 0)
                    {
                        btn.SetFirstBtnBg();
                    }
                    else
                    {
                        btn.SetCommonBtnBg();
                    }
                }
            }

            // The background height is only updated when the grid has children; with none, the
            // previous height and active state remain.
            if (m_GridTr.childCount > 0)
            {
                m_BG.height = m_GridTr.childCount * Common.BTN_HEIGHT + (-3 + 10);
            }
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// 装备和仓库btn
    /// </summary>
    /// <param name="vCItem"></param>
    /// <param name="bWarehouse"></param>
    /// <param name="warehouseList"></param>
    public void InitEquip(CItem vCItem, bool bWarehouse = false, List<WarehouseBtnType> warehouseList = null, bool isCollect=false)
    {
        // Same reset as InitItem; the warehouse branch below differs only in sizing rows at
        // BTN_HEIGHT − 1.
        NGUITools.HideChildren(m_Grid, itemRoot01);

        if (bWarehouse)
        {
            if (warehouseList != null)
            {
                for (int i = 0; i < warehouseList.Count; i++)
                {
                    var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
                    TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
                    btn.SelectItem = vCItem;
                    btn.InitWarehouseBtn(warehouseList[i]);
                }

                if (warehouseList.Count > 0)
                {
                    m_BG.gameObject.SetActive(true);
                    // Each warehouse row counts as BTN_HEIGHT − 1; three rows give 3 × (BTN_HEIGHT
                    // − 1) + 7, which is 3 × BTN_HEIGHT + 4.
                    m_BG.height = warehouseList.Count * (Common.BTN_HEIGHT - 1) + (-3 + 10);
                }
                else
                {
                    m_BG.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Records whether a leading first-equip button was spawned, which adds one extra row
            // to the background height at the end.
            bool equiped = true;

            // An item already in the equip pack (or in a collection suit pack when isCollect is
            // set) gets no first-equip button.
            if (IsEquiped(vCItem.ItemGuid, isCollect))
            {
                equiped = false;
            }
            else
            {
                // Integer division truncates MenPaiRequire to a multiple of ten, so 23 becomes 20
                // and 20 stays 20 before being compared with the player's MenPai. −1 would become
                // 0, which is why −1 is tested on its own.
                int manpaiMod = (vCItem.GetCommonItemTab.MenPaiRequire / 10) * 10;
                if (vCItem.GetCommonItemTab.MenPaiRequire == -1 || manpaiMod == Singleton<ObjManager>.GetInstance().MainPlayer.MenPai)
                {
                    var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
                    TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
                    btn.SelectItem = vCItem;
                    btn.InitFirstEquipBtn(vCItem, isCollect);
                    equiped = true;
                }
                else
                {
                    equiped = false;
                }
            }

            List<EItemLeftBtnType> btnList = new List<EItemLeftBtnType>();
            // The same IsEquiped test is repeated for the list buttons, so an equipped item takes
            // the upgrade branch and an unequipped one takes the trade and dismantle branch.
            if (IsEquiped(vCItem.ItemGuid, isCollect))
            {
                // Equipment whose Component is 10 gets only Type_ShouHuUnDress plus the display
                // button. Any other component gets up to four upgrade buttons, each gated by its
                // own function bit, and only outside collect mode.
                if (vCItem.GetEquipAttrTab.Component != 10)
                {
                    if (!isCollect)
                    {
                        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionBitIndex.EquipDorveraHua))
                        {
                            btnList.Add(EItemLeftBtnType.Type_DorveraHua);
                        }

                        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionBitIndex.EquipReinforce))
                        {
                            btnList.Add(EItemLeftBtnType.Type_XiangDorvera);
                        }

                        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionBitIndex.EquipSoulUp))
                        {
                            btnList.Add(EItemLeftBtnType.Type_QiLing);
                        }

                        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionBitIndex.EquipBaptise))
                        {
                            btnList.Add(EItemLeftBtnType.Type_XiLian);
                        }
                    }
                }
                else
                {
                    btnList.Add(EItemLeftBtnType.Type_ShouHuUnDress);
                }

                if (IsEquiped(vCItem.ItemGuid, isCollect))
                {
                    btnList.Add(EItemLeftBtnType.Type_EquipDisplay);
                }
            }
            else
            {
                // In collect mode an unequipped item gets no list buttons at all, so only the
                // first-equip button can appear.
                if (!isCollect)
                {
                    if (vCItem.IsCanAuction())
                    {
                        btnList.Add(EItemLeftBtnType.Type_Auction);

                    }
                    if (vCItem.GetCommonItemTab.CanThrow)
                    {
                        btnList.Add(EItemLeftBtnType.Type_Abandon);
                    }
                    if (vCItem.GetCommonItemTab.SellPrice > 0)
                    {
                        btnList.Add(EItemLeftBtnType.Type_Sell);
                    }

                    FB_EquipAttr vEquipAttr = vCItem.GetEquipAttrTab;
                    // The first split rule needs JieLvl of at least 6, quality of at least 6 and
                    // an RMBAttribute of −1 or lower.
                    if (vEquipAttr.JieLvl >= 6 && vCItem.GetQuality() >= 6 && vEquipAttr.RMBAttribute <= -1)
                    {
                        btnList.Add(EItemLeftBtnType.Type_EquipSplit);
                    }

                    // The second split rule covers IsShenZhuang gear with the same quality and
                    // RMBAttribute limits, but excludes the weapon, clothes, clothes-ex and shoe
                    // slots.
                    if (vEquipAttr.IsShenZhuang && vCItem.GetQuality() >= 6 && vEquipAttr.RMBAttribute <= -1)
                    {
                        if (vEquipAttr.Component != EquipAppearence.Weapon &&
                            vEquipAttr.Component != EquipAppearence.Clothes &&
                            vEquipAttr.Component != EquipAppearence.ClothesEx &&
                            vEquipAttr.Component != EquipAppearence.Shoes)
                        {
                            btnList.Add(EItemLeftBtnType.Type_EquipSplit);
                        }
                    }

                    if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionBitIndex.DisassembleEquip))
                    {
                        FB_ItemCompoundBase vFBItemCompoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(vCItem.ItemId);
                        // A missing compound row maps to −1, and −1 / 100 is 0, so the check below
                        // fails. A Type such as 1005 gives 1005 / 100 = 10 and passes, so Types
                        // 1000 to 1099 qualify.
                        int nMainType = vFBItemCompoundBase != null ? vFBItemCompoundBase.Type : -1;
                        if (nMainType / 100 == 10)
                        {
                            btnList.Add(EItemLeftBtnType.Type_EquipStepUpChaiJie);
                        }
                    }

                    // HongMeng weapons qualify for the same step-up dismantle button when the
                    // HongMengWeaponChaiJie bit is open and their compound type sits on the
                    // HongMeng page.
                    if (vCItem.IsHongMengWeapon() && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionBitIndex.HongMengWeaponChaiJie))
                    {
                        FB_ItemCompoundBase compoundData = FB_ItemCompoundBaseProvider.Instance.GetDataById(vCItem.ItemId);
                        if (compoundData != null)
                        {
                            Shark.FB_ItemCompoundType compoundType = FB_ItemCompoundTypeProvider.Instance.GetDataById(compoundData.Type);
                            if (compoundType != null && compoundType.Page == (int)ERuneTabType.HongMeng)
                            {
                                btnList.Add(EItemLeftBtnType.Type_EquipStepUpChaiJie);
                            }
                        }
                    }
                }
            }

            // The list buttons are appended after any first-equip row, so the styling loop below
            // marks the first-equip row as the first one whenever it exists.
            for (int i = 0; i < btnList.Count; i++)
            {
                var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
                TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
                btn.SelectItem = vCItem;
                btn.InitEquipBtnList(btnList[i]);
            }

            if (m_GridTr.childCount > 0)
            {
                for (int i = 0; i < m_GridTr.childCount; i++)
                {
                    TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(m_GridTr.GetChild(i).gameObject);
                    if (i == 0)
                    {
                        btn.SetFirstBtnBg();
                    }
                    else
                    {
                        btn.SetCommonBtnBg();
                    }
                }
            }
            // When the first-equip row exists it is not in btnList, hence the + 1; two list
            // buttons plus that row give 3 × BTN_HEIGHT + 7.
            if (equiped)
            {
                m_BG.height = (btnList.Count + 1) * Common.BTN_HEIGHT + (-3 + 10);
            }

            else if (btnList.Count > 0)
            {
                m_BG.gameObject.SetActive(true);
                m_BG.height = btnList.Count * Common.BTN_HEIGHT + (-3 + 10);
            }
            else
            {
                m_BG.gameObject.SetActive(false);
            }
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// Builds the single action for a ZhanJia piece identified by season: decompose when seasonId
    /// is the current season, sell for any other season.
    /// </summary>
    public void InitZhanJiaBtn(int seasonId, SMDShenWangEquip vZhanJia)
    {
        ZhanJiaData zhanJiaData = GameManager.gameManager.PlayerDataPool.ZhanJiaData;

        List<EItemLeftBtnType> btnList = new List<EItemLeftBtnType>();

        int curSeasonId = zhanJiaData.CurrSeasonId;

        if (seasonId == curSeasonId)
        {
            btnList.Add(EItemLeftBtnType.Type_ZhanJiaDecompose);
        }
        else
        {
            btnList.Add(EItemLeftBtnType.Type_ZhanJiaSell);
        }

        // The list is built before HideChildren here, but the reset still comes before the first
        // GetChild.
        NGUITools.HideChildren(m_Grid, itemRoot01);
        for (int i = 0; i < btnList.Count; i++)
        {
            var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
            TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
            // ZhanJia rows receive the item through SelectZhanJiaItem instead of SelectItem.
            btn.SelectZhanJiaItem = vZhanJia;
            btn.InitItemBtnList(btnList[i]);

            //临时蛋疼的写法
            UISprite spr = go.GetComponent<UISprite>();
            // The row's own UISprite is restyled by name: index 0 gets the "_1" tab sprite and
            // every later row the "_0" one. This stands in for the SetFirstBtnBg and
            // SetCommonBtnBg calls used elsewhere.
            if (spr != null)
            {
                if (i == 0)
                {
                    spr.spriteName = "1_public_Tab_1";
                }
                else
                {
                    spr.spriteName = "1_public_Tab_0";
                }
            }
        }

        if (m_GridTr.childCount > 0)
        {
            // Rows are counted at BTN_HEIGHT − 1; one row gives BTN_HEIGHT + 6.
            m_BG.height = m_GridTr.childCount * (Common.BTN_HEIGHT - 1) + (-3 + 10);
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// Chooses ZhanJia actions from the piece's equipped flag and whether its season record matches
    /// the current season.
    /// </summary>
    public void InitZhanJiaBtn(SMDShenWangEquip vItem, bool bIsEquiped)
    {
        ZhanJiaData zhanJiaData = GameManager.gameManager.PlayerDataPool.ZhanJiaData;

        bool isEquip = bIsEquiped;
        List<EItemLeftBtnType> btnList = new List<EItemLeftBtnType>();

        // The season record is looked up by the piece's Guid. If none exists the method returns
        // before HideChildren, so the buttons from the previous call stay on screen and the grid
        // is not repositioned.
        SMDSeasonData seasonData = zhanJiaData.GetSMDSeasonDataByGuid(vItem.Guid);
        if (seasonData == null)
        {
            return;
        }

        if (isEquip)
        {
            // An equipped piece from the current season can be unequipped or trained; one from an
            // earlier season only offers removal from history.
            if (seasonData.SeasonId == zhanJiaData.CurrSeasonId)
            {
                btnList.Add(EItemLeftBtnType.Type_ZhanJiaUnEquip);
                btnList.Add(EItemLeftBtnType.Type_ZhanJiaTrain);
            }
            else
            {
                btnList.Add(EItemLeftBtnType.Type_ZhanJiaRemoveHistroy);
            }
        }
        else
        {
            if (seasonData.SeasonId == zhanJiaData.CurrSeasonId)
            {
                btnList.Add(EItemLeftBtnType.Type_ZhanJiaEquip);
                // For an unequipped piece, Component 1 suppresses the decompose button (current
                // season) or the sell button (earlier season), leaving just equip or
                // add-to-history.
                if (vItem.Component != 1)
                {
                    btnList.Add(EItemLeftBtnType.Type_ZhanJiaDecompose);
                }
            }
            else
            {
                btnList.Add(EItemLeftBtnType.Type_ZhanJiaAddHistroy);
                if (vItem.Component != 1)
                {
                    btnList.Add(EItemLeftBtnType.Type_ZhanJiaSell);
                }
            }
        }

        NGUITools.HideChildren(m_Grid, itemRoot01);
        for (int i = 0; i < btnList.Count; i++)
        {
            var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
            TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
            btn.SelectZhanJiaItem = vItem;
            btn.InitItemBtnList(btnList[i]);

            //临时蛋疼的写法
            UISprite spr = go.GetComponent<UISprite>();
            if (spr != null)
            {
                if (i == 0)
                {
                    spr.spriteName = "1_public_Tab_1";
                }
                else
                {
                    spr.spriteName = "1_public_Tab_0";
                }
            }
        }

        if (m_GridTr.childCount > 0)
        {
            m_BG.height = m_GridTr.childCount * (Common.BTN_HEIGHT - 1) + (-3 + 10);
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// Builds ShenShou actions from a fixed set: equipped gives enhance then unequip, unequipped
    /// gives equip, sell and abandon, in that order.
    /// </summary>
    public void InitShenShouBtn(Shark.SMDShenShouItem vItem, bool bIsEquiped, int nUnitId)
    {
        bool isEquip = bIsEquiped;
        List<EItemLeftBtnType> btnList = new List<EItemLeftBtnType>();

        if (isEquip)
        {
            btnList.Add(EItemLeftBtnType.Type_ShenShouQH);
            btnList.Add(EItemLeftBtnType.Type_ShenShouUnEquip);

        }
        else
        {
            btnList.Add(EItemLeftBtnType.Type_ShenShouEquip);
            btnList.Add(EItemLeftBtnType.Type_ShenShouSell);
            btnList.Add(EItemLeftBtnType.Type_ShenShouAbandon);
        }

        NGUITools.HideChildren(m_Grid, itemRoot01);
        for (int i = 0; i < btnList.Count; i++)
        {
            var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
            TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
            btn.SelectShenShouItem = vItem;
            // The unit id is copied onto every row so each button carries the target unit along
            // with the item.
            btn.ShenShouUnitId = nUnitId;
            btn.InitItemBtnList(btnList[i]);
            //临时蛋疼的写法
            UISprite spr = go.GetComponent<UISprite>();
            if (spr != null)
            {
                if (i == 0)
                {
                    spr.spriteName = "1_public_Tab_1";
                }
                else
                {
                    spr.spriteName = "1_public_Tab_0";
                }
            }
        }

        if (m_GridTr.childCount > 0)
        {
            m_BG.height = m_GridTr.childCount * (Common.BTN_HEIGHT - 1) + (-3 + 10);
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// Builds war-pet equipment actions: equipped items get unequip, strengthen and star upgrade,
    /// unequipped ones only equip. Every row carries the item and its unit id.
    /// </summary>
    public void InitWarPetEquipBtn(Shark.SMDWarPetEquipData vItem, bool bIsEquiped, int nUnitId)
    {
        bool isEquip = bIsEquiped;
        List<EItemLeftBtnType> btnList = new List<EItemLeftBtnType>();

        if (isEquip)
        {
            btnList.Add(EItemLeftBtnType.Type_WarPetUnEquip);
            btnList.Add(EItemLeftBtnType.Type_WarPetEquipStrengthen);
            btnList.Add(EItemLeftBtnType.Type_WarPetEquipStarUpgrade);

        }
        else
        {
            btnList.Add(EItemLeftBtnType.Type_WarPetEquip);
        }

        NGUITools.HideChildren(m_Grid, itemRoot01);
        for (int i = 0; i < btnList.Count; i++)
        {
            var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
            TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
            btn.SelectWarPetEquipItem = vItem;
            btn.WarPetEquipUnitId = nUnitId;
            btn.InitItemBtnList(btnList[i]);
            //临时蛋疼的写法
            UISprite spr = go.GetComponent<UISprite>();
            if (spr != null)
            {
                if (i == 0)
                {
                    spr.spriteName = "1_public_Tab_1";
                }
                else
                {
                    spr.spriteName = "1_public_Tab_0";
                }
            }
        }

        if (m_GridTr.childCount > 0)
        {
            m_BG.height = m_GridTr.childCount * (Common.BTN_HEIGHT - 1) + (-3 + 10);
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// Picks JieYuan actions from its config row, which is looked up by vItem.Id. A missing row
    /// returns early without resetting the grid.
    /// </summary>
    public void InitJieYuanBtn(Shark.SMDJieYuanItemUnit vItem, bool bIsEquiped)
    {
        Shark.FB_JieYuanBase vData = FB_JieYuanBaseProvider.Instance.GetDataById(vItem.Id);
        if (vData == null) { return; }

        List<EItemLeftBtnType> btnList = new List<EItemLeftBtnType>();
        // A Normal component offers only FenJie whatever the equipped flag; other components split
        // on bIsEquiped.
        if (vData.Component == (int)EVetoType.Normal)
        {
            btnList.Add(EItemLeftBtnType.Type_JieYuanFenJie);
        }
        else
        {
            if (bIsEquiped)
            {
                btnList.Add(EItemLeftBtnType.Type_JieYuanUnEquip);
                btnList.Add(EItemLeftBtnType.Type_JieYuanQH);
            }
            else
            {
                btnList.Add(EItemLeftBtnType.Type_JieYuanEquip);
                btnList.Add(EItemLeftBtnType.Type_JieYuanAuction);
                btnList.Add(EItemLeftBtnType.Type_JieYuanFenJie);
            }
        }

        NGUITools.HideChildren(m_Grid, itemRoot01);
        for (int i = 0; i < btnList.Count; i++)
        {
            var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
            TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
            btn.m_SelectJieYuanItem = vItem;
            btn.InitItemBtnList(btnList[i]);

            // Only the first row is styled here; later rows keep whatever background
            // InitItemBtnList or an earlier use of the row left on them.
            if (i == 0)
            {
                btn.SetFirstBtnBg();
            }
        }

        if (m_GridTr.childCount > 0)
        {
            m_BG.height = m_GridTr.childCount * (Common.BTN_HEIGHT - 1) + (-3 + 10);
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// Reads the JuHun data from the player data pool on each access rather than caching it.
    /// </summary>
    JuHunData JuHunData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.JuHunData;
        }
    }

    public void InitJuHunItem(CItem vCItem)
    {
        bool bIsEquiped = false;
        List<EItemLeftBtnType> btnList = new List<EItemLeftBtnType>();

        // A JuHun item without an attribute row gets no buttons and leaves the grid untouched.
        FB_JuHunAttr vFBJuHunAttr = FB_JuHunAttrProvider.Instance.GetDataById(vCItem.ItemId);
        if (vFBJuHunAttr == null) { return; }

        //判定是否装备
        if (this.JuHunData.GetEquipedJuHunByGuid(vCItem.ItemGuid) != null) 
        {
            bIsEquiped = true;
        }

        if (bIsEquiped)
        {
            btnList.Add(EItemLeftBtnType.Type_JuHunLevelUp);
            btnList.Add(EItemLeftBtnType.Type_JuHunUnEquip);
            // Attack and Defend types can compose when the common item's quality is at least 3 and
            // ID % 171013000 is at least 1000. For example 171014200 leaves 1200 and passes, while
            // 171013500 leaves 500 and fails.
            if (vFBJuHunAttr.Type == (int)(EHonerType.Attack)
            || vFBJuHunAttr.Type == (int)(EHonerType.Defend))
            {
                FB_CommonItem tempItem = FB_CommonItemProvider.Instance.GetDataById(vFBJuHunAttr.ID);
                if (tempItem.Quality >= 3 && (vFBJuHunAttr.ID % 171013000) >= 1000) //蜀山卡片不能合成
                {
                    btnList.Add(EItemLeftBtnType.Type_JuHunCompose);
                }
            }
            else if (vFBJuHunAttr.Type == (int)(EHonerType.Quality)
            || vFBJuHunAttr.Type == (int)(EHonerType.Property))
            {
                btnList.Add(EItemLeftBtnType.Type_JuHunProCompose);
                btnList.Add(EItemLeftBtnType.Type_JuHunSplit);
            }
            else if (vFBJuHunAttr.Type == (int)(EHonerType.PropertySkill)
            || vFBJuHunAttr.Type == (int)(EHonerType.Skill))
            {
                btnList.Add(EItemLeftBtnType.Type_JuHunShengLingCompose);
                btnList.Add(EItemLeftBtnType.Type_JuHunSplit);
            }
            else if ((vFBJuHunAttr.Type == (int)(EHonerType.MasterAttack))
           || vFBJuHunAttr.Type == (int)(EHonerType.MasterProperty))
            {
                btnList.Add(EItemLeftBtnType.Type_JuHunQiHun);
                btnList.Add(EItemLeftBtnType.Type_JuHunSplit);
            }
            else
            {
                btnList.Add(EItemLeftBtnType.Type_JuHunSplit);
            }
        }
        else
        {
            // An unequipped JuHun can be equipped only when its LevelupType is positive.
            if (vFBJuHunAttr.LevelupType > 0)
            {
                btnList.Add(EItemLeftBtnType.Type_JuHunEquip);
            }

            // For unequipped Attack or Defend items, decompose is always added, and compose also
            // needs a positive LevelupType on top of the quality and ID rules used for equipped
            // items.
            if (vFBJuHunAttr.Type == (int)(EHonerType.Attack) 
            || vFBJuHunAttr.Type == (int)(EHonerType.Defend))
            {
                btnList.Add(EItemLeftBtnType.Type_JuHunDecompose);
                FB_CommonItem tempItem = FB_CommonItemProvider.Instance.GetDataById(vFBJuHunAttr.ID);
                if (vFBJuHunAttr.LevelupType > 0 && tempItem.Quality >= 3
                && (vFBJuHunAttr.ID % 171013000) >= 1000) //蜀山卡片不能合成
                {
                    btnList.Add(EItemLeftBtnType.Type_JuHunCompose);
                }
            }
            else if (vFBJuHunAttr.Type == (int)(EHonerType.Quality) 
            || vFBJuHunAttr.Type == (int)(EHonerType.Property))
            {
                btnList.Add(EItemLeftBtnType.Type_JuHunProCompose);
                btnList.Add(EItemLeftBtnType.Type_JuHunSplit);
            }
            else if (vFBJuHunAttr.Type == (int)(EHonerType.PropertySkill) 
            || vFBJuHunAttr.Type == (int)(EHonerType.Skill))
            {
                btnList.Add(EItemLeftBtnType.Type_JuHunShengLingCompose);
                btnList.Add(EItemLeftBtnType.Type_JuHunSplit);
            }
            else if (vFBJuHunAttr.Type == (int)(EHonerType.MasterAttack) 
            || vFBJuHunAttr.Type == (int)(EHonerType.MasterProperty))
            {
                btnList.Add(EItemLeftBtnType.Type_JuHunQiHun);
                btnList.Add(EItemLeftBtnType.Type_JuHunSplit);
            }
            else
            {
                btnList.Add(EItemLeftBtnType.Type_JuHunSplit);
            }
        }

        NGUITools.HideChildren(m_Grid, itemRoot01);
        for (int i = 0; i < btnList.Count; i++)
        {
            var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
            TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
            btn.SelectItem = vCItem;
            btn.InitItemBtnList(btnList[i]);
            //临时蛋疼的写法
            UISprite spr = go.GetComponent<UISprite>();
            if (spr != null)
            {
                if (i == 0)
                {
                    spr.spriteName = "1_public_Tab_1";
                }
                else
                {
                    spr.spriteName = "1_public_Tab_0";
                }
            }
        }

        if (m_GridTr.childCount > 0)
        {
            m_BG.height = m_GridTr.childCount * (Common.BTN_HEIGHT - 1) + (-3 + 10);
        }

        m_Grid.Reposition();
    }

    /// <summary>
    /// 初始化符文按钮
    /// </summary>
    public void InitRuneItem(CItem vCItem)
    {
        // The equipped list serves only ordinary runes; Special1 and Special2 runes are matched
        // against their dedicated slots instead.
        List<Shark.SMDRuneDataUnit> equipedRuneList = GameManager.gameManager.PlayerDataPool.RuneData.EquipedRuneList;
        List<EItemLeftBtnType> btnList = new List<EItemLeftBtnType>();

        Shark.FB_RuneAttr vFBRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(vCItem.ItemId);
        if (vFBRuneAttr == null)
        {
            return;
        }
        //特殊符文处理
        if ((ERuneType)vFBRuneAttr.RuneType == ERuneType.Special1 || (ERuneType)vFBRuneAttr.RuneType == ERuneType.Special2)
        {
            Shark.SMDRuneDataUnit vMDSpRuneDataUnit = null;
            if ((ERuneType)vFBRuneAttr.RuneType == ERuneType.Special1)
            {
                vMDSpRuneDataUnit = GameManager.gameManager.PlayerDataPool.RuneData.SpecialRune1;
            }
            else if ((ERuneType)vFBRuneAttr.RuneType == ERuneType.Special2)
            {
                vMDSpRuneDataUnit = GameManager.gameManager.PlayerDataPool.RuneData.SpecialRune2;
            }

            bool bIsEquiped = false;
            if (vMDSpRuneDataUnit != null && vMDSpRuneDataUnit.Guid == vCItem.ItemGuid)
            {
                bIsEquiped = true;
            }
            // Equipped special runes always get level-up, jie-up and special demount, with no
            // quality check.
            if (bIsEquiped)
            {
                //特殊符文 武者之魂和修罗武神特殊处理
                btnList.Add(EItemLeftBtnType.Type_ShowRuneLevelUpPanel);
                btnList.Add(EItemLeftBtnType.Type_ShowRuneJieUpPanel);
                btnList.Add(EItemLeftBtnType.Type_SpecialRuneDemount);
            }
            else
            {
                btnList.Add(EItemLeftBtnType.Type_EquipRune);
            }
        }
        else
        {
            bool bIsEquiped = false;
            // Linear scan by Guid; the loop stops at the first match.
            for (int i = 0; i < equipedRuneList.Count; i++)
            {
                if (equipedRuneList[i].Guid == vCItem.ItemGuid)
                {
                    bIsEquiped = true;
                    break;
                }
            }
            if (bIsEquiped)
            {
                btnList.Add(EItemLeftBtnType.Type_ShowRuneLevelUpPanel);
                // Jie-up for ordinary runes needs quality 4 or higher.
                if (vCItem.GetQuality() >= 4)
                {
                    btnList.Add(EItemLeftBtnType.Type_ShowRuneJieUpPanel);
                }
                // Common runes use the normal demount and WuHun-type runes get no demount button;
                // every other rune type uses the special demount.
                if ((ERuneType)vFBRuneAttr.RuneType == ERuneType.Common)
                {
                    btnList.Add(EItemLeftBtnType.Type_RuneDemount);
                }
                else if ((ERuneType)vFBRuneAttr.RuneType == RuneData.RUNE_TYPE_WuHun)
                {

                }
                else
                {
                    btnList.Add(EItemLeftBtnType.Type_SpecialRuneDemount);
                }
            }
            else
            {
                btnList.Add(EItemLeftBtnType.Type_EquipRune);
            }
        }

        NGUITools.HideChildren(m_Grid, itemRoot01);

        for (int i = 0; i < btnList.Count; i++)
        {
            var go = NGUITools.GetChild(m_Grid, itemRoot01, m_BtnItem);
            TipsBtnItem btn = this.CheckAndAddComp<TipsBtnItem>(go);
            btn.SelectItem = vCItem;
            btn.InitItemBtnList(btnList[i]);
            //临时蛋疼的写法
            UISprite spr = go.GetComponent<UISprite>();
            if (spr != null)
            {
                if (i == 0)
                {
                    spr.spriteName = "1_public_Tab_1";
                }
                else
                {
                    spr.spriteName = "1_public_Tab_0";
                }
            }
        }
        //背景长度
        if (m_GridTr.childCount > 0)
        {
            m_BG.height = m_GridTr.childCount * (Common.BTN_HEIGHT - 1) + (-3 + 10);
        }

        m_Grid.Reposition();
    }

    /// <summary>
    /// Reports whether a guid is equipped, either in the equip pack or, when isCollect is set, in
    /// any collection suit pack.
    /// </summary>
    private bool IsEquiped(long lGuid, bool isCollect)
    {
        if (!isCollect)
        {
            // Scans the equip pack list by ItemGuid and returns true on the first match.
            List<CItem> equipList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
            for (int i = 0; i < equipList.Count; i++)
            {
                if (equipList[i].ItemGuid == lGuid)
                {
                    return true;
                }
            }
        }
        else
        {
            var data = GameManager.gameManager.PlayerDataPool.SuitEquipData;
            // With no collection list the item is treated as not equipped.
            if (data.CollectionSuitEquipList == null)
            {
                return false;
            }
            for (int i = 0; i < data.CollectionSuitEquipList.Count; i++)
            {
                var pack = data.CollectionSuitEquipList[i].SuitEquipPack;
                // A null pack ends the search with false, so packs after it are not checked.
                if (pack == null)
                {
                    return false;
                }
                // GetItemByGuid returning non-null on any pack marks the guid as equipped.
                if (pack.GetItemByGuid(lGuid) != null)
                {
                    return true;
                }
            }
        }
        return false;
    }



}
