/*
 * Drives one suit button: Awake binds the widgets by index from the attribute list, and Init fills
 * the name and icons from a suit table row and keeps the suit data. CheckRedPoint then sets the
 * red dot from that data, so Init must run before it.
 */
using UnityEngine;
using Shark;
public class MaiDianStarSoulBtnItem : ComponentBase
{
    private UnityEngine.GameObject m_selectGo;
    private UnityEngine.GameObject m_redPoint;
    private UILabel m_name;
    private UISprite m_normalIcon;
    private UISprite m_selectIcon;

    private Shark.FB_MaiDianSuit m_data;
    Shark.SMDMaiDianSuit m_suitData;
    public Shark.SMDMaiDianSuit SuitData { get => m_suitData; set => m_suitData = value; }

    public FB_MaiDianSuit Data => m_data;

    /// <summary>
    /// Slot order is fixed by the attribute list: game objects [selected marker, red dot], label
    /// [name], sprites [normal icon, selected icon].
    /// </summary>
    private void InitInspector()
    {
        var lstGameObj = GetAttrList().m_lstGameObj;
        m_selectGo = lstGameObj[0];
        m_redPoint = lstGameObj[1];
        var lstLabel = GetAttrList().m_lstLabel;
        m_name = lstLabel[0];
        var lstSprite = GetAttrList().m_lstSprite;
        m_normalIcon = lstSprite[0];
        m_selectIcon = lstSprite[1];
    }

    public override void Awake()
    {
        InitInspector();
    }

    public void Init(FB_MaiDianSuit tab, SMDMaiDianSuit data)
    {
        m_data = tab;
        m_suitData = data;
        m_name.text = tab.Name;
        m_normalIcon.spriteName = tab.Nameicon;
        m_selectIcon.spriteName = tab.NameiconSelect;
    }

    public void SetSelect(bool isSelect)
    {
        m_selectGo.SetActive(isSelect);
    }

    /// <summary>
    /// Shows the dot in two cases. The first is a level-0 suit with every part at level 1 or more
    /// and at least as many parts as the row's positive item-list entries. The second is any part
    /// whose Id + Level row cost is covered by the backpack. Here, parts are checked for cost at
    /// every level even while the suit is locked, which differs from the data class.
    /// </summary>
    public void CheckRedPoint()
    {
        bool showRedPoint = false;
        //判断是否能够解锁
        if (m_suitData.Level == 0)
        {
            bool isCanUnLock = true;
            for (int i = 0; i < m_suitData.Parts.Count; i++)
            {
                if (m_suitData.Parts[i].Level < 1)
                {
                    isCanUnLock = false;
                    break;
                }
            }
            int partCount = 0;
            for (int i = 0; i < m_data.ItemListLength; i++)
            {
                if (m_data.GetItemList(i) > 0) partCount++;
            }
            if(m_suitData.Parts.Count < partCount)
            {
                isCanUnLock = false;
            }
            if (isCanUnLock)
            {
                showRedPoint = true;
            }
        }
        for (int i = 0; i < m_suitData.Parts.Count; i++)
        {
            FB_MaiDianPart tab = FB_MaiDianPartProvider.Instance.GetDataById(m_suitData.Parts[i].Id + m_suitData.Parts[i].Level);
            if (tab != null && tab.PayItemID > 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tab.PayItemID) >= tab.PayItem)
            {
                showRedPoint = true;
                break;
            }
        }
        m_redPoint.gameObject.SetActive(showRedPoint);
    }
}
