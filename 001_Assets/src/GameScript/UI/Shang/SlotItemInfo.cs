/*
 * Slot tile in the inlay view that shows one of three states (inlaid diamond, empty and inlayable,
 * or locked) by toggling three containers, and renders a diamond's icon, CuiLian percentage and
 * attribute lines. Awake binds the attribute list slots, borrows a big square UIItemCtrl from
 * GameObjPool and builds the inlay effect. OnPreDestroy puts that control back under the same key.
 * ResetEffect replays the effect and starts a one-second countdown that Update uses to hide it
 * again, while InitGongZhen and SetGongZhenLock reuse the same tile with their own show-type
 * flags.
 */
using UnityEngine;
using UnityEngine.UI;
using Games;
using System.Collections.Generic;
using Games.Item;
using FAnimation;
using System.Text;
using Games.ExploreLevel;
using Shark;


public class SlotItemInfo : ComponentBase
{
    public enum eTableItemType
    {
        DIAMOND_INLAYED,    //已镶嵌“钻石”
        CAN_INLAY,          //可镶嵌
        LOCK,               //未解锁
    }

    public GameObject m_inlayedContainer;
    public GameObject m_lockContainer;
    public GameObject m_emptyContainer;
    public GameObject m_itemCtrRoot;
    public UIItemCtrl m_itemCtrl;
    public GameObject m_propertyGrid;
    public UILabel m_lockTipsLabel;
    public UILabel m_emptyTipsLabel;
    public GameObject m_redPoint;//钻石升级提示红点
    public UISprite m_Bg;
    private eTableItemType m_tableItemType;
    private GameObject effect;
    public Games.Item.CItem item_diamond;
    /// <summary>
    /// Seconds left before Update hides the effect; the field starts at 0, and only ResetEffect
    /// raises it, to 1.
    /// </summary>
    private float closeEffectDelayTime;
    public Games.Item.CItem m_equipInfo;
    public Shark.eDiamondSetType DiamondSetType { get; set; }
    public int SlotIndex { get; set; }

    /// <summary>
    /// OnEnable is invoked by hand only after SetAttributes, because effect is assigned there and
    /// calling it earlier would dereference null.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Counts down by frame time while the delay is zero or above, and once it goes negative it
    /// deactivates the effect on every frame. After ResetEffect sets 1 s, at 60 fps the value drops
    /// below zero after roughly 61 frames.
    /// </summary>
    public override void Update()
    {
        if (closeEffectDelayTime < 0)
        {
            effect.SetActive(false);
            return;
        }
        closeEffectDelayTime -= Time.deltaTime;
    }

    public override void OnEnable()
    {
        effect.SetActive(false);
    }

    public override void OnDisable()
    {
        effect.SetActive(false);
    }

    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_inlayedContainer = attrList.m_lstGameObj[0];
        m_lockContainer = attrList.m_lstGameObj[1];
        m_emptyContainer = attrList.m_lstGameObj[2];
        effect = attrList.m_lstGameObj[3];
        m_itemCtrRoot = attrList.m_lstGameObj[4];
        // Slot 4 serves only as a parent: the displayed control is taken from the pool under the
        // key SquareItemBig and attached there, and OnPreDestroy must return it under that same
        // key.
        GameObject CItem = CommonItemManager.Instacne.GetCommonItemByCommonItemType(CommonItemType.Square_Big);
        m_itemCtrl = Singleton<GameObjPool>.Instance.AddChild<UIItemCtrl>("SquareItemBig", m_itemCtrRoot, true, CItem);
        m_propertyGrid = attrList.m_lstGameObj[5];
        m_lockTipsLabel = attrList.m_lstGameObj[6].GetComponent<UILabel>();
        m_emptyTipsLabel = attrList.m_lstGameObj[7].GetComponent<UILabel>();
        m_redPoint = attrList.m_lstGameObj[8];//钻石升级提示红点
        m_Bg = attrList.m_lstSprite[0];

