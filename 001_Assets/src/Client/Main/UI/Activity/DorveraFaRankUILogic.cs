/*
 * Runs the boss damage ranking window. Awake binds the widgets, attaches DorveraFaRankItem to
 * every child of the wrap content and fills the local player's row with default values. It then
 * creates a wrap helper whose render callback fills each visible row from m_list, and registers
 * for rank updates. Each update stores the list, falling back to the cached DorveraFaMoKuData list
 * when the update is empty. It then refreshes the row count, toggles the empty-rank tip and
 * rebuilds the local player's row in CheckMyself. ShowDamage is static and is shared with
 * DorveraFaRankItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class DorveraFaRankUILogic : ComponentBase
{
    private UICustomWrapContent m_RankScrollView;
    private GameObject m_Tips;
    private GameObject m_MyRank;
    private AttributeList m_attrlist;
    private UIWrapContentHelper m_UIWrapContentHelper;
    private List<SMDRankUnit> m_list;
    private string[] m_NumIcons = new string[]
   {
        "paiming_01",
        "paiming_02",
        "paiming_03"
   };


    /// <summary>
    /// Init must run first because the helper is created from m_RankScrollView. Render callbacks
    /// draw nothing until the first rank event sets m_list.
    /// </summary>
    public override void Awake()
    {
        Init();
        m_UIWrapContentHelper = UIWrapContentHelper.Create(m_RankScrollView);
        m_UIWrapContentHelper.OnRenderEvent = OnUIWrapContentRank;
    
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<SMDRankUnit>>(EEventType.Event_UpdateDorveraFaRank, RefreshRank);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<SMDRankUnit>>(EEventType.Event_UpdateDorveraFaRank, RefreshRank);
    }


    public override void OnDestroy()
    {
        OnDisable();
        m_RankScrollView = null;
        m_Tips = null;
        m_MyRank = null;
        m_attrlist = null;
        m_UIWrapContentHelper = null;
        if (m_list != null)
        {
            m_list = null;
        }
    }

    private void Init()
    {
        m_attrlist = GetAttrList();
        m_RankScrollView = m_attrlist.m_lstGameObj[0].GetComponent<UICustomWrapContent>();
        m_Tips = m_attrlist.m_lstGameObj[1];
        m_MyRank = m_attrlist.m_lstGameObj[2];
        for (int i = 0; i < m_RankScrollView.transform.childCount; i++)
        {
            CheckAndAddComp<DorveraFaRankItem>(m_RankScrollView.transform.GetChild(i).gameObject);
        }
        EventDelegate.Add(m_attrlist.m_lstUIButton[0].onClick, OnCloseBtnClick);
        ////我的排名
        m_MyRank.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1669015);
        // The my-rank row uses fixed children: 0 is the rank label with a medal sprite child, 1
        // the name label with a VIP label child, 2 the server, 3 the damage, 4 a plain marker, and
        // 5 to 7 the markers for first to third. These defaults show dictionary text 1669015 as
        // the rank and "0" as the damage until CheckMyself runs.
        m_MyRank.transform.GetChild(1).GetComponent<UILabel>().text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
        m_MyRank.transform.GetChild(2).GetComponent<UILabel>().text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.ServerName;
        m_MyRank.transform.GetChild(3).GetComponent<UILabel>().text = "0";
        if (GameManager.gameManager.PlayerDataPool.VipLvl > 0)
        {
            m_MyRank.transform.GetChild(1).GetChild(0).GetComponent<UILabel>().text = "V" + GameManager.gameManager.PlayerDataPool.VipLvl;
        }
        m_MyRank.transform.GetChild(4).gameObject.SetActive(true);
    }

    /// <summary>
    /// Does nothing while m_list is empty. Otherwise Index must fall within m_list, which holds
    /// because the helper is refreshed with m_list.Count.
    /// </summary>
    private void OnUIWrapContentRank(GameObject vObj, int Index)
    {
        if (m_list != null && m_list.Count > 0)
        {
            var comp = CheckAndAddComp<DorveraFaRankItem>(vObj);
            comp.Init(m_list[Index], Index);
        }
    }
    /// <summary>
    /// Becomes true after the first refresh, so only the first rank update resets the scroll
    /// position and later updates keep where the player scrolled.
    /// </summary>
    private bool poscount = false;
    private void RefreshRank(List<SMDRankUnit> vList)
    {
        if (!poscount)
        {
            m_UIWrapContentHelper.ResetScroll();
            poscount = true;
        }
        m_list = vList;
        // A null or empty update falls back to the cached list in DorveraFaMoKuData, which must
        // not be null. The empty-rank tip shows only when that cache is also empty, and zero rows
        // are drawn.
        if (vList == null || vList.Count == 0)
        {
            if (GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.m_list.Count != 0)
            {
                m_list = GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.m_list;
                m_UIWrapContentHelper.Refresh(m_list.Count);
                m_Tips.SetActive(false);
            }
            else
            {
                m_list = GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.m_list;
                m_UIWrapContentHelper.Refresh(0);
                m_Tips.SetActive(true);
            }
        }
        else
        {
            m_UIWrapContentHelper.Refresh(vList.Count);
            m_Tips.SetActive(false);
        }
        // Runs after m_list is settled because it searches m_list for the local player.
        CheckMyself();
    }

    /// <summary>
    /// All four markers are hidden before one is chosen. A linear search gives the zero-based
    /// position of the local player's GUID, or -1. Position 4 gives the label "5" and marker child
    /// 4. When not found, the rank shows dictionary text 1669015 and also marker child 4. Positions
    /// 0 to 2 clear the label, show the matching medal sprite and turn on marker 5, 6 or 7.
    /// </summary>
    private void CheckMyself()
    {
        m_MyRank.transform.GetChild(4).gameObject.SetActive(false);
        m_MyRank.transform.GetChild(5).gameObject.SetActive(false);
        m_MyRank.transform.GetChild(6).gameObject.SetActive(false);
        m_MyRank.transform.GetChild(7).gameObject.SetActive(false);

        Int64 GuId = Singleton<ObjManager>.Instance.MainPlayer.GUID;
        int Num = -1;
        for (int i = 0; i < m_list.Count; i++)
        {
            if (m_list[i].Guid == GuId)
            {
                Num = i;
                break;
            }
        }
        if (Num != -1)
        {
            m_MyRank.transform.GetChild(0).GetComponent<UILabel>().text = (Num + 1).ToString();
        }else
        {
            m_MyRank.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1669015);
        }
        m_MyRank.transform.GetChild(1).GetComponent<UILabel>().text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
        m_MyRank.transform.GetChild(2).GetComponent<UILabel>().text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.ServerName;
        // The damage comes from DorveraFaMoKuData.Damage, not from the player's list entry.
        m_MyRank.transform.GetChild(3).GetComponent<UILabel>().text = ShowDamage(GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.Damage);
        if (GameManager.gameManager.PlayerDataPool.VipLvl > 0)
        {
            m_MyRank.transform.GetChild(1).GetChild(0).GetComponent<UILabel>().text = "V" + GameManager.gameManager.PlayerDataPool.VipLvl;
        }
        else
        {
            m_MyRank.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
        }
        switch (Num)
        {
            case 0:
                m_MyRank.transform.GetChild(5).gameObject.SetActive(true);
                break;
            case 1:
                m_MyRank.transform.GetChild(6).gameObject.SetActive(true);
                break;
            case 2:
                m_MyRank.transform.GetChild(7).gameObject.SetActive(true);
                break;
            default:
                m_MyRank.transform.GetChild(4).gameObject.SetActive(true);
                break;
        }
        if (Num <= 2&&Num>=0)
        {
            m_MyRank.transform.GetChild(0).GetComponent<UILabel>().text = "";
            m_MyRank.transform.GetChild(0).GetChild(0).GetComponent<UISprite>().spriteName = m_NumIcons[Num];
            m_MyRank.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        }
    }

    private void OnCloseBtnClick()
    {
        UIManager.CloseUI(UIInfo.DorveraFaMoKuRankUI);
    }

    /// <summary>
    /// Values under 10,000 print unchanged. Larger values are divided by 10,000, 100,000,000 or
    /// 1,000,000,000,000 depending on size, and two decimals and that unit's dictionary suffix are
    /// appended. For example, 123,456 gives 12 and 3,456 / 100 = 34, so "12.34" followed by suffix
    /// 1669005.
    /// </summary>
    public static string ShowDamage(Int64 Damage)
    {
        int W = 10000;
        int YI = 100000000;
        Int64 ZHONG = 1000000000000;
        if (Damage < W)
        {
            return Damage.ToString();
        }else if (Damage < YI)
        {
            System.Text.StringBuilder sb = MyStrBuilder.Get();
            // Dividing the remainder by a hundredth of the unit yields the first two decimal
            // digits without rounding, so 19,999 gives "1.99". The "00" format pads the result, so
            // 10,500 gives "1.05".
            string str = sb.Append(Damage / W).Append(".").Append(((Damage % W) / (W / 100)).ToString("00")).
                Append(StrDictionary.GetClientDictionaryString(1669005)).
                ToString();
            MyStrBuilder.Recycle(sb);
            return str;
        }else if (Damage < ZHONG)
        {
            System.Text.StringBuilder sb = MyStrBuilder.Get();
            string str = sb.Append(Damage / YI).Append(".").Append(((Damage % YI) / (YI / 100)).ToString("00")).
                    Append(StrDictionary.GetClientDictionaryString(1669006)).
                    ToString();
            MyStrBuilder.Recycle(sb);
            return str;
        }
        else 
        {
            System.Text.StringBuilder sb = MyStrBuilder.Get();
            string str = sb.Append(Damage / ZHONG).Append(".").Append(((Damage % ZHONG) / (ZHONG / 100)).ToString("00")).
                   Append(StrDictionary.GetClientDictionaryString(1669007)).
                   ToString();
            MyStrBuilder.Recycle(sb);
            return str;
        }
    }
}
