/*
 * One clickable tile for an FB_XingHunUnitBase unit. InitItem binds the child widgets by name on
 * first use, sets the icon and quality border, then refreshes three markers from the player's
 * XingHunData: the battle marker for the selected unit, the lock mask for units not yet active,
 * and a red point when every unlock condition is met. Clicking fires Event_UpdataStarSoulHuanHua
 * with the unit id and marks the tile selected.
 */
using UnityEngine;
using Shark;
using System.Text;

public class IllusionItem : ComponentBase
{
    private GameObject m_Select;
    private GameObject m_Lock;
    private GameObject m_Battle;
    private GameObject m_Red;
    private UISprite m_Icon;
    private UISprite m_Q;
    public FB_XingHunUnitBase vBase;


    public override void Awake()
    {
        // m_Select serves as the already-bound flag, so Awake and InitItem bind only once,
        // whichever runs first.
        if (m_Select == null)
        {
            InitAttr();
        }
    }

    private void InitAttr()
    {
        m_Select = transform.Find("SelectIcon").gameObject;
        m_Lock = transform.Find("Mask").gameObject;
        m_Battle = transform.Find("Mount").gameObject;
        m_Red = transform.Find("RedPoint").gameObject;
        m_Q = transform.GetComponent<UISprite>();
        m_Icon = transform.Find("Icon").GetComponent<UISprite>();
        // This registration is why binding must happen only once: a second InitAttr would add a
        // second delegate and fire the event twice per click.
        transform.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickItem));
    }

    public int GetSelectId()
    {
        return GameManager.gameManager.PlayerDataPool.XingHunData.XingHunSelectId;
    }
    public int GetStarSoulLevel()
    {
        return GameManager.gameManager.PlayerDataPool.XingHunData.XingHunLvl;
    }
    public void InitItem(FB_XingHunUnitBase vUnit)
    {
        if (m_Select == null)
        {
            InitAttr();
        }
        vBase = vUnit;


        m_Icon.spriteName = vBase.NameIcon;

        FB_CommonItem ItemBase = FB_CommonItemProvider.Instance.GetDataById(vUnit.ItemId);
        if (ItemBase != null)
        {
            // The border sprite is the prefix plus the item quality, so quality 4 gives
            // common_border_4. The builder goes back to its pool after use. An item id with no
            // table row leaves the previous border in place.
            StringBuilder qualityBgPath = MyStrBuilder.Get();
            qualityBgPath.Append("common_border_");
            qualityBgPath.Append(ItemBase.Quality);
            string pathbg = qualityBgPath.ToString();
            MyStrBuilder.Recycle(qualityBgPath);

            m_Q.spriteName = pathbg;
        }
        SetBattle();
        SetAct();
        SetRed();
    }

    public void SetBattle()
    {
        // The battle marker shows only on the unit whose ID equals XingHunSelectId.
        if (vBase.ID != GetSelectId())
        {
            m_Battle.SetActive(false);
        }
        else
        {
            m_Battle.SetActive(true);
        }
    }

    public void SetRed()
    {
        XingHunData vXingHunData = GameManager.gameManager.PlayerDataPool.XingHunData;
        // Cleared first so that every early return leaves the red point off.
        m_Red.SetActive(false);
        if (!vXingHunData.IsActivityStarSoul(vBase.ID))
        {
            FB_XingHunUnitBase vBase = this.vBase;

            // MenPai values match when they share the same tens after integer division: 23 and 27
            // match, but 23 and 31 do not.
            if (GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 != vBase.MenPai / 10)
            {
                return;
            }
            if (vBase != null)
            {
                bool bRed = true;
                for (int i = 0; i < vBase.UnLockTypeListLength; i++)
                {
                    int iLevelType = vBase.GetUnLockTypeList(i);
                    // Negative condition types are skipped; each remaining condition must pass,
                    // and the first failure returns with the point still hidden.
                    if (iLevelType >= 0)
                    {
                        switch ((eConditonItemType)iLevelType)
                        {
                            // Level compares the unlock parameter against the player's StarSoul
                            // level, and Zhuanjing requires the referenced unit to exist.
                            case eConditonItemType.Level:
                            {
                                if (GetStarSoulLevel() < vBase.GetUnLockParamList(i))
                                {
                                    bRed = false;
                                }
                            }
                                break;
                            case eConditonItemType.Zhuanjing:
                            {
                                if (GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingUnit(vBase.GetUnLockParamList(i)) == null)
                                {
                                    bRed = false;
                                }
                            }
                                break;
                            case eConditonItemType.Item:
                            {
                                // The Item check reads parameters 0 and 1 as item id and required
                                // count, whatever the loop index.
                                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vBase.GetUnLockParamList(0)) < vBase.GetUnLockParamList(1))
                                {
                                    bRed = false;
                                }
                            }
                                break;
                            default:
                                break;
                        }

                        if (!bRed)
                        {
                            return;
                        }
                    }
                }
                m_Red.SetActive(bRed);
            }
        }
    }

    public void SetAct()
    {
        XingHunData vXingHunData = GameManager.gameManager.PlayerDataPool.XingHunData;
        // The lock mask shows while the unit is not active.
        m_Lock.SetActive(!vXingHunData.IsActivityStarSoul(vBase.ID));
    }

    public void setSelect(bool Select)
    {
        m_Select.SetActive(Select);
    }

    public void OnClickItem()
    {
        CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdataStarSoulHuanHua, vBase.ID);
        setSelect(true);
    }
}
