/*
 * Fills an activity detail popup from PlayerDataPool.SelectActivityItem. It shows the name, the
 * join requirement coloured by whether the player meets it, the time text, the introduction with
 * bracket tags removed, a comma-separated list of reward names and a grid of reward items. Awake
 * binds the widgets, fills them once, then calls OnEnable.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using System;
using System.Text;
using System.Text.RegularExpressions;
using hotfix.FB;

public class PopTipActivity : ComponentBase
{
    private UILabel m_ActivityName;
    private UILabel m_JoinLimit;
    private UILabel m_TimeLimit;
    private UILabel m_Introduce;
    private UILabel m_GiftInfo;

    private GameObject m_GiftItemObj;
    private UIScrollView m_GiftScrollView;
    private UIGrid m_GiftGrid;
    /// <summary>
    /// Eight day labels; the first and last use the same dictionary key.
    /// </summary>
    private string[] m_WeekDay =
    {
        StrDictionary.GetClientDictionaryString(1662012),
        StrDictionary.GetClientDictionaryString(1662013),
        StrDictionary.GetClientDictionaryString(1662014),
        StrDictionary.GetClientDictionaryString(1662015),
        StrDictionary.GetClientDictionaryString(1662016),
        StrDictionary.GetClientDictionaryString(1662017),
        StrDictionary.GetClientDictionaryString(1662018),
        StrDictionary.GetClientDictionaryString(1662012)
    };

    private GameObject itemRoot01;
    /// <summary>
    /// Binds widgets by their position in the attribute list, so the order on the UI object must
    /// match; itemRoot01 is created once and reused as the holder passed to the grid helpers.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = transform.GetComponent<AttributeList>();
        List<GameObject> list = attrList.m_lstGameObj;

        m_ActivityName = list[0].GetComponent<UILabel>();
        m_JoinLimit = list[1].GetComponent<UILabel>();
        m_TimeLimit = list[2].GetComponent<UILabel>();
        m_Introduce = list[3].GetComponent<UILabel>();
        m_GiftInfo = list[4].GetComponent<UILabel>();

        m_GiftItemObj = list[5];
        m_GiftScrollView = list[6].GetComponent<UIScrollView>();
        m_GiftGrid = list[7].GetComponent<UIGrid>();

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseBtnOnClcik));
    }

    public override void Awake()
    {
        InitInspector();
        InitItem();
        OnEnable();
    }


    public void InitItem()
    {
        FB_ActivityBase curInfo = GameManager.gameManager.PlayerDataPool.SelectActivityItem;
        // With no selected activity, every widget keeps its current content.
        if (curInfo == null)
            return;
        //把数据填上去

        m_ActivityName.text = curInfo.Name;

        bool haveJoin = false;

        // ChangeJobId % 10 keeps the last digit, e.g. 23 compares 3 with the limit. A type not
        // listed leaves haveJoin false and the label text unchanged, so the label turns red.
        switch (curInfo.JoinLimitType)
        {
            case 0:       //等级
                m_JoinLimit.text = Utils.GetLvlString(curInfo.JoinLimit, true) + Utils.Ji;
                haveJoin = GameManager.gameManager.PlayerDataPool.AttrData.Level >= curInfo.JoinLimit;
                break;
            case 1:      //境界
                FB_AdvancedBase data = FB_AdvancedBaseProvider.Instance.GetDataById(curInfo.JoinLimit);
                m_JoinLimit.text = data.Name;
                haveJoin = GameManager.gameManager.PlayerDataPool.RealmData.AdvancedData.ID >= curInfo.JoinLimit;
                break;
            case 2:     //转职
                haveJoin = GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= curInfo.JoinLimit;
                m_JoinLimit.text = curInfo.JoinLimit + StrDictionary.GetClientDictionaryString(1662024);
                break;
            case 3:     //主线
                haveJoin = GameManager.gameManager.MissionManager.IsMissionHaveDone(curInfo.JoinLimit);
                FB_MissionLimit data2 = FB_MissionLimitProvider.Instance.GetDataById(curInfo.JoinLimit);
                // The mission label is set only when a limit record exists.
                if (data2 != null)
                    m_JoinLimit.text = StrDictionary.GetClientDictionaryString(1661999, data2.LowLevel);
                break;
        }


        if (haveJoin)
        {
            m_JoinLimit.color = Utils.GetColorByString("5FFFB9");
        }
        else
        {
            m_JoinLimit.color = Utils.GetColorByString("FF5D6B");
        }
        m_TimeLimit.text = curInfo.TimeDesc;

        // Strips every bracketed run that has no nested brackets, such as colour tags; e.g.
        // [FF5D6B]Boss[-] becomes Boss.
        Regex r = new Regex(@"\[[^\[\]]+\]", RegexOptions.IgnoreCase);
        string introduceAll = StrDictionary.GetClientDictionaryString(curInfo.IntroduceId);
        m_Introduce.text = r.Replace(introduceAll, "");

        string giftinfo =  string.Empty;
        List<int> rewardList = FBTools.GetListInt(curInfo.GetRewardIDList, curInfo.RewardIDListLength);
        System.Text.StringBuilder str = MyStrBuilder.Get();
        // Skips -1 entries, unknown items and items CheckShowHuaShenExp rejects, and joins the
        // rest with commas, with no leading comma.
        for (int i = 0; i < rewardList.Count; ++i)
        {
            if (rewardList[i] != -1)
            {
               FB_CommonItem temp = FB_CommonItemProvider.Instance.GetDataById(rewardList[i]);
                if (temp != null && GameManager.gameManager.PlayerDataPool.YuanShenData.CheckShowHuaShenExp(rewardList[i]))
                {
                    if (str.Length == 0)
                        str.Append(temp.Name);
                    else
                    {
                        str.Append(',');
                        str.Append(temp.Name);
                    }
                }
            }
        }
        giftinfo = str.ToString();
        // The pooled builder goes back to MyStrBuilder only after its text has been copied out.
        MyStrBuilder.Recycle(str);
        if (m_GiftInfo)
            m_GiftInfo.text = giftinfo;

        UpdateGiftList(rewardList);
    }

    /// <summary>
    /// Does nothing for a null or empty list. Otherwise it hides the previous entries, fills one
    /// grid child per reward that passes the same filter as the text, then re-lays the grid and
    /// resets the scroll view.
    /// </summary>
    private void UpdateGiftList(List<int> vList)
    {
        if (vList != null && vList.Count > 0)
        {
            NGUITools.HideChildren(m_GiftGrid, itemRoot01);
            for (int i = 0; i < vList.Count; i++)
            {
                if (vList[i] != -1 && GameManager.gameManager.PlayerDataPool.YuanShenData.CheckShowHuaShenExp(vList[i]))
                {
                    GameObject cloneObj = NGUITools.GetChild(m_GiftGrid.gameObject, itemRoot01, m_GiftItemObj);
                    ActivityGiftItem item = CheckAndAddComp<ActivityGiftItem>(cloneObj);
                    item.InitItem(vList[i]);
                }

            }

            m_GiftGrid.Reposition();
            m_GiftScrollView.ResetPosition();
        }
    }



    public void CloseBtnOnClcik()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(UIDefine.POPTIPFORACTIVITY, true);
    }
}
