/*
 * Fills the start panel for the king activity. Awake binds the widgets and stores activity 46 as
 * the player's selected activity. InitItem then reads that shared selection back to show the name,
 * join requirement, time text, introduction and reward items. The go-to button closes UIs 142 and
 * 302 and starts auto pathing to the activity's target NPC position. GetActivityTime turns the
 * packed open and end time lists into readable ranges for each open-time type.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using GameDefine;
using System.Text;
using Games.Item;
using hotfix.FB;

public class KingStartLogic:ComponentBase
{
    /// <summary>
    /// Weekday names by number. Indexes 0 and 7 both use dictionary string 1662012, so a week value
    /// of 0 or 7 in a packed time shows the same name.
    /// </summary>
    private string[] m_WeekDay = new string[] { StrDictionary.GetClientDictionaryString(1662012), StrDictionary.GetClientDictionaryString(1662013),
                                                StrDictionary.GetClientDictionaryString(1662014), StrDictionary.GetClientDictionaryString(1662015),
                                                StrDictionary.GetClientDictionaryString(1662016), StrDictionary.GetClientDictionaryString(1662017),
                                                StrDictionary.GetClientDictionaryString(1662018),StrDictionary.GetClientDictionaryString(1662012),
                                              };
    private UILabel m_ActivityName;
    private UILabel m_JoinLimit;
    private UILabel m_TimeLimit;
    private UILabel m_Introduce;
    private GameObject m_GiftItemObj;
    private UIScrollView m_GiftScrollView;
    private UIGrid m_GiftGrid;
    private GameObject itemRoot01;
    private AttributeList m_AttriList;
    /// <summary>
    /// The same activity id that the worship panel checks before sending or opening quick messages.
    /// </summary>
    public const int KingActivityId = 46;
    /// <summary>
    /// Computed once in Awake from show type list 6401 and passed to ChangeItem for every gift row.
    /// </summary>
    private int m_BitNum;
    private UICommonTitle m_title;
    public override void Awake()
    {
        InitAttr();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6401);

        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);

        FB_ActivityBase actBase = FB_ActivityBaseProvider.Instance.GetDataById(KingActivityId);
        if (actBase != null)
        {
            // InitItem reads this shared field rather than actBase. If activity 46 is missing, the
            // panel shows whatever selection was stored before, or nothing when that is null.
            GameManager.gameManager.PlayerDataPool.SelectActivityItem = actBase;
        }
        InitItem();

    }
    public void OnGoToClick()
    {
        UIManager.CloseUI(142, true, false, null);
        UIManager.CloseUI(302, true, false, null);
        FB_ActivityBase actBase = FB_ActivityBaseProvider.Instance.GetDataById(KingActivityId);
        // The search point uses the activity's target NPC X and Z, and ChangeSenceType is set to 2
        // before BuildPath starts pathing.
        AutoSearchPoint vPoint = new AutoSearchPoint(13, actBase.TargetNpcPosX, actBase.TargetNpcPosZ);
        vPoint.ChangeSenceType = 2;
        GameManager.gameManager.AutoSearch.BuildPath(vPoint, true, true, 0f);
        GameManager.AutoFindWayFailedTip();
    }

    private void InitAttr()
    {
        m_AttriList = GetAttrList();
        m_ActivityName = m_AttriList.m_lstLabel[0];
        m_JoinLimit = m_AttriList.m_lstLabel[1];
        m_TimeLimit = m_AttriList.m_lstLabel[2];
        m_Introduce = m_AttriList.m_lstLabel[3];
        m_GiftItemObj = m_AttriList.m_lstGameObj[0];
        m_GiftScrollView = m_AttriList.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_GiftGrid = m_AttriList.m_lstGameObj[2].GetComponent<UIGrid>();
        // The title is initialised with 302, the same id OnGoToClick closes, along with three
        // money types.
        m_title = CheckAndAddComp<UICommonTitle>(m_AttriList.m_lstGameObj[3], true); 
        m_title.Init(302, true, false, MONEYTYPE.CONTRIBUTE, MONEYTYPE.VITALITY,  MONEYTYPE.DIAMOND);
        m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnGoToClick));
    }
    public void InitItem()
    {
        FB_ActivityBase vData = GameManager.gameManager.PlayerDataPool.SelectActivityItem;

        if (vData == null)
            return;
        m_ActivityName.text = vData.Name;

        // Type 0 compares the player level with JoinLimit and shows the number followed by
        // Utils.Ji. Type 1 treats JoinLimit as a realm id, shows the realm's name and compares it
        // with the player's current realm ID. Each type uses its own pair of met and unmet
        // colours, and other types leave the label as it was.
        switch (vData.JoinLimitType)
        {
            case 0:
                m_JoinLimit.text = vData.JoinLimit + Utils.Ji;
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= vData.JoinLimit)
                    m_JoinLimit.color = Utils.GetColorByString("FBFFFF");
                else
                    m_JoinLimit.color = Utils.GetColorByString("FF5D6B");

                break;
            case 1:

                FB_AdvancedBase realm = FB_AdvancedBaseProvider.Instance.GetDataById(vData.JoinLimit);
                m_JoinLimit.text = realm.Name;
                if (GameManager.gameManager.PlayerDataPool.RealmData.AdvancedData.ID >= vData.JoinLimit)
                    m_JoinLimit.color = Utils.GetColorByString("e3d589");
                else
                    m_JoinLimit.color = Utils.GetColorByString("c51c3c");
                break;
            default:
                break;
        }
        m_TimeLimit.text = vData.TimeDesc;
        m_Introduce.text = StrDictionary.GetClientDictionaryString(vData.IntroduceId);


        // Reward ids come from the activity data. Entries of -1 are skipped here and again in
        // UpdateGiftList.
        List<int> giftList = FBTools.GetListInt(vData.GetRewardIDList, vData.RewardIDListLength);
        for (int i = 0; i < giftList.Count; ++i)
        {
            if (giftList[i] != -1)
            {
                FB_CommonItem itm = FB_CommonItemProvider.Instance.GetDataById(giftList[i]);
            }
        }

        UpdateGiftList(giftList);
    }
    /// <summary>
    /// EndTimeList must have at least as many entries as OpenTimeList. Each usable pair overwrites
    /// tmp, so the result is the last usable pair's text. It is the empty string when every pair
    /// holds -1.
    /// </summary>
    private string GetActivityTime(FB_ActivityBase vData)
    {
        string tmp = "";
        List<int> OpenTimeList = FBTools.GetListInt(vData.GetOpenTimeList, vData.OpenTimeListLength);
        List<int> EndTimeList = FBTools.GetListInt(vData.GetEndTimeList, vData.EndTimeListLength);
        for (int i = 0; i < OpenTimeList.Count; ++i)
        {
            if (OpenTimeList[i] == -1 || EndTimeList[i] == -1)
                continue;

            // && binds tighter than ||. A range of 0 to 2359 counts as all day only for types
            // other than 6, while 10000 to 72359 counts for any type. Either case returns the
            // all-day string at once.
            if (vData.OpenTimeType != 6 && OpenTimeList[i] == 0 && EndTimeList[i] == 2359||
                OpenTimeList[i] == 10000 && EndTimeList[i] == 72359)
            {
                return StrDictionary.GetClientDictionaryString(1662040);

            }

            StringBuilder sb = MyStrBuilder.Get();
            switch (vData.OpenTimeType)
            {
                case 0:
                    // Type 0 packs HHMM, and each part is zero-padded to two digits. For example,
                    // 930 to 2200 gives "0930-2200" followed by a newline.
                    int beginHour = OpenTimeList[i] / 100;
                    int beginMin = OpenTimeList[i] % 100;
                    int endHour = EndTimeList[i] / 100;
                    int endMin = EndTimeList[i] % 100;

                    if (beginHour < 10)
                        sb.Append("0");
                    sb.Append(beginHour);
                    if (beginMin < 10)
                        sb.Append("0");
                    sb.Append(beginMin);
                    sb.Append("-");
                    if (endHour < 10)
                        sb.Append("0");
                    sb.Append(endHour);
                    if (endMin < 10)
                        sb.Append("0");
                    sb.Append(endMin);
                    sb.Append("\n");
                    tmp = sb.ToString();
                    break;
                case 1:
                    // Type 1 packs week * 10000 + HHMM, so 31930 gives week 3 at 19:30. One
                    // weekday name is written when both ends share a week; otherwise each end gets
                    // its own.
                    int beginWeek = OpenTimeList[i] / 10000;
                    int beginH = OpenTimeList[i] % 10000 / 100;
                    int beginM = OpenTimeList[i] % 10000 % 100;
                    int endWeek = EndTimeList[i] / 10000;
                    int endH = EndTimeList[i] % 10000 / 100;
                    int endM = EndTimeList[i] % 10000 % 100;

                    if (beginWeek == endWeek)
                    {
                        sb.Append(StrDictionary.GetClientDictionaryString(1662027) + m_WeekDay[beginWeek]);
                        if (beginH < 10)
                            sb.Append("0");
                        sb.Append(beginH);
                        if (beginM < 10)
                            sb.Append("0");
                        sb.Append(beginM);
                        sb.Append("-");
                        if (endH < 10)
                            sb.Append("0");
                        sb.Append(endH);
                        if (endM < 10)
                            sb.Append("0");
                        sb.Append(endM);
                        sb.Append("\n");
                        tmp = sb.ToString();

                    }

                    else
                    {
                        sb.Append(StrDictionary.GetClientDictionaryString(1662027));
                        sb.Append(m_WeekDay[beginWeek]);
                        if (beginH < 10)
                            sb.Append("0");
                        sb.Append(beginH);
                        if (beginM < 10)
                            sb.Append("0");
                        sb.Append(beginM);
                        sb.Append("-");
                        sb.Append(StrDictionary.GetClientDictionaryString(1662027));
                        sb.Append(m_WeekDay[endWeek]);
                        if (endH < 10)
                            sb.Append("0");
                        sb.Append(endH);
                        if (endM < 10)
                            sb.Append("0");
                        sb.Append(endM);
                        sb.Append("\n");
                        tmp = sb.ToString();
                    }
                    break;
                case 2:
                    // Type 2 packs month * 1000000 + day * 10000 + HHMM, so 5201200 gives month 5,
                    // day 20 at 12:00. The month is not padded, but day, hour and minute are.
                    int beginM1 = OpenTimeList[i] / 10000 / 100;
                    int beginD1 = OpenTimeList[i] / 10000 % 100;
                    int beginh = OpenTimeList[i] % 10000 / 100;
                    int beginMi = OpenTimeList[i] % 10000 % 100;
                    int endM1 = EndTimeList[i] / 10000 / 100;
                    int endD1 = EndTimeList[i] / 10000 % 100;
                    int endh = EndTimeList[i] % 10000 / 100;
                    int endMi = EndTimeList[i] % 10000 % 100;

                    sb.Append(beginM1);
                    sb.Append(StrDictionary.GetClientDictionaryString(1662041));
                    if (beginD1 < 10)
                        sb.Append("0");
                    sb.Append(beginD1);
                    sb.Append(StrDictionary.GetClientDictionaryString(1662012));
                    if (beginh < 10)
                        sb.Append("0");
                    sb.Append(beginh);
                    if (beginMi < 10)
                        sb.Append("0");
                    sb.Append(beginMi);
                    sb.Append("-");
                    sb.Append(endM1);
                    sb.Append(StrDictionary.GetClientDictionaryString(1662041));
                    if (endD1 < 10)
                        sb.Append("0");
                    sb.Append(endD1);
                    sb.Append(StrDictionary.GetClientDictionaryString(1662012));
                    if (endh < 10)
                        sb.Append("0");
                    sb.Append(endh);
                    if (endMi < 10)
                        sb.Append("0");
                    sb.Append(endMi);
                    sb.Append("\n");
                    tmp = sb.ToString();
                    break;
                case 6:
                    tmp = vData.TimeDesc;
                    break;
            }
            // The builder goes back to the pool on every pass, after its text has been copied into
            // tmp.
            MyStrBuilder.Recycle(sb);
        }

        return tmp;
    }

    /// <summary>
    /// A null or empty list returns early and leaves the old rows visible. Otherwise rows are
    /// hidden and one row is fetched per id other than -1, showing the item with count 0.
    /// </summary>
    private void UpdateGiftList(List<int> vList)
    {
        if (vList != null && vList.Count > 0)
        {
            NGUITools.HideChildren(m_GiftGrid, itemRoot01, 0);
            for (int i = 0; i < vList.Count; ++i)
            {
                if (vList[i] != -1)
                {
                    GameObject tmp = NGUITools.GetChild(m_GiftGrid.gameObject, itemRoot01, m_GiftItemObj);
                    UIItemCtrl itemRender = CheckAndAddComp<UIItemCtrl>(tmp, true);
                    CItem cItem = new CItem();
                    cItem.ItemId = vList[i];
                    cItem.ItemCount = 0;
                    itemRender.ChangeItem(cItem, m_BitNum);
                    itemRender.SetBtnOnClickNoneBtnAndNoneGetPath();
                }
            }
            m_GiftGrid.Reposition();
            m_GiftScrollView.ResetPosition();
        }
    }
}
