/*
 * Fills one row of the star-craft ranking list; the same row type is used both in the scrolling
 * list and as the player's own row. Each public Set…RankInfo method takes a server or user rank
 * unit and a zero-based rank index. If the unit is null, it clears the labels. Otherwise it sets
 * the rank badge and background through SetObjBgShow and writes the name, progress and score
 * labels. It then looks up the reward table row for that rank with GetRankAwardbj and builds the
 * reward icons in SetAwardList. The list owner reuses rows, so these methods switch labels, icons
 * and reward slots on or off explicitly instead of relying on the prefab's starting state.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using static RacingRankLogic;

public class RacingRankItemLogic : ComponentBase
{
    /// <summary>
    /// The widget fields below are bound by position from the attribute lists in InitInspector, so
    /// their order must match the order configured on the prefab.
    /// </summary>
    private UIScrollView m_Scroll_AwardList;
    private UIGrid m_Grid_AwardList;
    /// <summary>
    /// Template cloned under m_Grid_AwardList whenever a rank has more rewards than the grid has
    /// children.
    /// </summary>
    private GameObject m_CommonItem;
    /// <summary>
    /// Grid holding the text labels; it is repositioned after the schedule or score label changes
    /// visibility, so the remaining labels close up.
    /// </summary>
    private UIGrid m_labelList;
    private UILabel m_RankNumber;
    private UILabel m_Server;
    private UILabel m_Schedule;
    private UILabel m_Score;
    private UISprite m_RankBg;
    private UISprite m_RankIcon;

    /// <summary>
    /// Computed once in InitInspector and passed to UIItemCtrl.ChangeItem for every reward icon.
    /// </summary>
    private int m_BitNum;//显示品质
    public override void Awake()
    {
        // Widgets must be bound before any Set…RankInfo call, because those methods use the fields
        // without null checks.
        InitInspector();
    }

    public override void OnEnable()
    {
        
    }

    public override void OnDisable()
    {

    }

    private void InitInspector()
    {
        var attList = GetAttrList();

        this.m_Scroll_AwardList = attList.m_lstGameObj[0].GetComponent<UIScrollView>();
        this.m_Grid_AwardList = attList.m_lstGameObj[1].GetComponent<UIGrid>();
        this.m_CommonItem = attList.m_lstGameObj[2];
        this.m_labelList = attList.m_lstGameObj[3].GetComponent<UIGrid>();


        this.m_RankNumber = attList.m_lstLabel[0];
        this.m_Server = attList.m_lstLabel[1];
        this.m_Schedule = attList.m_lstLabel[2];
        this.m_Score = attList.m_lstLabel[3];

        this.m_RankBg = attList.m_lstSprite[0];
        this.m_RankIcon = attList.m_lstSprite[1];

        // The call takes only a fixed argument, so the result is cached once per row instead of
        // being recomputed for each reward.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(18002);
    }

    /// <summary>
    /// Racing board row. If the manager reports the server has succeeded at the center city, the
    /// score label shows the success time as days, hours, minutes and seconds. Otherwise it shows
    /// the current center score against the manager's maximum. A rankIndex of -1 means the unit is
    /// not in the ranked list.
    /// </summary>
    public void SetRacingRankInfo(SMDStarCraftServerRankUnit sMDStarCraftServerRankUnit, int rankIndex, bool isSelf = false)
    {
        // A null unit only blanks the labels; the badge, background and reward list keep whatever
        // the row showed before.
        if (sMDStarCraftServerRankUnit == null)
        {
            ClearInfo();
            return;
        }

        SetObjBgShow(rankIndex, isSelf);


        this.m_Server.text = sMDStarCraftServerRankUnit.ServerName;

        // Score-rank rows hide the schedule label, so a reused row has to turn it back on here.
        if (!this.m_Schedule.gameObject.activeSelf)
        {
            this.m_Schedule.gameObject.SetActive(true);
        }

        if (!this.m_Score.gameObject.activeSelf)
        {
            this.m_Score.gameObject.SetActive(true);
        }

        if (GameManager.gameManager.XingYuRacingManager.IsSuccessCenterCity(sMDStarCraftServerRankUnit))
        {
            this.m_Schedule.text = StrDictionary.GetClientDictionaryString(1662948);

            // Dividing by 10,000 and then by 1,000 turns CenterSuccessTime into whole seconds. For
            // example, 900,000,000,000 gives 90,000 s, which splits into 1 day, 1 hour, 0 minutes
            // and 0 seconds. Hours wrap at 24, and days are not capped.
            long seconds = sMDStarCraftServerRankUnit.CenterSuccessTime / 10000 / 1000;
            long second = seconds % 60;
            long min = (seconds / 60) % 60;
            long hour = ((seconds / 60) / 60) % 24;
            long day = (((seconds / 60) / 60) / 24);
            this.m_Score.text = StrDictionary.GetClientDictionaryString(16539, day, hour, min, second);
        }
        else
        {
            this.m_Schedule.text = StrDictionary.GetClientDictionaryString(1662949);

            var maxScore = GameManager.gameManager.XingYuRacingManager.GetCenterStarScore();
            this.m_Score.text = StrDictionary.GetClientDictionaryString(91023, sMDStarCraftServerRankUnit.CenterCurScore, maxScore);
        }

        // Done after both labels are made visible, so the grid lays out the final set of labels.
        this.m_labelList.Reposition();

        // The reward table uses 1-based ranks, so rankIndex 0 is looked up as rank 1, and -1 as
        // rank 0. If no row covers that rank, the reward list is hidden.
        FB_XingYuPaiHang sTable = GetRankAwardbj(RankType.Racing, rankIndex + 1);
        SetAwardList(sTable);
    }

    /// <summary>
    /// XingTu board row. It works the same way as SetRacingRankInfo, but completion means
    /// CurTotalScore has reached MaxScore. Completed rows show AllSuccessUseTime as a duration, and
    /// other rows show CurTotalScore against the unit's own MaxScore.
    /// </summary>
    public void SetXingTuRankInfo(SMDStarCraftServerRankUnit sMDStarCraftServerRankUnit, int rankIndex, bool isSelf = false)
    {
        if (sMDStarCraftServerRankUnit == null)
        {
            ClearInfo();
            return;
        }

        SetObjBgShow(rankIndex, isSelf);


        this.m_Server.text = sMDStarCraftServerRankUnit.ServerName;

        if (!this.m_Schedule.gameObject.activeSelf)
        {
            this.m_Schedule.gameObject.SetActive(true);
        }

        if (!this.m_Score.gameObject.activeSelf)
        {
            this.m_Score.gameObject.SetActive(true);
        }

        if (sMDStarCraftServerRankUnit.CurTotalScore >= sMDStarCraftServerRankUnit.MaxScore)
        {
            this.m_Schedule.text = StrDictionary.GetClientDictionaryString(1662965);

            // Same conversion as in the racing row: the value is divided by ten million to get
            // seconds, then split into day, hour, minute and second.
            long seconds = sMDStarCraftServerRankUnit.AllSuccessUseTime / 10000 / 1000;
            long second = seconds % 60;
            long min = (seconds / 60) % 60;
            long hour = ((seconds / 60) / 60) % 24;
            long day = (((seconds / 60) / 60) / 24);
            this.m_Score.text = StrDictionary.GetClientDictionaryString(16539, day, hour, min, second);
        }
        else
        {
            this.m_Schedule.text = StrDictionary.GetClientDictionaryString(1662965);

            var maxScore = sMDStarCraftServerRankUnit.MaxScore;
            this.m_Score.text = StrDictionary.GetClientDictionaryString(91023, sMDStarCraftServerRankUnit.CurTotalScore, maxScore);
        }

        this.m_labelList.Reposition();

        FB_XingYuPaiHang sTable = GetRankAwardbj(RankType.XingTu, rankIndex + 1);
        SetAwardList(sTable);
    }

    /// <summary>
    /// Personal score row. The user's name goes into the label also used for server names, the
    /// schedule label is hidden, and the score label shows the raw score number.
    /// </summary>
    public void SetScoreRankInfo(SMDStarCraftUserRankUnit sMDStarCraftUserRankUnit,int rankIndex, bool isSelf = false)
    {
        if (sMDStarCraftUserRankUnit == null)
        {
            ClearInfo();
            return;
        }

        SetObjBgShow(rankIndex, isSelf);


        this.m_Server.text = sMDStarCraftUserRankUnit.UserName;

        // Hidden so that only the score label remains in m_labelList before Reposition.
        if (this.m_Schedule.gameObject.activeSelf)
        {
            this.m_Schedule.gameObject.SetActive(false);
        }

        if (!this.m_Score.gameObject.activeSelf)
        {
            this.m_Score.gameObject.SetActive(true);
        }

        this.m_Score.text = sMDStarCraftUserRankUnit.Score.ToString();

        this.m_labelList.Reposition();

        FB_XingYuPaiHang sTable = GetRankAwardbj(RankType.Score, rankIndex + 1);
        SetAwardList(sTable);
    }

    /// <summary>
    /// Blanks only the four text labels; sprite names, the rank icon's visibility and the reward
    /// grid are not touched.
    /// </summary>
    private void ClearInfo()
    {
        this.m_RankNumber.text = string.Empty;
        this.m_Server.text = string.Empty;
        this.m_Schedule.text = string.Empty;
        this.m_Score.text = string.Empty;
    }

    /// <summary>
    /// Starts by showing the number label and hiding the medal icon, which resets a reused row. It
    /// then picks one of three layouts by rankIndex and chooses the background sprite from isSelf
    /// and the rank.
    /// </summary>
    private void SetObjBgShow(int rankIndex, bool isSelf)
    {
        if (!this.m_RankNumber.gameObject.activeSelf)
        {
            this.m_RankNumber.gameObject.SetActive(true);
        }

        if (this.m_RankIcon.gameObject.activeSelf)
        {
            this.m_RankIcon.gameObject.SetActive(false);
        }

        if (rankIndex < 0)
        {
            // A negative index (the player's entry was not found in the list) shows a dictionary
            // text instead of a number.
            m_RankNumber.text = StrDictionary.GetClientDictionaryString(1669185);
        }
        else if (rankIndex >= 0 && rankIndex < 3)
        {
            // For the top three, other players' rows show only the medal sprite, while the
            // player's own row shows the number. For example, rankIndex 1 gives sprite
            // "paiming_02" and text "2".
            this.m_RankNumber.gameObject.SetActive(isSelf);
            this.m_RankNumber.text = (rankIndex + 1).ToString();

            this.m_RankIcon.gameObject.SetActive(!isSelf);
            StringBuilder buffer = MyStrBuilder.Get();
            buffer.Append("paiming_0");
            buffer.Append(rankIndex + 1);
            var iconname = buffer.ToString();
            MyStrBuilder.Recycle(buffer);
            this.m_RankIcon.spriteName = iconname;
        }
        else
        {
            this.m_RankNumber.text = (rankIndex + 1).ToString();
        }

        if (isSelf)
        {
            // The player's own row always uses the same background, whatever its rank.
            this.m_RankBg.spriteName = "paihangdi00";
        }
        else
        {
            // Other rows build the background name from the 1-based rank: rankIndex 4 gives
            // "paihangdi05", and rankIndex 10 gives "paihangdi011".
            StringBuilder buffer = MyStrBuilder.Get();
            buffer.Append("paihangdi0");
            buffer.Append(rankIndex + 1);
            var bgname = buffer.ToString();
            MyStrBuilder.Recycle(buffer);
            this.m_RankBg.spriteName = bgname;
        }
    }

    /// <summary>
    /// Fills the reward grid from the table row's parallel RewardList and ParamList arrays, which
    /// hold item ids and counts. It reuses existing grid children in order, clones m_CommonItem
    /// when it runs out, and hides any children left unused. A null row hides the whole scroll
    /// view.
    /// </summary>
    private void SetAwardList(FB_XingYuPaiHang sTable)
    {
        if (sTable == null)
        {
            if (this.m_Scroll_AwardList.gameObject.activeSelf)
            {
                this.m_Scroll_AwardList.gameObject.SetActive(false);
            }
            return;
        }

        if (!this.m_Scroll_AwardList.gameObject.activeSelf)
        {
            this.m_Scroll_AwardList.gameObject.SetActive(true);
        }
        
        // Counts only the slots actually used, so it can differ from i when entries are skipped.
        int commonItemIndex = 0;

        for (int i = 0; i < sTable.RewardListLength; i++)
        {
            int itemId = sTable.GetRewardList(i);
            int itemCount = sTable.GetParamList(i);

            // An id of -1 is skipped without using a slot. For example, the ids [101, -1, 205]
            // fill children 0 and 1, and child 2 and later are hidden below.
            if (itemId != -1)
            {
                GameObject itemGameObject = null;
                if (commonItemIndex < this.m_Grid_AwardList.transform.childCount)
                {
                    itemGameObject = this.m_Grid_AwardList.transform.GetChild(commonItemIndex).gameObject;
                }
                else
                {
                    // 新建道具
                    itemGameObject = NGUITools.AddChild(this.m_Grid_AwardList.gameObject, m_CommonItem);
                }
                commonItemIndex++;

                if (!itemGameObject.activeSelf)
                {
                    itemGameObject.SetActive(true);
                }

                UIItemCtrl item = this.CheckAndAddComp<UIItemCtrl>(itemGameObject);

                //更新数据
                CItem itemClass = item.Item;
                // Reuses the item data already held by the control when there is one, instead of
                // allocating for each refresh.
                if (itemClass == null)
                {
                    itemClass = new CItem();
                }
                // Clears what the previous reward left in the reused item before the new id and
                // count are set.
                itemClass.CleanUp();

                //填充itemClass
                itemClass.ItemId = itemId;
                itemClass.ItemCount = itemCount;

                //更新图 name tips
                item.ChangeItem(itemClass, m_BitNum);
                item.SetBtnOnClickNoneBtn();
            }

        }

        // Hides leftover children from a rank that had more rewards, so they do not stay visible.
        for (int i = commonItemIndex; i < this.m_Grid_AwardList.transform.childCount; i++)
        {
            var itemTransform = this.m_Grid_AwardList.transform.GetChild(i).gameObject;
            if (itemTransform.activeSelf)
            {
                itemTransform.SetActive(false);
            }
        }

        // The grid is laid out first, so that ResetPosition uses the new content bounds.
        this.m_Grid_AwardList.Reposition();
        this.m_Scroll_AwardList.ResetPosition();
    }

    /// <summary>
    /// Returns the first table row whose Group equals the current star-craft group, whose Type
    /// equals the RankType value, and whose RankMin..RankMax range (inclusive) contains rankId. If
    /// no row matches, it returns null. Because the first match wins, overlapping ranges resolve by
    /// table order.
    /// </summary>
    private FB_XingYuPaiHang GetRankAwardbj(RankType rankType, int rankId)
    {
        List<FB_XingYuPaiHang> tmpBjs = FB_XingYuPaiHangProvider.Instance.ListData;
        int group = GameManager.gameManager.XingYuRacingManager.GetStarCraftGroupID();
        for (int i = 0; i < tmpBjs.Count; i++)
        {
            if (tmpBjs[i].Group == group
                && tmpBjs[i].Type == (int)rankType
                && rankId >= tmpBjs[i].RankMin
                && rankId <= tmpBjs[i].RankMax)
            {
                return tmpBjs[i];
            }
        }

        return null;
    }

}
