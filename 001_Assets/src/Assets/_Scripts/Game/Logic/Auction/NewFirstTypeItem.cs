/*
 * One entry in the first-level category menu of the auction buy page. After InitFirstType binds it
 * to a category and an index, a click does one of two things. If the entry is unselected, it
 * resets the cached search filters, caches the category and fires events that load the
 * second-level list. If it is already selected, it fires a reset event carrying its index. A
 * static reference shared by all entries remembers the last selected one, so its highlight can be
 * turned off when another entry is selected.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
/// <summary>
/// 拍卖背包一级分类条目
/// </summary>
public class NewFirstTypeItem : ComponentBase
{
    /// <summary>
    /// 整个item的背景sprite
    /// </summary>
    private UISprite m_BgSprite;
    /// <summary>
    /// 一级分类名称
    /// </summary>
    private UILabel m_TypeName;
    /// <summary>
    /// 箭头
    /// </summary>
    private GameObject m_Arrow;
    /// <summary>
    /// 选中背景
    /// </summary>
    private GameObject m_SelectBg;//选中背景
    /// <summary>
    /// 用以记录当前条目对应的一级分类所在的索引
    /// </summary>
    public int Index { set; get; }
    /// <summary>
    /// 用以记录当前条目选中或未选中
    /// </summary>
    private bool m_bSelect;
    /// <summary>
    /// 用以记录当前条目
    /// </summary>
    private FB_AuctionClass m_FirstTypeItem;

    public FB_AuctionClass FirstItem
    {
        get { return m_FirstTypeItem; }
    }

    /// <summary>
    /// Shared by every entry. SetSelectState uses it to restore the previous entry's background and
    /// label colour.
    /// </summary>
    private static NewFirstTypeItem selectItem;
    private void InitInspector()
    {
        AttributeList attriList = GetAttrList();
        List<GameObject> objList = attriList.m_lstGameObj;
        // The attribute list slots are fixed: 0 is the name label, 1 the arrow, 2 the background
        // sprite and 3 the selected background. The first button carries the click.
        m_BgSprite = objList[2].GetComponent<UISprite>();
        m_TypeName = objList[0].GetComponent<UILabel>();
        m_Arrow = objList[1];
        m_SelectBg = objList[3];//选中的时候才显示
        UIButton sfitBtn = attriList.m_lstUIButton[0];
        EventDelegate onClick = new EventDelegate(FirstTypeItemButtonOnclick);
        // Clearing before adding keeps repeated InitInspector calls from stacking click handlers.
        sfitBtn.onClick.Clear();
        sfitBtn.onClick.Add(onClick);
    }

    /// <summary>
    /// 初始化一级菜单栏条目
    /// </summary>
    public void InitFirstType(FB_AuctionClass vTab, int nIndex)
    {
        InitInspector();     
        m_bSelect = false;
        this.Index = nIndex;//记录当前条目对应的一级分类所在的索引
        m_FirstTypeItem = vTab;
        m_TypeName.text = m_FirstTypeItem.Name;//显示一级菜单的名称  
    }

    /// <summary>
    /// 选中和未选中设置
    /// </summary>
    public void SetSelectState(bool state = false)
    {
        m_bSelect = state;
        // The arrow's rotation shows the state: 0 degrees when selected, 180 when not.
        int z = state == true ? 0 : 180;
        m_Arrow.transform.localRotation = Quaternion.Euler(0, 0, z);
        if (selectItem != null && selectItem.m_SelectBg != null)
        {
            selectItem.m_SelectBg.SetActive(false);
            selectItem.m_TypeName.color = Utils.GetColorByString("B8D7FF");
        }
        m_SelectBg.SetActive(true);
        m_TypeName.color = Utils.GetColorByString("2d303c");
        selectItem = this;
    }

    /// <summary>
    /// 设置点击item时该item是否被选中再点击一次取消选中
    /// </summary>
    public void ItemSetUnSelect()
    {
        m_SelectBg.SetActive(false);
        m_TypeName.color = Utils.GetColorByString("B8D7FF");
        m_Arrow.transform.localRotation = Quaternion.Euler(0, 0,180);
    }

    /// <summary>
    /// 一级分类点击
    /// </summary>
    public void FirstTypeItemBtnOnClick()
    {
        // Every filter is reset to -1 or empty and the cached buy item is cleared before this
        // entry's category is cached. This way no filter from the previous category carries over.
        GameManager.gameManager.AuctionManager.CacheSearchId = -1;
        GameManager.gameManager.AuctionManager.CachaBuyItem = null;
        GameManager.gameManager.AuctionManager.CacheFirstItem = m_FirstTypeItem;
        GameManager.gameManager.AuctionManager.CacheSearchQuality = -1;
        GameManager.gameManager.AuctionManager.CacheSearchJieLvl = -1;
        GameManager.gameManager.AuctionManager.CacheSearchStarCount = -1;
        GameManager.gameManager.AuctionManager.CacheSearchItemName = string.Empty;
        // All entries are told to deselect first, and only then is this one marked as selected.
        CEventManager.Instance.FireEvent(EEventType.Event_SetFirstTypeSelectAllFalse);
        this.SetSelectState(true);
        SwitchToShow();
    }

    public void FirstTypeItemButtonOnclick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // A click toggles the entry. An unselected entry runs the full selection path, while a
        // selected one fires a reset with its index.
        if (!m_bSelect)
        {
            FirstTypeItemBtnOnClick();
        }
        else
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ResetFirstType, this.Index);
            SetSelectState(false);
        }
    }

    //获取二级分类数据
    private void SwitchToShow()
    {
        // Sends the category, this entry's index and 0 to the listeners that build the
        // second-level list.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateSecondList, m_FirstTypeItem, this.Index, 0);
        CEventManager.Instance.FireEvent(EEventType.Event_SetCareFirstItemSelectTrue);
    }

}
