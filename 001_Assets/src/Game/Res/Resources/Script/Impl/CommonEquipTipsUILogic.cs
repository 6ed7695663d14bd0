/*
 * Shows an item tips popup: one detail card with an optional action-button list placed near a
 * given screen position, or two cards side by side for comparison. Each public Init method fills a
 * card root by reusing its first child or instantiating a prefab there, hides every child of the
 * single-card button root, optionally fills a button list, and, on single-card paths, positions
 * the panels. m_bShowUIMdel is shared state: the equipment card paths set it from the card's model
 * preview, and the position methods read it to shift and clamp the layout, so a card must be
 * filled before it is positioned. A frame timer polls input and closes the popup on a click or tap
 * outside the tips, except while the two-card panel is shown.
 */
using System.Collections.Generic;
using hotfix;
using hotfix.FB;
using Shark;
using UnityEngine;

/// <summary>
/// Popup logic built on ComponentBase; its GameObject references come from the attribute list in
/// Awake, and closing goes through UIManager rather than destroying anything here.
/// </summary>
public class CommonEquipTipsUILogic : ComponentBase
{
    private GameObject m_EquipTipsRoot;
    private GameObject m_BtnListRoot;
    /// <summary>
    /// Cached transform of m_BtnListRoot, used every time the single-card button list children are
    /// hidden and when that list is repositioned.
    /// </summary>
    private Transform m_BtnListRootTr;
    /// <summary>
    /// Prefab for an equipment card; it is instantiated only when a card root has no child yet.
    /// </summary>
    private GameObject m_EquipTips;
    /// <summary>
    /// Prefab for a button list, instantiated under a button root the first time that root is used.
    /// </summary>
    private GameObject m_BtnListTips;
    private GameObject m_JieYuanTips;
    private GameObject m_OneEquipTipsRoot;
    private GameObject m_TwoEquipTipsRoot;
    private GameObject m_TwoBtnListRoot;
    private GameObject m_OnePanel;
    private GameObject m_TwoPanel;
    /// <summary>
    /// Item cell that is deselected when the popup closes; it may stay null.
    /// </summary>
    public UIItemCtrl closeSelectItem { set; get; }
    GameObject itemRoot01;
    GameObject itemRoot02;
    /// <summary>
    /// Set from EquipTipsUILogic.TipsPreview when an equipment card is filled; while true, the
    /// position methods move the card further right and clamp the panel x so the extra preview
    /// width fits.
    /// </summary>
    bool m_bShowUIMdel = false;

    private AttributeList attriList;

