/*
 * Shows the detail panel for one star region. SetUI is reached through Event_SetXingYuTuStarInfo;
 * it reads the star's server unit and reward status from XingYuRacingManager and its
 * FB_StarCraftMap row, then fills the title, score, ticket cost, rank list, reward item, special
 * attribute rows and the first-ranked player's 3D model. A JiJie countdown held in m_JiJieCDTime
 * is lowered by Update and swaps the two mass buttons when it runs out. The button handlers send
 * server requests using the starUnit and map row stored by the last successful SetUI, and
 * Event_UpdateXingYuData re-runs SetUI for that same star. InitVariables binds every widget field,
 * so it must run before any of this.
 */
using Framework;
using Games;
using Games.FakeObject;
using Games.GlobeDefine;
using SolleVia;
using hotfix;
using hotfix.FB;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class XingYuTuStarInfoPanel : ComponentBase
{
    private UILabel m_MaxScoreLab;
    private UILabel m_NeedScoreLab;
    private UILabel m_CombatValueLab;
    private UIItemCtrl m_AwardItem;
    private UnityEngine.GameObject m_GetAwardBtnObj;
    private UnityEngine.GameObject m_TipInfoBtnObj;
    private UnityEngine.GameObject m_CombatBtnObj;
    private UnityEngine.GameObject m_MassBtnObj, m_NotMassBtnObj;

    private UILabel m_NeedTicketLab;
    private UIGrid m_RankGrid;
    private UnityEngine.GameObject m_RankItemObj;
    private UITexture renderTex;
    private UIGrid m_AttrGrid;
    private UnityEngine.GameObject m_AttrItemObj;
    private UnityEngine.GameObject m_SweepBtnObj;

    private UnityEngine.GameObject m_JiJieLabelObj;
    private UILabel m_JiJieCDTimeLabel;

    private UICommonTitle m_ComTitle;
    private FB_StarCraftMap m_FB_StarCraftMap;
    private FB_StarCraftFight m_FB_StarCraftFight;

    /// <summary>
    /// Stored by SetUI and kept between calls. If a later starId is missing from a dictionary, the
    /// previous star's entry stays in place, and the button handlers use whichever unit was stored
    /// last.
    /// </summary>
    private SMDStarCraftStarUnit starUnit;
    private SMDStarCraftStarStatus StarCraftUserReward;

    /// <summary>
    /// Computed once in InitVariables from entry 18001 and passed to ChangeItem on each SetUI.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// One model object, reused for each first-ranked player shown and destroyed in OnDestroy.
    /// </summary>
    private FakeObject fakeObj = new FakeObject();
    private long m_JiJieCDTime;  //紀界CD時間
    /// <summary>
    /// Gates UpdateCDTime. SetUI sets it when the countdown is positive, and UpdateCDTime clears it
    /// once the countdown runs out, so later Update calls do nothing.
    /// </summary>
    private bool IsUpdateCDTime = false;
    /// <summary>
    /// 設置UI數據
    /// </summary>
    /// <param name="starId">星域Id</param>
    public void SetUI(int starId)
    {
        var starDatadic = GameManager.gameManager.XingYuRacingManager.GetStarDataDic();
        var starRewardDatadic = GameManager.gameManager.XingYuRacingManager.GetStarCraftUserRewardDic();

        // A missing key leaves the field as it was (null on first use), so the guard below stops
        // the method only when no data has ever been stored.
        if (starDatadic.ContainsKey(starId))
        {
            starUnit = starDatadic[starId];
        }
        if (starRewardDatadic.ContainsKey(starId))
        {
            StarCraftUserReward = starRewardDatadic[starId];
        }

        if (starUnit == null || StarCraftUserReward == null)
        {
            LogModule.ErrorLog("缺少服務器數據，starUnit==null");
            return;
        }
        var jiJieInfo = GameManager.gameManager.XingYuRacingManager.JiJieInfo;
        // Server time is scaled by 10,000 and subtracted from Time, and the difference is
        // integer-divided by 10,000,000; for example, a scaled gap of 45,000,000 gives 4. With no
        // JiJie info, or a Time already passed, the value is zero or negative and the countdown
        // does not start.
        m_JiJieCDTime = jiJieInfo != null ? (jiJieInfo.Time - ServerTimeHelper.CurServerTime * 10000) / 10000000 : 0;

        LogModule.DebugLog(m_JiJieCDTime);
        IsUpdateCDTime = m_JiJieCDTime > 0;

        // Only one of the two mass buttons is visible: the not-mass one while the countdown is
        // positive, the mass one otherwise.
        m_NotMassBtnObj.SetActive(m_JiJieCDTime > 0);
        m_MassBtnObj.SetActive(m_JiJieCDTime <= 0);

        UIManager.SetLabel(m_JiJieCDTimeLabel, m_JiJieCDTime.ToString());
        //UI設置
        m_FB_StarCraftMap = FB_StarCraftMapProvider.Instance.GetDataById(starId);
        m_ComTitle.SetTitle(m_FB_StarCraftMap.Name);

        int curScore = starUnit.CurScore;
        // Shows the star's current score against the config Score, e.g. "120/500".
        m_NeedScoreLab.text = string.Format("{0}/{1}", curScore, m_FB_StarCraftMap.Score);
        m_NeedTicketLab.text = m_FB_StarCraftMap.GateCostNum.ToString();
        m_CombatValueLab.text = starUnit.Power.ToString();

        //奖励物品ID
        int itemAward_Id = m_FB_StarCraftMap.GetOccupyRewardList(2);
        //奖励物品数量
        int itemAward_count = m_FB_StarCraftMap.GetRewardCountList(2);
        //排行數據
        List<SMDStarCraftStarShareData> rankList = starUnit.ShareData;

        //自己的GUID
        long selfGUID = Singleton<ObjManager>.Instance.MainPlayer.GUID;
        //清空Grid
        NGUITools.DestroyChildren(m_RankGrid.transform);
        // Builds one row per share entry in list order, so index i is the rank minus one. Along
        // the way it picks the reward tier from the player's own position: index 0 uses tier 0,
        // indexes 1 to 4 use tier 1, and later indexes use tier 2. A player not in the list keeps
        // the tier 2 values read above; a player at index 3 (rank 4) gets tier 1.
        for (int i = 0; i < rankList.Count; i++)
        {
            //排名爲1 or 2 - 5 or  6-10
            //對比GUID判定是否是自己
            if (selfGUID == rankList[i].Guid)
            {
                if (i == 0)
                {
                    itemAward_Id = m_FB_StarCraftMap.GetOccupyRewardList(0);
                    itemAward_count = m_FB_StarCraftMap.GetRewardCountList(0);
                }
                else if (i > 0 && i < 5)
                {
                    itemAward_Id = m_FB_StarCraftMap.GetOccupyRewardList(1);
                    itemAward_count = m_FB_StarCraftMap.GetRewardCountList(1);
                }
                else
                {
                    itemAward_Id = m_FB_StarCraftMap.GetOccupyRewardList(2);
                    itemAward_count = m_FB_StarCraftMap.GetRewardCountList(2);
                }
            }

            // Rows are copies of the m_RankItemObj template. The grid was emptied before the loop,
            // so repeated SetUI calls do not stack rows.
            UnityEngine.GameObject rankItemObj = NGUITools.AddChild(m_RankGrid.gameObject, m_RankItemObj);
            rankItemObj.CheckAndAddComp<XingYuTuStarInfoRankItem>()
                .SetUI(i, rankList[i].RoleName, rankList[i].ShareScore);
        }
        //判断是否本次内可领取奖励（亮图：可领取；灭图：已领取）
        if (StarCraftUserReward.StarIDRewardStatus == 1)
        {
            // Status 1 lights the button and any other value darkens it. The button stays
            // clickable either way.
            m_GetAwardBtnObj.GetComponent<UISprite>().color = Color.white;
        }
        else
        {
            m_GetAwardBtnObj.GetComponent<UISprite>().color = Color.black;
        }

        // Reposition runs once, after all rows are added, so the grid lays them out in one pass.
        m_RankGrid.Reposition();

        //设置第一名昵称
        string rankName = StrDictionary.GetClientDictionaryString(60000037);
        // With an empty list the label keeps the dictionary default and no model is loaded, so
        // this call does not switch the render texture on.
        if (rankList.Count > 0)
        {
            rankName = rankList[0].RoleName;
            //3D模型
            ShowPlayerModel(rankList[0]);
        }
        m_MaxScoreLab.text = rankName;



        //物品UI设置
        Games.Item.CItem item = new Games.Item.CItem();
        // The item uses whatever tier the rank loop settled on.
        item.ItemId = itemAward_Id;
        item.ItemCount = itemAward_count;
        m_AwardItem.ChangeItem(item, m_BitNum);
        m_AwardItem.SetBtnOnClickNoneBtn();

        int fight_Id = starUnit.StarCraftFightIndex;
        m_FB_StarCraftFight = FB_StarCraftFightProvider.Instance.GetDataById(fight_Id);
        // When the fight row is missing, the whole attribute section is skipped, so rows from an
        // earlier star stay in the grid.
        if (m_FB_StarCraftFight != null)
        {
            //特殊属性提升列表
            List<int> SpecialAttrList = FBTools.GetListInt(m_FB_StarCraftFight.GetSpecialAttrList, m_FB_StarCraftFight.SpecialAttrListLength);
            //特殊属性提升数值
            List<int> SpecialAttrNumList = FBTools.GetListInt(m_FB_StarCraftFight.GetSpecialAttrNumList, m_FB_StarCraftFight.SpecialAttrNumListLength);

            NGUITools.DestroyChildren(m_AttrGrid.transform);
            // The two lists are read in parallel by index. An entry of -1 marks an unused slot and
            // produces no row.
            for (int i = 0; i < SpecialAttrList.Count; i++)
            {
                if (SpecialAttrList[i] != -1)
                {
                    UnityEngine.GameObject attrItemObj = NGUITools.AddChild(m_AttrGrid.gameObject, m_AttrItemObj);
                    attrItemObj.SetActive(true);
                    UILabel label_AttrName = attrItemObj.transform.Find("attrName").GetComponent<UILabel>();
                    UILabel label_AttrValue = attrItemObj.transform.Find("attrValue").GetComponent<UILabel>();
                    label_AttrName.text = UITool.GetFormatAttrName(SpecialAttrList[i]);
                    label_AttrValue.text = GetAttrValue((EPropertyType)SpecialAttrList[i], SpecialAttrNumList[i]);
                }
            }
            m_AttrGrid.Reposition();
        }

        // Runs after the mass button visibility is chosen. It changes only colour and enabled
        // state, never visibility.
        SetStarCraft();
    }
    /// <summary>
    /// 倒數計時
    /// </summary>
    private void UpdateCDTime()
    {
        // Each call while the flag is set shows the current value and then lowers it by one.
        // Starting from 3, the label reads 3, 2, 1 on successive calls, and the call after showing
        // 1 swaps the mass buttons back and clears the flag.
        if (IsUpdateCDTime)
        {
            if (m_JiJieCDTime > 0)
            {
                UIManager.SetLabel(m_JiJieCDTimeLabel, m_JiJieCDTime.ToString());
                m_JiJieCDTime--;
            }
            else
            {
                m_NotMassBtnObj.SetActive(false);
                m_MassBtnObj.SetActive(true);
                IsUpdateCDTime = false;
            }
        }
    }
    /// <summary>
    /// 获取属性差距
    /// </summary>
    private string GetAttrValue(EPropertyType type, int newValue)
    {
        string spaceValue = "";
        float propertyValue = 0;
        float playerValue = 0;
        var playerData = GameManager.gameManager.PlayerDataPool;
        RoleAttrData attrData = playerData.AttrData;

        // Maps each property type to the player's matching attribute field. A type not listed
        // leaves playerValue at 0.
        switch (type)
        {
            case EPropertyType.GleamElementThunderAttack:
                playerValue = attrData.GoldAttackElectric;
                break;
            case EPropertyType.GleamElementThunderDefence:
                playerValue = attrData.GoldDefenceElectric;
                break;
            case EPropertyType.GleamElementIceAttack:
                playerValue = attrData.GoldAttackForst;
                break;
            case EPropertyType.GleamElementIceDefence:
                playerValue = attrData.GoldDefenceForst;
                break;
            case EPropertyType.GleamElementWaterAttack:
                playerValue = attrData.GoldAttackSnow;
                break;
            case EPropertyType.GleamElementWaterDefence:
                playerValue = attrData.GoldDefenceSnow;
                break;
            case EPropertyType.GleamElementPoisonAttack:
                playerValue = attrData.GoldAttackIce;
                break;
            case EPropertyType.GleamElementPoisonDefence:
                playerValue = attrData.GoldDefenceIce;
                break;
            case EPropertyType.GleamElementFireAttack:
                playerValue = attrData.GoldAttackFire;
                break;
            case EPropertyType.GleamElementFireDefence:
                playerValue = attrData.GoldDefenceFire;
                break;
            case EPropertyType.GleamElementEarthAttack:
                playerValue = attrData.GoldAttackThunder;
                break;

            case EPropertyType.GleamElementEarthDefence:
                playerValue = attrData.GoldDefenceThunder;
                break;
        }

        propertyValue = playerValue - newValue; // 当前-开局

        // A non-negative gap formats only newValue. Otherwise the negative gap is passed as well;
        // a player value of 80 against 100 gives -20 and the second string.
        if (propertyValue >= 0)
        {
            spaceValue = StrDictionary.GetClientDictionaryString(1662950, newValue);
        }
        else
        {
            spaceValue = StrDictionary.GetClientDictionaryString(1662951, newValue, propertyValue);
        }
        return spaceValue;
    }

    private void SetStarCraft()
    {
        // A true result from CheckFuncOpenTime(false) darkens and disables the combat, mass and
        // sweep buttons, and false restores them. The not-mass button and the award button are
        // left untouched.
        bool IsNOTOpenFun = GameManager.gameManager.XingYuRacingManager.CheckFuncOpenTime(false);
        if (IsNOTOpenFun)
        {
            m_CombatBtnObj.GetComponent<UISprite>().color = Color.black;
            m_CombatBtnObj.GetComponent<UIButton>().enabled = false;

            m_MassBtnObj.GetComponent<UISprite>().color = Color.black;
            m_MassBtnObj.GetComponent<UIButton>().enabled = false;

            m_SweepBtnObj.GetComponent<UISprite>().color = Color.black;
            m_SweepBtnObj.GetComponent<UIButton>().enabled = false;
        }
        else
        {
            m_CombatBtnObj.GetComponent<UISprite>().color = Color.white;
            m_CombatBtnObj.GetComponent<UIButton>().enabled = true;

            m_MassBtnObj.GetComponent<UISprite>().color = Color.white;
            m_MassBtnObj.GetComponent<UIButton>().enabled = true;

            m_SweepBtnObj.GetComponent<UISprite>().color = Color.white;
            m_SweepBtnObj.GetComponent<UIButton>().enabled = true;
        }
    }
    private void InitInfo()
    {
        // Re-runs SetUI for the star last shown. Before the first successful SetUI the map row is
        // null, so the event is ignored.
        if (m_FB_StarCraftMap != null)
            SetUI(m_FB_StarCraftMap.ID);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Awake()
    {
        // Widgets are bound before the events are subscribed, because SetUI, which both events
        // reach, uses them.
        InitVariables();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);//1秒计时器 用于CD讀秒
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SetXingYuTuStarInfo, SetUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateXingYuData, InitInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SetXingYuTuStarInfo, SetUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateXingYuData, InitInfo);
    }
    public override void Update()
    {
        base.Update();
        UpdateCDTime();
    }
    public override void OnDestroy()
    {
        // Unsubscribes both events so the event manager no longer calls into this panel, then
        // releases the model.
        OnDisable();
        fakeObj.Destroy();
    }
    /// <summary>
    /// 初始化变量
    /// </summary>
    private void InitVariables()
    {
        // The AttributeList indexes are fixed: labels 0 to 4 and game objects 0 to 12 must keep
        // this order, or fields bind to the wrong widgets.
        AttributeList attrList = GetAttrList();
        m_MaxScoreLab = attrList.m_lstLabel[0];
        m_NeedScoreLab = attrList.m_lstLabel[1];
        m_CombatValueLab = attrList.m_lstLabel[2];

        m_NeedTicketLab = attrList.m_lstLabel[3];
        m_JiJieCDTimeLabel = attrList.m_lstLabel[4];

        m_ComTitle = attrList.m_lstGameObj[0].CheckAndAddComp<UICommonTitle>();
        // 633 is also the UI id that XingYuTuStarItem opens for this panel.
        m_ComTitle.Init(633, true, false, MONEYTYPE.MT_BindDiamond, MONEYTYPE.MT_SWStar, MONEYTYPE.MT_Gold, MONEYTYPE.MT_Invalid);
        m_AwardItem = attrList.m_lstGameObj[1].CheckAndAddComp<UIItemCtrl>();

        m_GetAwardBtnObj = attrList.m_lstGameObj[2];
        m_TipInfoBtnObj = attrList.m_lstGameObj[3];
        m_CombatBtnObj = attrList.m_lstGameObj[4];

        m_MassBtnObj = attrList.m_lstGameObj[5];
        m_NotMassBtnObj = attrList.m_lstGameObj[6];

        m_RankGrid = attrList.m_lstGameObj[7].GetComponent<UIGrid>();
        m_RankItemObj = attrList.m_lstGameObj[8];

        m_AttrGrid = attrList.m_lstGameObj[9].GetComponent<UIGrid>();
        m_AttrItemObj = attrList.m_lstGameObj[10];

        m_SweepBtnObj = attrList.m_lstGameObj[11];
        m_JiJieLabelObj = attrList.m_lstGameObj[12];

        //事件绑定
        m_GetAwardBtnObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(GetAwardBtnOnClick));
        m_TipInfoBtnObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(TipInfoBtnOnClick));
        m_CombatBtnObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(CombatBtnOnClick));

        m_MassBtnObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(MassBtnOnClick));
        m_SweepBtnObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(SweepBtnOnClick));

        // The texture displays the fake-object camera's render target and starts hidden.
        // LoadModelFinish shows it once a model has loaded.
        renderTex = attrList.m_lstTexture[0].GetComponent<UITexture>();
        renderTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        renderTex.gameObject.SetActive(false);

        m_BitNum = Utils.GetBitNumOfItemShowTypeList(18001);
    }

    /// <summary>
    /// 扫荡按钮
    /// </summary>
    private void SweepBtnOnClick()
    {

        int haveTicketCount = GameManager.gameManager.XingYuRacingManager.MenPiaoNum;
        int useTicketCount = m_FB_StarCraftMap.GateCostNum;

        // Sweeping needs at least GateCostNum tickets. With 3 owned and a cost of 2, the confirm
        // box opens and its OK sends the request through OnOkClick; with 1 owned, tip 1662961
        // shows instead.
        if (haveTicketCount >= useTicketCount)
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1662960, useTicketCount),
                StrDictionary.GetClientDictionaryString(1662959), OnOkClick, null);
            return;
        }
        MessageTipManager.ShowTips(1662961);
    }

    /// <summary>
    /// Ok按钮点击
    /// </summary>
    private void OnOkClick()
    {
        if (m_FB_StarCraftMap != null)
        {
            CG_MopUpCopyScene_Ask sweep_Sendmsg = new CG_MopUpCopyScene_Ask();
            // The star's map ID is sent as the copy scene id.
            sweep_Sendmsg.CopySceneId = m_FB_StarCraftMap.ID;
            sweep_Sendmsg.Type = 4;
            NetworkSystem.Instance.SendMessage(sweep_Sendmsg);
        }
    }

    private void ShowPlayerModel(SMDStarCraftStarShareData data)
    {
        //3D模型
        OfflinePlayerData offlinePlayerData = GameManager.gameManager.OfflinePlayerData;
        // The appearance is written into the shared OfflinePlayerData before initFakeObject is
        // called with the OfflinePlayer type.
        offlinePlayerData.avatarColorInfos = data.AvatarColorInfo;
        offlinePlayerData.WeaponModelID = data.WeaponModelID;
        offlinePlayerData.HairModelID = data.HairModelID;
        offlinePlayerData.ClothModelID = data.ClothModelID;

        // Combines occupation and sex into one id; occupation 3 and sex 1 give 321.
        int modelId = data.Occupation * 100 + 20 + data.Sex;

        fakeObj.initFakeObject(modelId,
                               GameManager.gameManager.ActiveScene.FakeObjTrans,
                               GameDefine_Globe.EFakeObjType.OfflinePlayer,
                               -1,
                               data.Wing,
                               data.Occupation,
                               0,
                               0,
                               -1,
                               -1,
                               EFakeObjActivityAvatarType.Type_OtherPlayer, LoadModelFinish, null, -1, data.Sex);
    }

    private void LoadModelFinish(string modelName, UnityEngine.GameObject resObj, object param1, object param2, object param3 = null)
    {
        // Keeps the render texture hidden until a model has finished loading.
        if (renderTex != null) renderTex.gameObject.SetActive(true);
    }

    private void MassBtnOnClick()
    {
        if (starUnit != null)
        {

            // The request is sent only when RewardStatus is 0; any other value shows tip 1662968.
            if (starUnit.RewardStatus == 0)
            {
                CG_XingYuJiJie_Ask ask = new CG_XingYuJiJie_Ask();
                ask.StarID = starUnit.StarID;
                NetworkSystem.Instance.SendMessage(ask);
            }
            else
            {
                MessageTipManager.ShowTips(1662968);
            }
        }
        else
        {
            LogModule.ErrorLog("starUnit==null");
        }
    }


    private void CombatBtnOnClick()
    {
        if (starUnit != null)
        {
            CG_XingYuEnterCopy_Ask ask = new CG_XingYuEnterCopy_Ask();
            ask.StarID = starUnit.StarID;
            NetworkSystem.Instance.SendMessage(ask);
        }
        else
        {
            LogModule.ErrorLog("starUnit == null");
        }
    }

    private void TipInfoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        string _HeadText = StrDictionary.GetClientDictionaryString(1662922);
        string _ConfirmText = StrDictionary.GetClientDictionaryString(1662923);
        HelpTipsUI.OpenWaitBox(_ConfirmText.Replace("\\n", "\n"), _HeadText);
    }

    private void GetAwardBtnOnClick()
    {
        if (starUnit != null)
        {
            // Sent whatever StarIDRewardStatus is; the darkened colour set in SetUI does not block
            // the click.
            CG_XingYuReward_Ask ask = new CG_XingYuReward_Ask();
            ask.RewardType = 3;//3:星域每日奖励领取
            ask.Id = starUnit.StarID;
            NetworkSystem.Instance.SendMessage(ask);
        }
        else
        {
            LogModule.ErrorLog("starUnit==null");
        }
    }
}
