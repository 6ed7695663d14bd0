/*
 * Shows one slot for a component: the item's icon and quality effect when it holds an item, or an
 * add icon when empty, plus a red point for an affordable level-up. InitItem must be called before
 * the other members, since on first use it caches the child objects and sets the click handler.
 * Clicking an empty slot opens another UI, while clicking a filled slot stores the item and shows
 * its tip next to the slot.
 */
using UnityEngine;
using Shark;

public class TeZhiItem : ComponentBase
{
    private UISprite m_Icon;
    private GameObject m_AddIcon;
    private GameObject m_RedPoint;
    private GameObject m_EffectRoot;
    private Transform m_EffectRootTr;

    private FB_XingHunItemBase m_Data;
    private SMDTeZhiItem m_Item;
    /// <summary>
    /// Used for the red point check while the slot is empty.
    /// </summary>
    private int m_Component;
    
    public void InitItem(SMDTeZhiItem vItem, int nComponent)
    {
        if (m_Icon == null)
        {
            m_Icon = transform.Find("Icon").GetComponent<UISprite>();
            m_AddIcon = transform.Find("Add").gameObject;
            m_RedPoint = transform.Find("RedPoint").gameObject;
            m_EffectRoot = transform.Find("EffectRoot").gameObject;
            m_EffectRootTr = m_EffectRoot.transform;

            // Clears handlers already on the button so only ItemBtnOnClick runs.
            transform.GetComponent<UIButton>().onClick.Clear();
            transform.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.ItemBtnOnClick));
        }

        m_Item = vItem;
        m_Component = nComponent;
        m_Icon.gameObject.SetActive(false);
        m_AddIcon.SetActive(false);
        if (m_Item == null)
        {
            m_AddIcon.SetActive(true);
        }
        else
        {
            m_Icon.gameObject.SetActive(true);
            m_Data = FB_XingHunItemBaseProvider.Instance.GetDataById(vItem.Id);
            // Missing data returns before UpdateRedPoint and UpdateEffect, leaving the red point
            // and effect as they were.
            if (m_Data == null)
            {
                return;
            }
            m_Icon.spriteName = m_Data.Icon;
        }
        UpdateRedPoint();
        UpdateEffect();
    }

    public void UpdateRedPoint()
    {
        if (m_Item == null)
        {
            // An empty slot asks XingHunData about the component itself rather than about an item.
            bool bCheck = GameManager.gameManager.PlayerDataPool.XingHunData.CheckTeZhiComponeRedPoint(m_Component);
            m_RedPoint.SetActive(bCheck);
            return;
        }
        bool bCheck1 = CheckRedPoint();
        m_RedPoint.SetActive(bCheck1);
    }

    private bool CheckRedPoint()
    {
        bool bCheck = false;
        int nLevel = 0;
        // Unlike SetBaseAttr, the level is not clamped here. The level row id is Component * 1000
        // + level.
        SMDTeZhiStrengthenData vStrengthenData = GameManager.gameManager.PlayerDataPool.XingHunData.GetTeZhiStrengthenDataByComponent(m_Data.Component);
        if (vStrengthenData == null)
        {
            nLevel = 0;
        }
        else
        {
            nLevel = vStrengthenData.Level;
        }
        FB_XingHunTeZhiLevelUp vLevelData = FB_XingHunTeZhiLevelUpProvider.Instance.GetDataById(m_Data.Component * 1000 + nLevel);
        if (vLevelData == null)
        {
            return false;
        }

        // Red only while the level is below MaxLevel and TeZhiPoint covers MoneyCost of the
        // current level's row.
        if (nLevel < m_Data.MaxLevel)
        {
            if (GameManager.gameManager.PlayerDataPool.XingHunData.TeZhiPoint >= vLevelData.MoneyCost)
            {
                bCheck = true;
            }
        }
        return bCheck;
    }

    private void UpdateEffect()
    {
        if (m_Data != null && m_Item != null)
        {
            int nIndex;
            for (int i = 0; i < m_EffectRootTr.childCount; ++i)
            {
                m_EffectRootTr.GetChild(i).gameObject.SetActive(false);
            }
            // Quality 4 shows child 2; qualities below 2 are clamped to child 0.
            nIndex = m_Data.Quality - 2; //蓝色品质 对应 0
            if (nIndex < 0)
            {
                nIndex = 0;
            }
            m_EffectRootTr.GetChild(nIndex).gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < m_EffectRootTr.childCount; ++i)
            {
                m_EffectRootTr.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    public void ItemBtnOnClick()
    {
        if (m_Item == null)
        {
            UIManager.ShowUI(432);
            return;
        }
        // Moves the slot's world position into the local space of the first UIRoot, where the tip
        // is placed.
        Vector3 v3Pos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
        // Offsets by half the icon width toward the centre: a slot right of centre moves left, one
        // left of it moves right.
        if (v3Pos.x > 0)
        {
            v3Pos.x -= m_Icon.width / 2f;
        }
        else
        {
            v3Pos.x += m_Icon.width / 2f;
        }

        // Raises the anchor by half the icon height, to the icon's top edge.
        v3Pos.y += m_Icon.height / 2f;
        GameManager.gameManager.PlayerDataPool.TeZhiItem = m_Item;
        TipTeZhiItem.Show(m_Item.Id, v3Pos);
    }
}