        // The effect is built under slot 3's object and hidden at once, so it appears only after
        // ResetEffect.
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_baoshi_xiangqian_01", effect, 0, "WS_UI_baoshi_xiangqian_01");
        effect.SetActive(false);
    }

    public override void OnPreDestroy()
    {
        base.OnPreDestroy();
        Singleton<GameObjPool>.Instance.Put<UIItemCtrl>("SquareItemBig", m_itemCtrl?.transform);
    }

    /// <summary>
    /// The setter stores any value, but only the three enum cases switch containers, each making
    /// exactly one container active; other values leave all three unchanged.
    /// </summary>
    public eTableItemType TableItemType
    {
        get
        {
            return m_tableItemType;
        }
        set
        {
            m_tableItemType = value;
            switch (value)
            {
                case eTableItemType.CAN_INLAY:
                    m_emptyContainer.SetActive(true);
                    m_inlayedContainer.SetActive(false);
                    m_lockContainer.SetActive(false);
                    break;
                case eTableItemType.DIAMOND_INLAYED:
                    m_emptyContainer.SetActive(false);
                    m_inlayedContainer.SetActive(true);
                    m_lockContainer.SetActive(false);
                    break;
                case eTableItemType.LOCK:
                    m_emptyContainer.SetActive(false);
                    m_inlayedContainer.SetActive(false);
                    m_lockContainer.SetActive(true);
                    break;
                default:
                    break;
            }
        }
    }


    /// <summary>
    /// A bare CItem carrying only the id feeds the item control. The CuiLian bonus is shown as
    /// cuilianLevel times 5 percent, so level 4 shows 20%, and 0 or less clears the text.
    /// </summary>
    public void SetDiamondInfo(int nDiamondId, int cuilianLevel)
    {
        FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(nDiamondId);
        FB_DiamondBase diamondItem = FB_DiamondBaseProvider.Instance.GetDataById(nDiamondId);
        Games.Item.CItem cItem = new Games.Item.CItem();
        cItem.ItemId = commonItem.Id;
        m_itemCtrl.ChangeItem(cItem, Utils.GetBitNumOfItemShowTypeList(1102));
        m_itemCtrl.SetShowGetWay(false);
        m_itemCtrl.SetQualityEffect();

        if (cuilianLevel > 0)
        {
            int jd = cuilianLevel * 5;
            m_itemCtrl.m_MoneyDesc.text = jd + "%";
        }
        else
        {
            m_itemCtrl.m_MoneyDesc.text = "";
        }

        StringBuilder str = new StringBuilder();
        // This list is used only for its count, which picks the vertical layout of the attribute
        // lines, and it is passed to RejectDefaultRecycleList at the end.
        List<int> attributeIDList = Utils.RejectDefaultOnList(hotfix.FB.FBTools.GetListInt(diamondItem.GetAttributeIDList, diamondItem.AttributeIDListLength));
        int attrNumValue = attributeIDList.Count;
        if (commonItem != null)
        {
            // The loop is bounded by the value list length while ids come from the id list; an id
            // of -1 hides that grid child instead of filling it.
            for (int i = 0; i < diamondItem.AttributeValueListLength; i++)
            {
                if (diamondItem.GetAttributeIDList(i) != -1)
                {
                    GameManager.gameManager.PlayerDataPool.InlayData.InitOnePropertyLine(m_propertyGrid.transform.GetChild(i), diamondItem.GetAttributeIDList(i), diamondItem.GetAttributeValueList(i), false);


                    //没有说钻石具有几排属性而是要别人去查属性数量决定位置
                    Vector3 pos = m_propertyGrid.transform.GetChild(i).localPosition;
                    // Lines are spaced by count: one line sits at y 0, two at 12 and -12, three at
                    // 20, 0 and -20; any other count keeps each child's current y.
                    if (attrNumValue == 2)
                    {
                        if (i == 0)
                        {
                            pos.y = 12; m_propertyGrid.transform.GetChild(i).localPosition = pos;
                        }
                        else if (i == 1)
                        {
                            pos.y = -12;
                        }
                    }
                    else if (attrNumValue == 1)
                    {
                        if (i == 0)
                        {
                            pos.y = 0;
                        }
                    }
                    else if (attrNumValue == 3)
                    {
                        if (i == 0)
                        {
                            pos.y = 20;
                        }
                        else if (i == 1)
                        {
                            pos.y = 0;
                        }
                        else if (i == 2)
                        {
                            pos.y = -20;
                        }
                    }
                    m_propertyGrid.transform.GetChild(i).localPosition = pos;
                }
                else
                {
                    m_propertyGrid.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        Utils.RejectDefaultRecycleList(attributeIDList);
    }

    public void ShowHint(bool bIsShow)
    {
        m_redPoint.SetActive(bIsShow);
    }

    /// <summary>
    /// Switching the effect off before on gives it a fresh activation even when it is already
    /// showing; Update then hides it once the 1 s delay counts past zero.
    /// </summary>
    public void ResetEffect()
    {
        effect.SetActive(false);
        effect.SetActive(true);
        closeEffectDelayTime = 1f;
    }

    /// <summary>
    /// The name goes into the empty-state label rather than the property grid. The percentage uses
    /// the same five-per-level rule as SetDiamondInfo but has no zero check, so 0 shows 0%.
    /// </summary>
    public void InitGongZhen(int diaItemId, int cuiLianCount)
    {
        Games.Item.CItem diaItem = new Games.Item.CItem();
        diaItem.ItemId = diaItemId;
        m_emptyTipsLabel.text = diaItem.GetName();
        m_itemCtrl.ChangeItem(diaItem, Utils.GetBitNumOfItemShowTypeList(15201));
        m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_itemCtrl.m_MoneyDesc.text = (cuiLianCount * 5) + "%";
    }

    /// <summary>
    /// The argument controls only the lock tip label; the property grid, the empty container's
    /// Sprite child and the BgItem child are hidden regardless.
    /// </summary>
    public void SetFalse(bool nState)
    {
        m_propertyGrid.SetActive(false);
        m_lockTipsLabel.gameObject.SetActive(nState);
        m_emptyContainer.transform.Find("Sprite").gameObject.SetActive(false);
        transform.Find("BgItem").gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the displayed item and hides the control's own lock icon after SetLock, so only the
    /// lock container, shown when nState is true, marks the locked state.
    /// </summary>
    public void SetGongZhenLock(bool nState)
    {
        m_itemCtrl.ChangeItem(null, Utils.GetBitNumOfItemShowTypeList(15201));
        m_itemCtrl.SetLock(nState);
        m_itemCtrl.m_Lock.gameObject.SetActive(false);
        m_lockContainer.SetActive(nState);
    }
}
