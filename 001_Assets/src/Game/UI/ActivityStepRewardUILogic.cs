/*
 * Fills a reward-tier panel for the current pass day. GetActivityGiftData picks the point-reward
 * rows for that day, sorted by required points. InitPanel puts one pooled item display under each
 * existing grid child, labels it with a step of 20 and shows the first row's minimum level. Pooled
 * items are tracked in mTransformList and returned to the pool in OnPreDestroy.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class ActivityStepRewardUILogic : ComponentBase
{
    private UILabel m_LevelLabel;
    private UIGrid m_RewardGird;

    private void InitInspector()
    {
        var attrParams = transform.GetComponent<AttributeList>();
        var lstGameObj = attrParams.m_lstGameObj;
        m_LevelLabel = lstGameObj[0].GetComponent<UILabel>();
        m_RewardGird = lstGameObj[1].GetComponent<UIGrid>();

        attrParams.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
        attrParams.m_lstUIButton[1].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
    }

    public override void Awake()
    {
        InitInspector();
        m_activityStepRewardItemBitNum = Utils.GetBitNumOfItemShowTypeList(1201);
        Start();
    }

    void Start()
    {
        InitPanel();
    }

    public void InitPanel()
    {
        GameObject itemPrefab = CommonItemManager.Instacne.GetCommonItemByCommonItemType(CommonItemType.Square_Small);
        List<FB_ActivityPoint> listConfig = GetActivityGiftData();
        Transform parent = m_RewardGird.transform;
        for (int i = 0; i < listConfig.Count; i++)
        {
            // The grid must already hold at least as many children as config rows; this loop fills
            // those children and creates none.
            Transform temp = parent.GetChild(i);
            //奖励
            Games.Item.CItem item = new Games.Item.CItem();
            item.ItemId = listConfig[i].RewardID;
            item.ItemCount = listConfig[i].RewardCount;
            item.ItemShowGetPath = false;
            // Each pooled item is recorded so OnPreDestroy can put it back under the same pool
            // key.
            var cItem = Singleton<GameObjPool>.Instance.AddChild<UIItemCtrl>("SquareItemSmall", temp, true, itemPrefab);
            mTransformList.Add(cItem.gameObject);
            cItem.ChangeItem(item, m_activityStepRewardItemBitNum);
            cItem.SetBtnOnClickNoneBtnAndNoneGetPath();
            cItem.m_ShowGetPath = false;
            cItem.SetShowGetWay(false);

            //等级段
            temp.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString("#{2003262}", (i + 1) * 20);
        }
        // The level text comes from the first sorted row's MinLevel only.
        m_LevelLabel.text = StrDictionary.GetClientDictionaryString("#{2040438}", GetLevelStep(listConfig[0].MinLevel));
    }
    public override void OnPreDestroy()
    {
        base.OnPreDestroy();
        foreach (var item in mTransformList)
        {
            Singleton<GameObjPool>.Instance.Put<UIItemCtrl>("SquareItemSmall", item.transform);
        }
        mTransformList.Clear();
    }

    string GetLevelStep(int nLevel)
    {
        var sb = MyStrBuilder.Get();
        // Above 350 a dictionary prefix comes first, followed by the excess, e.g. 380 shows the
        // prefix then 30; lower levels show the number itself, all inside color tags.
        if (nLevel > 350)
        {
            sb.Append("[FBFFFF]");
            sb.Append(StrDictionary.GetClientDictionaryString("#{11450}"));
            sb.Append("[5FFFB9]");
            sb.Append(nLevel - 350);
            sb.Append("[-]");
        }
        else
        {
            sb.Append("[5FFFB9]");
            sb.Append(nLevel);
            sb.Append("[-]");
        }
        var str = sb.ToString();
        // The builder goes back to MyStrBuilder's pool once its text has been copied out.
        MyStrBuilder.Recycle(sb);
        return str;
    }

    List<FB_ActivityPoint> GetActivityGiftData()
    {
        List<FB_ActivityPoint> list = new List<FB_ActivityPoint>();
        // The day index is pass day + 1, capped at 3, so pass days 2 and above all use index 3.
        int nWeekPassDay = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_CurPassDay) + 1;
        if (nWeekPassDay >= 3)
            nWeekPassDay = 3;

        List<FB_ActivityPoint> lbPoint = FB_ActivityPointProvider.Instance.ListData;
        for (int i = 0; i < lbPoint.Count; i++)
        {
            FB_ActivityPoint tPoint = lbPoint[i];
            // Integer division groups rows by tens: with index 1, IDs 10 to 19 match.
            if (tPoint.ID / 10 == nWeekPassDay)
            {
                list.Add(tPoint);
            }
        }
        list.Sort((left, right) =>
        {
            // Sorts ascending by RewardPoint, using the difference as the comparer result.
            return left.RewardPoint - right.RewardPoint;
        });

        return list;
    }

    private List<GameObject> mTransformList = new List<GameObject>();

    #region BtnHander
    public void CloseUIBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(378);
    }
    #endregion

    /// <summary>
    /// Replaced in Awake before any item is shown.
    /// </summary>
    int m_activityStepRewardItemBitNum = 1048575;
}
