/*
 * Runs the star-grain shop panel. Awake resolves the widgets, registers for
 * Event_ActivityAllPeopleUpdate, builds the shop and starts a one-second timer. The first build
 * creates one row per entry in the player's shop info list. Later builds, and the update event,
 * only refresh the currency label and call OnEcharge on each existing row. Update redraws the
 * remaining time of activity group 33.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using System;
using System.Text;
public class StarGrainShopLogic : ComponentBase
{
    UIGrid m_ShopGrid;
    UIScrollView m_ShopScrollView;
    GameObject m_ShopItem;
    UILabel m_ShopDic;
    UILabel m_StarGrainMoneyTxt;
    UILabel m_TimeLable;
    /// <summary>
    /// This is a copy of the mission data value behind the currency label, refreshed by
    /// UpdateStarGrainMoney.
    /// </summary>
    int m_StarGrainMoneyCount = 0;
    public override void Awake()
    {
        InitInspector();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);
        InitShopInfo();
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);
    }
    public override void OnDestroy()
    {
        OnDisable();
        m_ShopGrid = null;
        m_ShopScrollView = null;
        m_ShopItem = null;
        m_TimeLable = null;
    }

    void InitInspector()
    {
        AttributeList tAttrList = GetAttrList();
        List<GameObject> tGoList = tAttrList.m_lstGameObj;
        m_ShopGrid = tGoList[0].GetComponent<UIGrid>();
        m_ShopScrollView = tGoList[1].GetComponent<UIScrollView>();
        m_ShopItem = tGoList[2];

        List<UILabel> lableList = tAttrList.m_lstLabel;
        m_ShopDic = lableList[0];
        m_StarGrainMoneyTxt = lableList[1];
        m_TimeLable = lableList[2];
    }
    public void InitShopInfo()
    {
        // A grid that already has children was built before, so it is only refreshed and no
        // duplicate rows are added.
        if (m_ShopGrid.transform.childCount > 0)
        {
            UpdateShopInfo();
            return;
        }
        int nIndex = 0;
        List<FestivalShopItemInfo> shopItemInfos = GameManager.gameManager.PlayerDataPool.XingWenShopInfo;
        for (int i = 0; i < shopItemInfos.Count; i++)
        {
            GameObject shopItemObj = NGUITools.AddChild(m_ShopGrid.gameObject, m_ShopItem);
            nIndex++;
            CheckAndAddComp<LuckyRollShopItem>(shopItemObj).InitItem(shopItemInfos[i]);
        }

        // Any children past the rows created here are deactivated.
        Transform trans = m_ShopGrid.transform;
        for (int i = nIndex; i < trans.childCount; ++i)
        {
            trans.GetChild(i).gameObject.SetActive(false);
        }

        m_ShopGrid.Reposition();
        m_ShopScrollView.ResetPosition();
        UpdateStarGrainMoney();
        // The currency and description labels are set only on this first build path.
        m_ShopDic.text = StrDictionary.GetClientDictionaryString(139002);
    }

    public void UpdateShopInfo()
    {
        // m_ShopGrid is null after OnDestroy, so a late event does nothing.
        if (m_ShopGrid == null)
        {
            return;
        }
        UpdateStarGrainMoney();
        for (int i = 0; i < m_ShopGrid.GetChildList().Count; i++)
        {
            // The child list is fetched again on each pass of the loop, and each row gets its
            // LuckyRollShopItem through CheckAndAddComp before OnEcharge is called.
            var tItem = CheckAndAddComp<LuckyRollShopItem>(m_ShopGrid.GetChildList()[i].gameObject);
            if (tItem != null)
            {
                tItem.OnEcharge();
            }
        }
    }
    private void UpdateStarGrainMoney()
    {
        m_StarGrainMoneyCount = GameManager.gameManager.MissionManager.Missions
            .GetMissionDataById(EMissionDataId.EMDI_LuckyRollGrainCount);
        m_StarGrainMoneyTxt.text = m_StarGrainMoneyCount.ToString();
    }
    public override void Update()
    {
        CountDown();
    }
    /// <summary>
    /// Holds the seconds part of the last remaining time drawn, so the label text is rebuilt only
    /// when that value changes.
    /// </summary>
    int nTime1 = -1;
    public void CountDown()
    {
        if (m_TimeLable == null)
        {
            return;
        }
        TimeSpan timer = GameManager.gameManager.PlayerDataPool.ActivityTimeManager.GetActivityRemindTimeByGroup(33);
        if (nTime1 != timer.Seconds)
        {
            nTime1 = timer.Seconds;
            StringBuilder sb = MyStrBuilder.Get();
            // A negative remaining time shows dictionary text 1671001. Otherwise the two largest
            // nonzero units are shown, for example 2 hours 5 minutes becomes 2, Hour, 5, Minute.
            if (timer.TotalSeconds < 0)
            {
                sb.Append(StrDictionary.GetClientDictionaryString(1671001));
            }
            else if (timer.Days != 0)
            {
                sb.Append(timer.Days);
                sb.Append(Utils.Day);
                sb.Append(timer.Hours);
                sb.Append(Utils.Hour);
            }
            else if (timer.Hours != 0)
            {
                sb.Append(timer.Hours);
                sb.Append(Utils.Hour);
                sb.Append(timer.Minutes);
                sb.Append(Utils.Minute);
            }
            else
            {
                sb.Append(timer.Minutes);
                sb.Append(Utils.Minute);
            }
            string timeText = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_TimeLable.text = timeText;
        }
    }
}