    /// <summary>
    /// Index order into m_lstGameObj must match the attribute list on the prefab; index 9 is the
    /// JieYuan card prefab even though it is assigned last.
    /// </summary>
    public override void Awake()
    {
        attriList = GetAttrList();
        m_EquipTipsRoot = attriList.m_lstGameObj[0];
        m_BtnListRoot = attriList.m_lstGameObj[1];
        m_BtnListRootTr = m_BtnListRoot.transform;
        m_EquipTips = attriList.m_lstGameObj[2];
        m_BtnListTips = attriList.m_lstGameObj[3];
        m_OneEquipTipsRoot = attriList.m_lstGameObj[4];
        m_TwoEquipTipsRoot = attriList.m_lstGameObj[5];
        m_TwoBtnListRoot = attriList.m_lstGameObj[6];
        m_OnePanel = attriList.m_lstGameObj[7];
        m_TwoPanel = attriList.m_lstGameObj[8];
        m_JieYuanTips = attriList.m_lstGameObj[9];

        // Button 0 of the attribute list closes the popup by the same path as an outside click.
        attriList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));

        // Frame timer that drives Update, and with it CheckToClose, once per frame.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Single-card path: no item is passed, so the card fills itself from its own default source,
    /// while the buttons read PlayerDataPool.TipZhanJiaEquipItem.
    /// </summary>
    public void InitZhanJia(Vector3 pos, bool isRight, bool bNeedBtn, bool bIsEquiped, bool bIsOnlyShow = false)
    {
        InitZhanJiaTips(m_EquipTipsRoot, bIsEquiped, null, bIsOnlyShow);
        // Clear Tips BtnList
        for (int ii = 0; ii < m_BtnListRootTr.childCount; ii++)
        {
            m_BtnListRootTr.GetChild(ii).gameObject.SetActive(false);
        }

        if (bNeedBtn)
        {
            // Init Tips BtnList
            InitZhanJiaEquipBtn(
                GameManager.gameManager.PlayerDataPool.TipZhanJiaEquipItem,
                m_BtnListRoot,
                bIsEquiped);
        }

        // This path does not refresh m_bShowUIMdel, so ChangePos reads whatever value the last
        // equipment card stored.
        ChangePos(pos, isRight, bNeedBtn);
    }


    /// <summary>
    /// Same flow as InitZhanJia, with nUnitId passed both to the card and to the buttons; button
    /// data come from PlayerDataPool.TipShenShouEquipItem.
    /// </summary>
    public void InitShenShou(Vector3 pos, bool isRight, bool bNeedBtn, bool bIsEquiped, int nUnitId)
    {
        InitShenShouTips(m_EquipTipsRoot, bIsEquiped, nUnitId);
        // Clear Tips BtnList
        for (int ii = 0; ii < m_BtnListRootTr.childCount; ii++)
        {
            m_BtnListRootTr.GetChild(ii).gameObject.SetActive(false);
        }

        if (bNeedBtn)
        {
            // Init Tips BtnList
            InitPetEquipBtn(
                GameManager.gameManager.PlayerDataPool.TipShenShouEquipItem,
                m_BtnListRoot,
                bIsEquiped, nUnitId);
        }

        ChangePos(pos, isRight, bNeedBtn);
    }

    /// <summary>
    /// Same flow again; isHeCheng reaches only the card, and the buttons use
    /// PlayerDataPool.TipCombatPetEquipItem.
    /// </summary>
    public void InitWarPet(Vector3 pos, bool isRight, bool bNeedBtn, bool bIsEquiped, int nUnitId, bool isHeCheng= false)
    {
        InitWarPetEquipTips(m_EquipTipsRoot, bIsEquiped, nUnitId, null, isHeCheng);
        for (int ii = 0; ii < m_BtnListRootTr.childCount; ii++)
        {
            m_BtnListRootTr.GetChild(ii).gameObject.SetActive(false);
        }

        if (bNeedBtn)
        {
            InitWarPetEquipBtn(
                GameManager.gameManager.PlayerDataPool.TipCombatPetEquipItem,
                m_BtnListRoot,
                bIsEquiped,
                nUnitId);
        }

        ChangePos(pos, isRight, bNeedBtn);
    }

    /// <summary>
    /// A null item returns before any change, so whatever the popup showed before stays as it was.
    /// </summary>
    public void InitCommoneEquip(Vector3 pos, bool isRight, List<int> nAttrTypeList, Games.Item.CItem nCItem, bool bNeedBtn, bool isCollect)
    {
        if (nCItem == null)
        {
            return;
        }

        InitEquip(m_EquipTipsRoot, nAttrTypeList, nCItem, false, false, null, false);
        for (int ii = 0; ii < m_BtnListRootTr.childCount; ii++)
        {
            m_BtnListRootTr.GetChild(ii).gameObject.SetActive(false);
        }

        if (bNeedBtn)
        {
            InitBtnList(nCItem, m_BtnListRoot,false, null, isCollect );
        }

        ChangePos(pos, isRight, bNeedBtn);
    }

    /// <summary>
    /// In warehouse mode the button list is filled with warehouseList whatever bNeedBtn is;
    /// otherwise bNeedBtn alone decides. Positioning still receives bNeedBtn.
    /// </summary>
    public void InitCommoneEquip(Vector3 pos, bool isRight, List<int> nAttrTypeList, Games.Item.CItem nCItem,
        bool bNeedBtn, bool bWarehouse, List<WarehouseBtnType> warehouseList)
    {
        if (nCItem == null)
        {
            return;
        }

        InitEquip(m_EquipTipsRoot, nAttrTypeList, nCItem, false, false, null, false);
        for (int ii = 0; ii < m_BtnListRootTr.childCount; ii++)
        {
            m_BtnListRootTr.GetChild(ii).gameObject.SetActive(false);
        }

        if (bWarehouse)
        {
            InitBtnList(nCItem, m_BtnListRoot, bWarehouse, warehouseList);
        }
        else
        {
            if (bNeedBtn)
            {
                InitBtnList(nCItem, m_BtnListRoot);
            }
        }

        ChangePos(pos, isRight, bNeedBtn);
    }

    // 在InitCommoneEquip基础上，新增提示：仓库或其他玩家
    public void InitCommoneEquip(Vector3 pos, bool isRight, List<int> nAttrTypeList, Games.Item.CItem nCItem,
        bool bNeedBtn, bool bWarehouse, List<WarehouseBtnType> warehouseList, bool bIsOther, ShowItem nOtherItem)
    {
        if (nCItem == null && nOtherItem == null)
        {
            return;
        }

        if (nCItem != null)
        {
            InitEquip(m_EquipTipsRoot, nAttrTypeList, nCItem, false, false, null, false);
        }
        else if (nOtherItem != null)
        {
            // The card is told bIsOther and receives nOtherItem, and TipsPreview then uses
            // nOtherItem.Equip.m_nItemId.
            InitEquip(m_EquipTipsRoot, nAttrTypeList, null, false, bIsOther, nOtherItem);
        }

        for (int ii = 0; ii < m_BtnListRootTr.childCount; ii++)
        {
            m_BtnListRootTr.GetChild(ii).gameObject.SetActive(false);
        }

        if (bWarehouse)
        {
            // In warehouse mode nCItem goes to the button list as given, even when only nOtherItem
            // was supplied.
            InitBtnList(nCItem, m_BtnListRoot, bWarehouse, warehouseList);
        }
        else
        {
            //  bIsOther 预览无按钮
            if (bNeedBtn && !bIsOther)
            {
                InitBtnList(nCItem, m_BtnListRoot);
            }
        }

        ChangePos(pos, isRight, bNeedBtn);
    }

    /// <summary>
    /// Picks x offsets for the card root and the button list from the side and the button flag.
    /// Left with buttons gives root -280 and list -84; left without buttons gives -110 and 86; in
    /// both cases the list sits 196 to the right of the root. Right gives 260 and 456 after nudging
    /// pos.x by 5, plus 380 each with a model preview (640 and 836). pos is a Vector3 value copy,
    /// so the caller's vector is not changed.
    /// </summary>
    private void ChangePos(Vector3 pos, bool bRight, bool bNeedBtn)
    {
        int nRootPos = 0;
        int nBtnListPos = 0;
        if (!bRight)
        {
            nRootPos = -280;
            nBtnListPos = -84;
            if (!bNeedBtn)
            {
                nRootPos = -110;
                nBtnListPos = 86;
            }
        }
        else
        {
            pos.x += 5;
            nRootPos = 260;
            nBtnListPos = 456;
            if (m_bShowUIMdel)
            {
                nRootPos = nRootPos + 380;
                nBtnListPos = nBtnListPos + 380;
            }
        }

        // With a model preview the panel x is clamped so the wider layout stays in view: left side
        // at least 127 without buttons or 294 with them, right side at most -113 or -280. Example:
        // right, with buttons, pos.x 100 becomes 105 and is then clamped to -280.
        if (m_bShowUIMdel)
        {
            if (!bRight)
            {
                if (!bNeedBtn)
                {
                    if (pos.x < 127)
                    {
                        pos.x = 127;
                    }
                }
                else
                {
                    if (pos.x < 294)
                    {
                        pos.x = 294;
                    }
                }
            }
            else
            {
                if (!bNeedBtn)
                {
                    if (pos.x > -113)
                    {
                        pos.x = -113;
                    }
                }
                else
                {
                    if (pos.x > -280)
                    {
                        pos.x = -280;
                    }
                }
            }
        }

        // Shows the single-card panel and hides the compare panel; CheckToClose relies on this,
        // since it returns early while the compare panel is active.
        m_OnePanel.SetActive(true);
        m_TwoPanel.SetActive(false);

        // The panel y is fixed at 284 and only pos.x and pos.z come from the caller; for both
        // child roots only x changes, their y is kept and z is zeroed.
        m_OnePanel.transform.localPosition = new Vector3(pos.x, 284, pos.z);
        m_EquipTipsRoot.transform.localPosition = new Vector3(nRootPos, m_EquipTipsRoot.transform.localPosition.y, 0);
        m_BtnListRootTr.localPosition = new Vector3(nBtnListPos, m_BtnListRootTr.localPosition.y, 0);
    }

    /// <summary>
    /// Same x offsets and preview clamps as ChangePos; unlike it, the caller's y is kept, subject
    /// to a floor.
    /// </summary>
    private void JieYuanChangePos(Vector3 pos, bool bRight, bool bNeedBtn, bool bIsGetPath)
    {
        int nRootPos = 0;
        int nBtnListPos = 0;
        if (!bRight)
        {
            nRootPos = -280;
            nBtnListPos = -84;
            if (!bNeedBtn)
            {
                nRootPos = -110;
                nBtnListPos = 86;
            }
        }
        else
        {
            pos.x += 5;
            nRootPos = 260;
            nBtnListPos = 456;
            if (m_bShowUIMdel)
            {
                nRootPos = nRootPos + 380;
                nBtnListPos = nBtnListPos + 380;
            }
        }

        if (m_bShowUIMdel)
        {
            if (!bRight)
            {
                if (!bNeedBtn)
                {
                    if (pos.x < 127)
                    {
                        pos.x = 127;
                    }
                }
                else
                {
                    if (pos.x < 294)
                    {
                        pos.x = 294;
                    }
                }
            }
            else
            {
                if (!bNeedBtn)
                {
                    if (pos.x > -113)
                    {
                        pos.x = -113;
                    }
                }
                else
                {
                    if (pos.x > -280)
                    {
                        pos.x = -280;
                    }
                }
            }
        }

        // Floor for the panel y: 160, or 245 when the get-path section is shown. Example: pos.y
        // 200 with bIsGetPath becomes 245, and without it stays 200.
        int MinHeight = 160;
        if (bIsGetPath)
        {
            MinHeight += 85;
        }

        if (pos.y < MinHeight)
        {
            pos.y = MinHeight;
        }

        m_OnePanel.SetActive(true);
        m_TwoPanel.SetActive(false);

        // The whole clamped vector is used here, so the caller's z also carries through.
        m_OnePanel.transform.localPosition = pos;
        m_EquipTipsRoot.transform.localPosition = new Vector3(nRootPos, m_EquipTipsRoot.transform.localPosition.y, 0);
        m_BtnListRootTr.localPosition = new Vector3(nBtnListPos, m_BtnListRootTr.localPosition.y, 0);
    }

    /// <summary>
    /// Compare view: the first root gets the left item marked as equipped, the second gets the
    /// right item marked as not equipped. The compare buttons always appear, under
    /// m_TwoBtnListRoot; the clearing loop touches only the single-card button root. No position
    /// method runs on compare paths.
    /// </summary>
    public void InitZhanJiaCompare(SMDShenWangEquip left, SMDShenWangEquip right)
    {
        m_OnePanel.SetActive(false);
        m_TwoPanel.SetActive(true);

        InitZhanJiaTips(m_OneEquipTipsRoot, true, left);
        InitZhanJiaTips(m_TwoEquipTipsRoot, false, right);
        // Clear Tips BtnList
        for (int ii = 0; ii < m_BtnListRootTr.childCount; ii++)
        {
            m_BtnListRootTr.GetChild(ii).gameObject.SetActive(false);
        }

        // Init Tips BtnList
        InitZhanJiaEquipBtn(
            GameManager.gameManager.PlayerDataPool.TipZhanJiaEquipItem,
            m_TwoBtnListRoot,
            false);
    }

    /// <summary>
    /// Same compare layout; the one unitId is passed to both cards and to the buttons.
    /// </summary>
    public void InitShenShouCompare(SMDShenShouItem left, SMDShenShouItem right, int unitId)
    {
        m_OnePanel.SetActive(false);
        m_TwoPanel.SetActive(true);

        InitShenShouTips(m_OneEquipTipsRoot, true, unitId, left);
        InitShenShouTips(m_TwoEquipTipsRoot, false, unitId, right);
        // Clear Tips BtnList
        for (int ii = 0; ii < m_BtnListRootTr.childCount; ii++)
        {
            m_BtnListRootTr.GetChild(ii).gameObject.SetActive(false);
        }

        // Init Tips BtnList
        InitPetEquipBtn(
            GameManager.gameManager.PlayerDataPool.TipShenShouEquipItem,
            m_TwoBtnListRoot,
            false, unitId);
    }

    /// <summary>
    /// Same compare layout; isHeCheng is not passed here, so both cards use its default of false.
    /// </summary>
    public void InitWarPetEquipCompare(SMDWarPetEquipData left, SMDWarPetEquipData right, int unitId)
    {
        m_OnePanel.SetActive(false);
        m_TwoPanel.SetActive(true);

        InitWarPetEquipTips(m_OneEquipTipsRoot, true, unitId, left);
        InitWarPetEquipTips(m_TwoEquipTipsRoot, false, unitId, right);
        for (int ii = 0; ii < m_BtnListRootTr.childCount; ii++)
        {
            m_BtnListRootTr.GetChild(ii).gameObject.SetActive(false);
        }

        InitWarPetEquipBtn(
            GameManager.gameManager.PlayerDataPool.TipCombatPetEquipItem,
            m_TwoBtnListRoot,
            false, unitId);
    }

    /// <summary>
    /// Shortcut that compares with warehouse mode off and no warehouse button list.
    /// </summary>
    public void InitCompose(Games.Item.CItem nCItemSelf, Games.Item.CItem nCItem, bool bNeedBtn, bool isCollect)
    {
        InitCompose(nCItemSelf, nCItem, bNeedBtn, false, null, isCollect);
    }

    /// <summary>
    /// Both items must be non-null: their item tables and tips entries are read without checks.
    /// Each item's attribute type list is looked up through its TipEquipDataList id and passed to
    /// its own card.
    /// </summary>
    public void InitCompose(Games.Item.CItem nCItemSelf, Games.Item.CItem nCItem, bool bNeedBtn, bool bWarehouse,
        List<WarehouseBtnType> warehouseList, bool isCollect)
    {
        m_OnePanel.SetActive(false);
        m_TwoPanel.SetActive(true);

        FB_CommonItem nSelfCommonItem = nCItemSelf.GetCommonItemTab;
        FB_CommonItem nCommonItem = nCItem.GetCommonItemTab;
        FB_TipsEquipList nSelfEquipTips =
            FB_TipsEquipListProvider.Instance.GetDataById(nSelfCommonItem.TipEquipDataList);
        List<int> nAttrSelf = FBTools.GetListInt(nSelfEquipTips.GetUseParamList, nSelfEquipTips.UseParamListLength);

        FB_TipsEquipList nEquipTips =
            FB_TipsEquipListProvider.Instance.GetDataById(nCommonItem.TipEquipDataList);
        List<int> nAttr = FBTools.GetListInt(nEquipTips.GetUseParamList, nEquipTips.UseParamListLength);

        // nCItem goes on the first root and nCItemSelf on the second; each InitEquip call
        // overwrites m_bShowUIMdel, so the second card's preview result is the one kept.
        InitEquip(m_OneEquipTipsRoot, nAttr, nCItem, true, false, null, isCollect);
        InitEquip(m_TwoEquipTipsRoot, nAttrSelf, nCItemSelf, true, false, null, isCollect);
        // Clear Tips BtnList
        for (int ii = 0; ii < m_BtnListRootTr.childCount; ii++)
        {
            m_BtnListRootTr.GetChild(ii).gameObject.SetActive(false);
        }

        if (bNeedBtn)
        {
            // The buttons act on nCItemSelf, the item shown on the second root.
            InitBtnList(nCItemSelf, m_TwoBtnListRoot, bWarehouse, warehouseList, isCollect);
        }
    }

    // Init
    private void InitZhanJiaTips(GameObject vEquipObj, bool bIsEquiped, SMDShenWangEquip vItem = null, bool bIsOnlyShow = false)
    {
        // Does nothing when the root or the card prefab is missing. The root's first child is
        // reused whatever made it, so repeated opens keep one card per root; a new card is
        // instantiated only for an empty root.
        if (vEquipObj != null && m_EquipTips != null)
        {
            GameObject vTips = null;
            if (vEquipObj.transform.childCount > 0)
            {
                vTips = vEquipObj.transform.GetChild(0).gameObject;
            }
            else
            {
                vTips = NGUITools.AddChild(vEquipObj, m_EquipTips);
            }

            EquipTipsUILogic vCommonTips = CheckAndAddComp<EquipTipsUILogic>(vTips);

            // Four cases: with an item, the card shows it in full or show-only form as bIsOnlyShow
            // says; without an item, the matching overload that takes no item is called.
            if (vItem != null)
            {
                if (!bIsOnlyShow)
                {
                    vCommonTips.InitZhanJia(bIsEquiped, vItem);
                }
                else
                {
                    vCommonTips.InitZhanJiaOnlyShow(bIsEquiped, vItem);
                }
            }
            else
            {
                if (!bIsOnlyShow)
                {
                    vCommonTips.InitZhanJia(bIsEquiped);
                }
                else
                {
                    vCommonTips.InitZhanJiaOnlyShow(bIsEquiped);
                }

            }
        }
    }

    /// <summary>
    /// Same reuse-or-create step as InitZhanJiaTips; vItem picks the overload, and nUnitId goes to
    /// both.
    /// </summary>
    private void InitShenShouTips(GameObject vEquipObj, bool bIsEquiped, int nUnitId, SMDShenShouItem vItem = null)
    {
        if (vEquipObj != null && m_EquipTips != null)
        {
            GameObject vTips = null;
            if (vEquipObj.transform.childCount > 0)
            {
                vTips = vEquipObj.transform.GetChild(0).gameObject;
            }
            else
            {
                vTips = NGUITools.AddChild(vEquipObj, m_EquipTips);
            }

            EquipTipsUILogic vCommonTips = CheckAndAddComp<EquipTipsUILogic>(vTips);

            if (vItem != null)
            {
                vCommonTips.InitShenShou(bIsEquiped, nUnitId, vItem);
            }
            else
            {
                vCommonTips.InitShenShou(bIsEquiped, nUnitId);
            }
        }
    }

    /// <summary>
    /// Same reuse-or-create step; both branches pass isHeCheng, and a null vItem is passed on as
    /// null.
    /// </summary>
    private void InitWarPetEquipTips(GameObject vEquipObj, bool bIsEquiped, int nUnitId, SMDWarPetEquipData vItem = null, bool isHeCheng =false)
    {
        if (vEquipObj != null && m_EquipTips != null)
        {
            GameObject vTips = null;
            if (vEquipObj.transform.childCount > 0)
            {
                vTips = vEquipObj.transform.GetChild(0).gameObject;
            }
            else
            {
                vTips = NGUITools.AddChild(vEquipObj, m_EquipTips);
            }

            EquipTipsUILogic vCommonTips = CheckAndAddComp<EquipTipsUILogic>(vTips);

            if (vItem != null)
            {
                vCommonTips.InitWarPetEquip(bIsEquiped, nUnitId, vItem,isHeCheng);
            }
            else
            {
                vCommonTips.InitWarPetEquip(bIsEquiped, nUnitId,null, isHeCheng);
            }
        }
    }

    /// <summary>
    /// Fills an equipment card and records whether it shows a model preview. The sixth argument to
    /// Init is always false here.
    /// </summary>
    private void InitEquip(GameObject vEquipObj, List<int> nAttrTypeList, Games.Item.CItem vEquip, bool isCompose,
        bool bIsOther = false, ShowItem nOtherItem = null, bool isCollect = false)
    {
        if (vEquipObj != null && m_EquipTips != null)
        {
            GameObject vTips = null;
            if (vEquipObj.transform.childCount > 0)
            {
                vTips = vEquipObj.transform.GetChild(0).gameObject;
            }
            else
            {
                vTips = NGUITools.AddChild(vEquipObj, m_EquipTips);
            }

            EquipTipsUILogic vCommonTips = CheckAndAddComp<EquipTipsUILogic>(vTips);
            vCommonTips.Init(nAttrTypeList, vEquip, isCompose, bIsOther, nOtherItem, false ,isCollect);
            // 模型预览
            if (vEquip != null)
            {
                m_bShowUIMdel = vCommonTips.TipsPreview(vEquip.ItemId);
            }
            else if (nOtherItem != null)
            {
                m_bShowUIMdel = vCommonTips.TipsPreview(nOtherItem.Equip.m_nItemId);
            }

        }
    }

    // 铸造按钮列表
    private void InitBtnList(Games.Item.CItem vCItem, GameObject nRoot, bool bWarehouse = false,
        List<WarehouseBtnType> warehouseList = null, bool isCollect = false)
    {
        if (nRoot != null && m_BtnListTips != null)
        {
            GameObject vBtns = null;
            if (nRoot.transform.childCount > 0)
            {
                vBtns = nRoot.transform.GetChild(0).gameObject;
            }
            else
            {
                vBtns = NGUITools.AddChild(nRoot, m_BtnListTips);
            }

            vBtns.SetActive(true);
            CheckAndAddComp<TipsBtnListUILogic>(vBtns).InitEquip(vCItem, bWarehouse, warehouseList, isCollect);
        }
    }

    /// <summary>
    /// Same reuse-or-create step, filling the button list for the given item with its equipped
    /// flag.
    /// </summary>
    private void InitZhanJiaEquipBtn(SMDShenWangEquip vItem, GameObject nRoot, bool bIsEquiped)
    {
        if (nRoot != null && m_BtnListTips != null)
        {
            GameObject vBtns = null;
            if (nRoot.transform.childCount > 0)
            {
                vBtns = nRoot.transform.GetChild(0).gameObject;
            }
            else
            {
                vBtns = NGUITools.AddChild(nRoot, m_BtnListTips);
            }

            vBtns.SetActive(true);
            CheckAndAddComp<TipsBtnListUILogic>(vBtns).InitZhanJiaBtn(vItem, bIsEquiped);
        }
    }

    /// <summary>
    /// Same reuse-or-create step; nUnitId is passed on to the buttons.
    /// </summary>
    private void InitPetEquipBtn(SMDShenShouItem vItem, GameObject nRoot, bool bIsEquiped, int nUnitId)
    {
        if (nRoot != null && m_BtnListTips != null)
        {
            GameObject vBtns = null;
            if (nRoot.transform.childCount > 0)
            {
                vBtns = nRoot.transform.GetChild(0).gameObject;
            }
            else
            {
                vBtns = NGUITools.AddChild(nRoot, m_BtnListTips);
            }

            vBtns.SetActive(true);
            CheckAndAddComp<TipsBtnListUILogic>(vBtns).InitShenShouBtn(vItem, bIsEquiped, nUnitId);
        }
    }

    /// <summary>
    /// Same reuse-or-create step, for the data type used by the war pet paths.
    /// </summary>
    private void InitWarPetEquipBtn(SMDWarPetEquipData vItem, GameObject nRoot, bool bIsEquiped, int nUnitId)
    {
        if (nRoot != null && m_BtnListTips != null)
        {
            GameObject vBtns = null;
            if (nRoot.transform.childCount > 0)
            {
                vBtns = nRoot.transform.GetChild(0).gameObject;
            }
            else
            {
                vBtns = NGUITools.AddChild(nRoot, m_BtnListTips);
            }

            vBtns.SetActive(true);
            CheckAndAddComp<TipsBtnListUILogic>(vBtns).InitWarPetEquipBtn(vItem, bIsEquiped, nUnitId);
        }
    }

    /// <summary>
    /// Same reuse-or-create step; bIsEquiped defaults to false when omitted.
    /// </summary>
    private void InitJieYuanBtnList(SMDJieYuanItemUnit vItem, GameObject nRoot, bool bIsEquiped = false)
    {
        if (nRoot != null && m_BtnListTips != null)
        {
            GameObject vBtns = null;
            if (nRoot.transform.childCount > 0)
            {
                vBtns = nRoot.transform.GetChild(0).gameObject;
            }
            else
            {
                vBtns = NGUITools.AddChild(nRoot, m_BtnListTips);
            }

            vBtns.SetActive(true);
            CheckAndAddComp<TipsBtnListUILogic>(vBtns).InitJieYuanBtn(vItem, bIsEquiped);
        }
    }

    public override void Update()
    {
        CheckToClose();
    }

    /// <summary>
    /// Polling close check, run each frame; the compare panel is never closed by an outside press.
    /// </summary>
    private void CheckToClose()
    {
        if (m_TwoPanel.activeSelf)
        {
            return;
        }

        // Editor and standalone builds use the mouse, all other platforms use touches.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool bNeedClose = true;
                Vector3 mousePosition = Input.mousePosition;
                // Every collider under the cursor is tested, not only the nearest, so a press
                // anywhere over the tips background, the button list background or a button item
                // keeps the popup open.
                RaycastHit[] rhArray = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePosition));
                foreach (RaycastHit hit in rhArray)
                {
                    if (hit.collider.gameObject.name == "TipsBg")
                    {
                        bNeedClose = false;
                        break;
                    }
                    else if (hit.collider.gameObject.name == "TipsBtnListBg")
                    {
                        bNeedClose = false;
                        break;
                    }
                    else if (hit.collider.transform.name == "TipsBtnItem")
                    {
                        bNeedClose = false;
                        break;
                    }
                }

                if (bNeedClose)
                {
                    OnCloseBtnClick();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool bNeedClose = true;
                // Any Moved, Ended or Stationary touch keeps the popup open; Began and Canceled
                // touches are raycast. Once bNeedClose turns false it never turns true again, and
                // a true value breaks out at once, so in effect touch index 0 decides: the popup
                // closes only when that touch is Began or Canceled and off the tips.
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    Touch touch = Input.GetTouch(i);
                    if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended ||
                        touch.phase == TouchPhase.Stationary)
                    {
                        bNeedClose = false;
                        break;
                    }
                    else
                    {
                        RaycastHit[] rhArray =
                            Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
                        foreach (RaycastHit hit in rhArray)
                        {
                            if (hit.collider.gameObject.name == "TipsBg")
                            {
                                bNeedClose = false;
                                break;
                            }
                            else if (hit.collider.gameObject.name == "TipsBtnListBg")
                            {
                                bNeedClose = false;
                                break;
                            }
                            else if (hit.collider.transform.name == "TipsBtnItem")
                            {
                                bNeedClose = false;
                                break;
                            }
                        }

                        if (bNeedClose)
                        {
                            break;
                        }
                    }
                }

                if (bNeedClose)
                {
                    OnCloseBtnClick();
                }
            }
        }
    }

    /// <summary>
    /// Deselects the item cells tied to this popup before closing it, so no cell stays highlighted
    /// afterwards.
    /// </summary>
    private void OnCloseBtnClick()
    {
        if (closeSelectItem != null)
        {
            closeSelectItem.SetSelect(false);
        }
        
        // -- 主角界面-身着
        if (GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl != null && 
            UIManager.GetUIByUIInfo(UIInfo.RoleInfo) == null)
        {
            GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl.SetSelect(false);
        }
        if (GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl.SetSelect(false);
        }
        // -- 关闭提示框
        UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
    }

    //--------------------------宝石合成显示-------------------
    public void InitCustomPosCommoneEquip(Vector3 pos, bool isRight, List<int> nAttrTypeList, Games.Item.CItem nCItem)
    {
        if (nCItem == null)
        {
            return;
        }

        InitCustomPosEquip(m_EquipTipsRoot, nAttrTypeList, nCItem, false, pos, isRight);
        for (int ii = 0; ii < m_BtnListRootTr.childCount; ii++)
        {
            m_BtnListRootTr.GetChild(ii).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike InitEquip, vEquip is read without a null check, so the caller must pass an item; the
    /// public entry point already returns on null.
    /// </summary>
    private void InitCustomPosEquip(GameObject vEquipObj, List<int> nAttrTypeList, Games.Item.CItem vEquip,
        bool isCompose, Vector3 pos, bool isRight)
    {
        if (vEquipObj != null && m_EquipTips != null)
        {
            GameObject vTips = null;
            if (vEquipObj.transform.childCount > 0)
            {
                vTips = vEquipObj.transform.GetChild(0).gameObject;
            }
            else
            {
                vTips = NGUITools.AddChild(vEquipObj, m_EquipTips);
            }

            EquipTipsUILogic vCommonTips = CheckAndAddComp<EquipTipsUILogic>(vTips);
            vCommonTips.Init(nAttrTypeList, vEquip, isCompose);
            m_bShowUIMdel = vCommonTips.TipsPreview(vEquip.ItemId);
            // The card's BGHeight is an int, so this call resolves to the height-based ChangePos
            // overload, not the button-flag overload.
            ChangePos(pos, isRight, vCommonTips.BGHeight);
        }
    }
    //----------------------为TipsCommonEquipItem新提供的---------------

    public void InitCommonJieYuanTips(Vector3 pos, bool isRight, SMDJieYuanItemUnit vItem, bool bNeedBtn,
        bool bIsGetPath)
    {
        if (vItem == null)
        {
            return;
        }

        InitJieYuan(m_EquipTipsRoot, vItem, bIsGetPath);
        for (int ii = 0; ii < m_BtnListRootTr.childCount; ii++)
        {
            m_BtnListRootTr.GetChild(ii).gameObject.SetActive(false);
        }

        if (bNeedBtn)
        {
            // The button list is told the item is equipped when its Guid is found in the equipped
            // JieYuan data.
            var searchJieYuan = GameManager.gameManager.PlayerDataPool.JieYuanData.GetJieYuanItemInEquipByGuid(vItem.Guid);
            bool isPutOffBgBtn = searchJieYuan != null;
            InitJieYuanBtnList(vItem, m_BtnListRoot,isPutOffBgBtn);
        }

        JieYuanChangePos(pos, isRight, bNeedBtn, bIsGetPath);
    }

    /// <summary>
    /// Same reuse-or-create step as the equipment cards, but a new card is instantiated from the
    /// JieYuan prefab and driven by TipJieYuanEquip.
    /// </summary>
    private void InitJieYuan(GameObject vJieYuanObj, SMDJieYuanItemUnit item, bool bIsGetPath)
    {
        if (vJieYuanObj != null && m_JieYuanTips != null)
        {
            GameObject vTips = null;
            if (vJieYuanObj.transform.childCount > 0)
            {
                vTips = vJieYuanObj.transform.GetChild(0).gameObject;
            }
            else
            {
                vTips = NGUITools.AddChild(vJieYuanObj, m_JieYuanTips);
            }

            TipJieYuanEquip vCommonTips = CheckAndAddComp<TipJieYuanEquip>(vTips);
            vCommonTips.Init(item, bIsGetPath);
        }
    }


    /// <summary>
    /// Compare view: nOther goes on the first root and nSelf on the second, and the buttons act on
    /// nSelf with the equipped flag false.
    /// </summary>
    public void InitJieYuanCompose(SMDJieYuanItemUnit nSelf, SMDJieYuanItemUnit nOther, bool bNeedBtn, bool bIsGetPath)
    {
        m_OnePanel.SetActive(false);
        m_TwoPanel.SetActive(true);

        InitJieYuan(m_OneEquipTipsRoot, nOther, bIsGetPath);
        InitJieYuan(m_TwoEquipTipsRoot, nSelf, bIsGetPath);
        // Clear Tips BtnList
        for (int ii = 0; ii < m_BtnListRootTr.childCount; ii++)
        {
            m_BtnListRootTr.GetChild(ii).gameObject.SetActive(false);
        }

        if (bNeedBtn)
        {
            InitJieYuanBtnList(nSelf, m_TwoBtnListRoot,false);
        }
    }


    /// <summary>
    /// Height-based placement: the root x is fixed at -122, and the button list is neither moved
    /// nor shown here. The y floor is nHeight - 350, raised to 148 with a model preview. Example:
    /// nHeight 600 and pos.y 100 give 250; nHeight 400 and pos.y 20 give 50, or 148 with a preview.
    /// </summary>
    private void ChangePos(Vector3 pos, bool bRight, int nHeight)
    {
        int nRootPos = -122;
        if (pos.y < (nHeight - 350))
        {
            pos.y = nHeight - 350;
        }

        if (m_bShowUIMdel == true)
        {
            if (pos.y < 148)
            {
                pos.y = 148;
            }
        }

        m_OnePanel.SetActive(true);
        m_TwoPanel.SetActive(false);

        m_OnePanel.transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
        m_EquipTipsRoot.transform.localPosition = new Vector3(nRootPos, m_EquipTipsRoot.transform.localPosition.y, 0);
    }
}
