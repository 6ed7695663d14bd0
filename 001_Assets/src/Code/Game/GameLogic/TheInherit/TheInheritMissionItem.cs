/*
 * Shows one achievement task row. The row is either a locked row with a message, or it shows the
 * task's name, description, progress, first reward and an optional jump link. Init reads the
 * static achievement row and the player's record from TheInheritUI, then UpdateState switches the
 * drawn and claimable markers. UpdateState can be called again later to refresh the row. Clicking
 * the row claims, shows a tip or follows the jump link. Clicking the button runs a bag-space check
 * and then sends a claim request.
 */
using Games.Item;
using Shark;
using System.Text;
using UnityEngine;

public class TheInheritMissionItem
{
    private GameObject obj;
    private GameObject normalState;
    private GameObject lockState;
    private UILabel lockLable;
    private UILabel name;
    private UILabel des;
    private UILabel num;
    private UIItemCtrl reward;
    private GameObject hasGot;
    private GameObject getBtn;
    private GameObject extra;
    private GetPathItem gotoInfo;
    //获取前UI特效
    private GameObject effect1;
    //获取后UI特效
    private GameObject effect2;

    private FB_AchievementBase achievementBase;
    private SMDAchievementUnitData achievementData;
    /// <summary>
    /// Computed once in the constructor and passed to the reward icon each time Init runs.
    /// </summary>
    private int bitNum = -1;
    /// <summary>
    /// Valid only after an unlocked Init, because achievementBase is null before that.
    /// </summary>
    public int AchievementId { get { return achievementBase.ID; } }

    private string effectName1 = "WSUIeffect/WS_UI_SWCC_02";
    private string effectName2 = "WSUIeffect/WS_UI_SWCC_01";
    /// <summary>
    /// Set once the pre-claim effect has been created, so later UpdateState calls do not create it
    /// again; nothing in this class resets it.
    /// </summary>
    private bool effectMark;

    /// <summary>
    /// A missing record counts as not achieved; otherwise the record's Status is cast directly to
    /// the enum.
    /// </summary>
    private HonorData.eAchvState State
    {
        get
        {
            if (achievementData == null)
            {
                return HonorData.eAchvState.UN_ACHIEVED;
            }
            return (HonorData.eAchvState)achievementData.Status;
        }
    }

    public TheInheritMissionItem(GameObject go)
    {
        obj = go;
        normalState = go.transform.Find("NormalState").gameObject;
        lockState = go.transform.Find("LockState").gameObject;
        lockLable = lockState.transform.Find("Label").GetComponent<UILabel>();
        name = normalState.transform.Find("Name").GetComponent<UILabel>();
        des = normalState.transform.Find("Des").GetComponent<UILabel>();
        num = normalState.transform.Find("Num").GetComponent<UILabel>();
        reward = ComponentFactory.Inst.CheckAndCreateComponent<UIItemCtrl>(normalState.transform.Find("SquareItemBig").gameObject);
        hasGot = normalState.transform.Find("HasGot").gameObject;
        getBtn = normalState.transform.Find("GetBtn").gameObject;
        extra = normalState.transform.Find("Extra").gameObject;
        effect1 = getBtn.transform.Find("Effect").gameObject;
        effect2 = hasGot.transform.Find("Effect").gameObject;

        UIEventListener.Get(normalState).onClick = Goto;
        UIEventListener.Get(getBtn).onClick = GetReward;

        bitNum = Utils.GetBitNumOfItemShowTypeList(2103);
    }

