/*
 * Drives one slot in the treasure grid. Awake first pulls the slot's child objects from its
 * AttributeList by index, then attaches a UIItemCtrl to the big square item. Later, InitItem fills
 * the slot with an item id and count and shows the item name in its quality colour. SetItemSelect
 * and SetSpecialItemFx create their effects only when the target root has no children yet, and tag
 * them with one group name so OnDestroy can remove them in a single call.
 */
using Games.Item;
using Shark;
using UnityEngine;

public class ChaoFanTreasureItemLogic : ComponentBase
{
    private string FXGROUPNAME;
    private UIItemCtrl m_ItemCtrl;
    private int m_BitNum;
    
    #region ***** Members *****
    private GameObject m_Obj_Select;
    private GameObject m_Obj_EffectRoot;
    private GameObject m_Obj_QualitySprite;
    private GameObject m_Item_SquareItemBig;
    private UILabel m_Lb_Name;
    #endregion

    #region ***** Properties *****
    public int ItemId { get; set; }
    public int ItemCount { get; set; }
    #endregion

    /// <summary>
    /// InitAttributes must run before InitData, because InitData attaches UIItemCtrl to
    /// m_Item_SquareItemBig, which InitAttributes fills.
    /// </summary>
    public override void Awake()
    {
        InitAttributes();
        InitData();
        BindEvents();
        OnEnable();
        Start();
    }

    private void InitData()
    {
        FXGROUPNAME = "ChaoFanTreasureItemFx";
        // The resulting mask is passed to ChangeItem each time InitItem refreshes the slot.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6309);
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_Item_SquareItemBig);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
    }

    private void Start()
    {
        
    }

    public void InitItem(int itemId, int itemCount)
    {
        ItemId = itemId;
        ItemCount = itemCount;
        int startCount = 0;
        // If the equipment table has no entry for this id, the star count stays 0.
        FB_EquipAttr equip = FB_EquipAttrProvider.Instance.GetDataById(itemId);
        if (null != equip)
        {
            startCount = equip.StarCount;
        }

        CItem item = new CItem();
        item.ItemId = itemId;
        item.StartCount = startCount;
        item.ItemCount = itemCount;
        m_ItemCtrl.ChangeItem(item, m_BitNum);
        // Each refill clears the selection highlight, so a reused slot never shows a stale
        // selection.
        SetItemSelect(false);

        // The colour string is prepended to the name, so the label shows the name tinted by item
        // quality.
        string qualityColor = Utils.GetFellowNameColor(item.GetCommonItemTab.Quality);
        UIManager.SetLabel(m_Lb_Name, qualityColor + item.GetCommonItemTab.Name);
    }

    public void SetItemSelect(bool isSelect)
    {
        // The slot is hidden first and shown again only when selecting. The effect is created only
        // while m_Obj_Select has no children, so repeated selects reuse the first instance.
        UIChecker.SetActive(m_Obj_Select, false);
        if (isSelect)
        {
            if (m_Obj_Select.transform.childCount <= 0)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xunbao_04", m_Obj_Select, 0, FXGROUPNAME);
            }
            
            UIChecker.SetActive(m_Obj_Select, true);
        }
    }

    public void SetSpecialItemFx()
    {
        // The childCount check makes this idempotent. The effect and the panel settings below are
        // applied only on the first call; later calls just reactivate the root.
        if (m_Obj_EffectRoot.transform.childCount <= 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZBxunbao_01", m_Obj_EffectRoot, 0, FXGROUPNAME);
            // A UIPanel on the big item's parent is fetched or added, then given depth 202, the
            // TYPE_POP sorting layer and order 50.
            UIPanel panel = m_Item_SquareItemBig.transform.parent.GetAndAddComponent<UIPanel>();
            panel.depth = 202;
            panel.sortingLayerName = ("TYPE_POP");
            panel.sortingOrder = 50;
        }
        
        UIChecker.SetActive(m_Obj_EffectRoot, true);
    }

    public override void OnDestroy()
    {
        // Every effect created with FXGROUPNAME, both selection and special, is removed here
        // before the references are dropped.
        EffectManager.Instance.RemoveByGroupName(FXGROUPNAME);
        PartMemberDispose();
        OnDisable();
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }

    #region ****************************** InitAttribute BindEvent PartMemberDispose *****************************

    /// <summary>
    /// The indices must match the prefab's AttributeList order: GameObjects 0 to 3 and label 0.
    /// </summary>
    private void InitAttributes()
    {
        AttributeList _AttributeList = this.GetComponent<AttributeList>();
        m_Obj_Select = _AttributeList.m_lstGameObj[0];
        m_Obj_EffectRoot = _AttributeList.m_lstGameObj[1];
        m_Obj_QualitySprite = _AttributeList.m_lstGameObj[2];
        m_Item_SquareItemBig = _AttributeList.m_lstGameObj[3];
        m_Lb_Name = _AttributeList.m_lstLabel[0];
    }

    private void BindEvents()
    {
    }
    
    private void PartMemberDispose()
    {
        m_Obj_Select = null;
        m_Obj_EffectRoot = null;
        m_Obj_QualitySprite = null;
        m_Item_SquareItemBig = null;
        m_Lb_Name = null;
    }
    #endregion
}
