/*
 * Builds the discount shop list from the shop table, showing only the entries whose sell date
 * falls within the next day of server time. Item objects are cloned from a template under the grid
 * and reused across calls, and the ones not needed are hidden. The same date rule decides whether
 * everything on sale today is bought out, which is sent out as the recommendation red-point state
 * after a purchase.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;

public class ZheKouShopUI : ComponentBase
{
    GameObject m_Item;
    /// <summary>
    /// Pool of cloned entry objects; the first curCount entries are in use after InitPanel.
    /// </summary>
    List<GameObject> m_AllZheKouItem = new List<GameObject>();
    //弹簧效果
    UIScrollView m_ScrollView;
    UIGrid m_Grid;
    int m_curSelectId = -1;
    void InitInspector()
    {
        AttributeList attList = GetAttrList();
        List<GameObject> objList = attList.m_lstGameObj;
        m_ScrollView = objList[0].GetComponent<UIScrollView>();
        m_Grid = objList[1].GetComponent<UIGrid>();
        m_Item = objList[2];
        attList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickCloseUI));
    }
    public override void Awake()
    {
        InitInspector();
        HandlerOnEnable();
        InitPanel(0);
    }

    void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckTuiJianStateAfterBuyItem, CheckRedPoint);
    }

    public override void OnDestroy()
    {
		base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckTuiJianStateAfterBuyItem, CheckRedPoint);
    }

    public void InitPanel(int nId)
    {
        m_curSelectId = nId;
        int curCount = 0;
        List<FB_ZheKouShangDian> itemInfoList = FB_ZheKouShangDianProvider.Instance.ListData;
        // The server open date is cut to midnight, and each entry goes on sale KaiFuPaiHangId days
        // after it.
        DateTime openDate = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, 
                                         GameManager.gameManager.ServerCfg.ServerOpenDate.Month, 
                                         GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
        DateTime sellDate;
        // DateTime ticks are 100 ns, so multiplying by 10000 treats CurServerTime as milliseconds.
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        for (int i = 0; i < itemInfoList.Count; i++)
        {
            sellDate = openDate.AddDays(itemInfoList[i].KaiFuPaiHangId);
            if (sellDate > nowTime)
            {
                System.TimeSpan sellForCurDate = sellDate - nowTime;
                // With sellDate after now, Days == 0 means the sell date is under 24 hours away.
                // For example, open day D with offset 3, checked at D+2 10:00, is 14 hours away
                // and is shown; at D+3 00:30 it is no longer shown.
                if(sellForCurDate.Days == 0)
                {
                    GameObject zheKouItem = null;
                    if (curCount < m_AllZheKouItem.Count)
                    {
                        zheKouItem = m_AllZheKouItem[curCount];
                    }
                    else
                    {
                        zheKouItem = NGUITools.AddChild(m_Grid.gameObject, m_Item);
                        m_AllZheKouItem.Add(zheKouItem);
                    }
                    GameManager.gameManager.PlayerDataPool.GetZheKouShangDianUnit(itemInfoList[i].ID);
                    // The name is the id plus 1000000; for example, id 25 gives "1000025".
                    zheKouItem.name = (itemInfoList[i].ID + 1000000).ToString();
                    ZheKouItem tt = this.CheckAndAddComp<ZheKouItem>(zheKouItem);
                    zheKouItem.SetActive(true);
                    tt.Init(itemInfoList[i]);
                    curCount++;
                }
            }
            
        }

        // Unused pooled objects are hidden and renamed rather than destroyed, so later calls can
        // reuse them.
        for (int i = curCount; i < m_AllZheKouItem.Count; i++)
        {
            m_AllZheKouItem[i].SetActive(false);
            m_AllZheKouItem[i].name = "ZZ";
        }

        m_Grid.Reposition();
        // The spring is disabled before the clip offset and position are reset, so the view stays
        // at the fixed start position.
        var sp = m_ScrollView.GetComponent<SpringPanel>();
        if (sp != null)
        {
            sp.enabled = false;
        }
        m_ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
        m_ScrollView.transform.localPosition = new Vector3( 87, 28, 0);
    }

    void CheckRedPoint()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_SetGetPathItemTuiJianState, !CheckCurZheKouShopIsSellOut());
    }

    /// <summary>
    /// Returns false as soon as one entry on sale today has no record or is not at its MaxCount. It
    /// returns true when all such entries are bought out, and also when none are on sale.
    /// </summary>
    bool CheckCurZheKouShopIsSellOut()
    {
        DateTime openDate = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year,
                                 GameManager.gameManager.ServerCfg.ServerOpenDate.Month,
                                 GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
        DateTime sellDate;
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        List<FB_ZheKouShangDian> itemInfoList = FB_ZheKouShangDianProvider.Instance.ListData;
        for (int i = 0; i < itemInfoList.Count; i++)
        {
            sellDate = openDate.AddDays(itemInfoList[i].KaiFuPaiHangId);
            if (sellDate > nowTime)
            {
                System.TimeSpan sellForCurDate = sellDate - nowTime;
                if (sellForCurDate.Days == 0)
                {
                    SMDZheKouShangDianUnit unit = GameManager.gameManager.PlayerDataPool.GetZheKouShangDianUnit((itemInfoList[i].ID));
                    if( unit == null || unit.BuyCount != itemInfoList[i].MaxCount)
                    {
                        return false;
                    }
                }
            }

        }
        return true;
    }

    void OnClickCloseUI()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        // If UI 648 is open, only that UI is closed and this panel stays active.
        if(UIManager.GetUIByUIInfo(648) != null)
        {
            UIManager.CloseUI(648);
            return;
        }
        gameObject.SetActive(false);
    }
}