    public void Init(int achievementID, bool isLock,bool isMask,int inheritLevelLimit)
    {
        // Locked rows return before any achievement lookup, so achievementBase and achievementData
        // keep the values from an earlier unlocked Init, if there was one.
        if (isLock)
        {
            normalState.SetActive(false);
            lockState.SetActive(true);
            // isMask selects the message formatted with the level limit; otherwise a fixed locked
            // message is shown.
            if (isMask)
            {
                lockLable.text = StrDictionary.GetClientDictionaryString(350027, inheritLevelLimit);
            }
            else
            {
                lockLable.text = StrDictionary.GetClientDictionaryString(350015);
            }
            return;
        }

        normalState.SetActive(true);
        lockState.SetActive(false);

        achievementBase = FB_AchievementBaseProvider.Instance.GetDataById(achievementID);
        achievementData = TheInheritUI.GetTheInheritAchievement(achievementID);
        name.text = achievementBase.Name;
        des.text = StrDictionary.GetClientDictionaryString(achievementBase.StrDictID);
        num.gameObject.SetActive(false);

        // Builds "(progress/goal)" with NGUI color tags. For example, progress 3 and goal 5 show 3
        // in the red tag. Progress 7 and goal 5 are capped to display 5/5, with both numbers in
        // the green tag.
        StringBuilder sb = MyStrBuilder.Get();

        if (achievementData == null)
        {
            sb.Append("[B8D7FF]（[FF5D6B]0[-][5FFFB9]/");
            sb.Append(achievementBase.GoalNum);
            sb.Append("[-]）");
        }
        else
        {
            if (achievementData.Progress < achievementBase.GoalNum)
            {
                sb.Append("[B8D7FF]（[FF5D6B]");
                sb.Append(achievementData.Progress);
                sb.Append("[-][5FFFB9]/");
                sb.Append(achievementBase.GoalNum);
                sb.Append("[-]）");
            }
            else
            {
                sb.Append("[B8D7FF]（[5FFFB9]");
                sb.Append(achievementBase.GoalNum);
                sb.Append("[-][5FFFB9]/");
                sb.Append(achievementBase.GoalNum);
                sb.Append("[-]）");
            }
        }

        string n = sb.ToString();
        // The builder goes back to the pool right after ToString, so it must not be touched
        // afterwards.
        MyStrBuilder.Recycle(sb);
        num.text = n;
        num.gameObject.SetActive(true);

        // Only bonus entry 0 is shown as the reward icon.
        var item = new CItem();
        item.ItemId = achievementBase.GetBonusIDList(0);
        item.ItemCount = achievementBase.GetBonusNumList(0);
        reward.ChangeItem(item, bitNum);
        reward.SetBtnOnClickNoneBtnAndNoneGetPath();
        // Cleared first so that a row reused for an achievement without a valid jump path drops
        // the previous link.
        gotoInfo = null;
        var jumpInfo = FB_AchievementJumpProvider.Instance.GetDataById(achievementID);
        if (jumpInfo != null)
        {
            var pathData = FB_GetPathBaseProvider.Instance.GetDataById(jumpInfo.GetPathBaseId);
            if (pathData != null)
            {
                gotoInfo = ComponentFactory.Inst.CheckAndCreateComponent<GetPathItem>(extra);
                if (gotoInfo != null)
                {
                    gotoInfo.InitItem(pathData, -1, 0, false, false,false ,"");
                }
            }
        }

        UpdateState();
    }
    /// <summary>
    /// If Init found no record, the lookup is retried by AchievementId, so a record that appears
    /// later is picked up when this runs again.
    /// </summary>
    public void UpdateState()
    {
        if (achievementData == null)
        {
            achievementData = TheInheritUI.GetTheInheritAchievement(AchievementId);
        }

        //已经领过了
        bool mark = State == HonorData.eAchvState.ACHIEVED_AND_DRAWN;
        reward.gameObject.SetActive(!mark);//去掉这个会导致，后续相关任务领取之前的奖励后但长度不足，而播动画时先将奖品框显示导致播动画很难看的问题。
        hasGot.SetActive(mark);

        //可以领取
        mark = State == HonorData.eAchvState.ACHIEVED_BUT_NOT_DRAW;
        // The claim button shows only in the claimable state; the pre-claim effect is created the
        // first time that state is seen.
        getBtn.SetActive(mark);
        if (mark && !effectMark)
        {
            effectMark = true;
            //播放前UI特效
            EffectManager.Instance.CreateEffect(effectName1, effect1, 0, effectName1, -1);
        }
    }
    /// <summary>
    /// Checks in this order: claimable goes to GetReward, drawn shows tip 350006, and anything else
    /// follows the jump link if one was set up.
    /// </summary>
    private void Goto(GameObject go)
    {
        if (State == HonorData.eAchvState.ACHIEVED_BUT_NOT_DRAW)
        {
            GetReward(null);
            return;
        }
        if (State == HonorData.eAchvState.ACHIEVED_AND_DRAWN)
        {
            MessageTipManager.ShowTips(350006);
            return;
        }
        if (gotoInfo != null)
        {
            gotoInfo.ItemBtnOnClick();
        }
    }
    /// <summary>
    /// Counts the loot rewards that need bag space before sending the claim; this method changes no
    /// local state.
    /// </summary>
    private void GetReward(GameObject go)
    {
        //先做一下有限判断，防止奖励超出上限。
        int index = 0;
        // Counts LOOT entries whose id is not -1 and whose id / 10000000 is neither 13 nor 14. For
        // example, 130000005 gives 13 and is skipped, while 200000001 gives 20 and is counted.
        for (int i = 0; i < achievementBase.BonusIDListLength; i++)
        {
            if ((int)achievementBase.GetBonusTypeList(i) == (int)Games.Item.ItemActionApi.EItemActionType.LOOT &&
                achievementBase.GetBonusIDList(i) != -1)
            {
                int unitId = achievementBase.GetBonusIDList(i) / 10000000;
                if (unitId != 14 &&
                    unitId != 13)
                {
                    index++;
                }
            }
        }
        // The bag check runs only when slot 0 or 1 is LOOT and neither of their ids divides to 13
        // or 14. In that case, fewer free slots than index blocks the claim with tip 1512.
        if ((int)achievementBase.GetBonusTypeList(0) == (int)Games.Item.ItemActionApi.EItemActionType.LOOT ||
            (int)achievementBase.GetBonusTypeList(1) == (int)Games.Item.ItemActionApi.EItemActionType.LOOT)
        {
            int unitId0 = achievementBase.GetBonusIDList(0) / 10000000;
            int unitId1 = achievementBase.GetBonusIDList(1) / 10000000;

            if (unitId0 != 14 &&
                unitId0 != 13 &&
                unitId1 != 14 &&
                unitId1 != 13 &&
                GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < index)
            {
                MessageTipManager.ShowTips(1512);
                return;
            }
        }
        // Only the ID is sent; the row keeps its look until UpdateState runs again.
        var req = new CG_RequestAchievementAward();
        req.Id = achievementBase.ID;
        NetworkSystem.Instance.SendMessage(req);
    }
    /// <summary>
    /// Uses effect2 under the got marker, passing 1000 where the pre-claim effect passes -1.
    /// </summary>
    public void ShowGetEffect()
    {
        //播放获取到后UI特效
        EffectManager.Instance.CreateEffect(effectName2, effect2, 0, effectName2, 1000);
    }
}
