/*
 * Drives one gift slot in a gift-selection list. Awake finds child widgets by name, SetGiftInfo
 * fills the slot from a GiftBase and resets its chosen count, and SubBtnOnClick lowers that count.
 * The count label shows the chosen count over the player's backpack total for that item.
 * SetGiftInfo needs Awake to have run first, since it writes to the widgets Awake finds.
 */
using UnityEngine;
using Games.Item;
using Shark;

public class GiftItem : ComponentBase {

    private UIItemCtrl m_ItemCtrl;

    private UILabel m_Count;

    private GameObject m_SubBtn;

    public GameObject SubBtn
    {
        get { return m_SubBtn; }
        set { m_SubBtn = value; }
    }

    public UILabel CountLabel
    {
        get { return m_Count; }
        set {  m_Count = value; }
    }
    private GameObject m_SelecIcon;

    public GameObject SelectIcon
    {
        get { return m_SelecIcon; }
        set { m_SelecIcon = value; }
    }
    private UILabel m_ItemId;
    public bool IsSelect { get; set; }

    public CItem m_CacheItem;
    public  int Count { get; set; }

    private void SetAttributes()
    {
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(gameObject, true);
        // Children are found by fixed names, so the prefab needs children called Count, SubBtn,
        // SelectIcon and ItemId, or Find returns null and the call chained onto it throws.
        m_Count = transform.Find("Count").GetComponent<UILabel>();
        m_SubBtn = transform.Find("SubBtn").gameObject;
        m_SelecIcon = transform.Find("SelectIcon").gameObject;
        m_ItemId = transform.Find("ItemId").GetComponent<UILabel>();
    }

    public override void Awake()
    {
        SetAttributes();
    }

    public void SetGiftInfo(GiftBase vBaseInfo)
    {
        m_CacheItem = vBaseInfo.Item;
        IsSelect = false;
        m_ItemId.text = vBaseInfo.ItemId.ToString();
        // The display item is built only when the config table has this id; otherwise the item
        // control keeps what it showed before. ItemGuid is set to -1 rather than to any backpack
        // guid.
        FB_CommonItem cItem = FB_CommonItemProvider.Instance.GetDataById(vBaseInfo.ItemId);
        if (cItem != null)
        {
            CItem item = new CItem();
            item.ItemId = cItem.Id;
            item.ItemGuid = -1;
            m_ItemCtrl.ChangeItem(item);
        }
        Count = 0;
        m_Count.text = "0/" + GetItemCount();
    }


    public void SubBtnOnClick()
    {
        // Each click takes one off the chosen count. Once the count is already zero, a further
        // click instead hides the minus button and the selection icon and clears the selection.
        if (Count > 0)
        {
            Count--;
            m_Count.text = Count + "/" + m_CacheItem.ItemCount;
        }
        else
        {
            m_SubBtn.SetActive(false);
            m_SelecIcon.SetActive(false);
            IsSelect = false;
            m_Count.text = "0/" + GetItemCount();
        }
    }

    /// <summary>
    /// Sums ItemCount over every backpack entry whose ItemId matches, so split stacks add up:
    /// stacks of 5 and 3 give 8. With no cached item it returns 0.
    /// </summary>
    private int GetItemCount()
    {
        if (m_CacheItem == null)
        {
            return 0;
        }
        int totalCount = 0;
        var lst = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        for (int i = 0; i < lst.Count; i++)
        {
            if (lst[i].ItemId == m_CacheItem.ItemId)
            {
                totalCount += lst[i].ItemCount;
            }
        }
        return totalCount;
    }


    /// <summary>
    /// Only qualities 1 through 6 map to a border sprite, so 3 gives common_border_3; any other
    /// value returns string.Empty.
    /// </summary>
    public string GetItemQualityContent(int nQuality)
    {
        var spriteName = string.Empty;
        if (nQuality > 0 && nQuality < 7)
        {
            spriteName = "common_border_" + nQuality;
        }
        return spriteName;
    }
}
