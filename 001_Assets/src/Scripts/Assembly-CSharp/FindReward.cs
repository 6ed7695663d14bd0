/*
 * Shows one entry in a list for reclaiming missed activity rewards. FindReward gives it an
 * activity name, a grid of reward items for the chosen stage, a cost label coloured by whether the
 * player can pay, and a count label that also switches the find button against a done marker.
 * Awake must run before Init, which stores the table row and the counts and then calls SetStage.
 * SetStage rebuilds the grid, then the cost, then the counts, and it can be called again to switch
 * stage. A click either sends a reward request at once or opens a follow-up panel and fires an
 * event with the same state. FindRewardItem renders a single reward slot and shortens large counts
 * when the item's table row allows it.
 */
using System;
using Games.LogicObj;
using Games.Item;
using Games.Mission;
using UnityEngine;
using Shark;

public class FindReward : ComponentBase
{


    /// <summary>
    /// Remaining-count text, formatted from dictionary string 36013 or 36014 depending on whether
    /// VIP counts are shown.
    /// </summary>
    UILabel m_FindTime;
    GameObject m_Money;
    GameObject m_ItemTag;
    /// <summary>
    /// Grid that holds every reward slot; AddItem repositions it after filling.
    /// </summary>
    UIGrid m_Gird;
    public UISprite m_MoneyTypeSrpite;
    UILabel m_MoneyLabel;

    GameObject m_Btn;
    GameObject m_OK;
    UILabel m_ActiveName;
    GameObject itemRoot01;

    /// <summary>
    /// Stage selector: 1 picks the High* columns, costs and sprite, and any other value picks the
    /// Low* ones.
    /// </summary>
    int nStage;
    /// <summary>
    /// Row set by Init; SetStage, SetMoney, SetTimes and OnClickFind all read it, so Init must
    /// succeed before any of them is called.
    /// </summary>
    Shark.FB_FindRewardClass vCurTab;
    /// <summary>
    /// Normal remaining count, clamped to zero or more by Init; SetMoney, SetTimes and OnClickFind
    /// use it together with VipTime.
    /// </summary>
    int RealTimes = 0;
    int VipTime = 0;

    /// <summary>
    /// Item ids passed to FindRewardItem for computed rewards; AddActivityItem picks Exp or Money
    /// by a flag in the base row.
    /// </summary>
    const int Exp = 150000003;
    const int YuanShenExp = 150000034;
    const int Money = 150000010;

    public override void Awake()
    {
        // The list indexes below depend on the order of entries in the prefab's attribute list, so
        // reordering the prefab shifts every field.
        AttributeList m_AttriList = GetAttrList();

        m_FindTime = m_AttriList.m_lstLabel[0];
        m_MoneyLabel = m_AttriList.m_lstLabel[1];
        m_ActiveName = m_AttriList.m_lstLabel[2];


        m_ItemTag = m_AttriList.m_lstGameObj[0];
        m_Gird = m_AttriList.m_lstGameObj[2].GetComponent<UIGrid>();
        m_Btn = m_AttriList.m_lstGameObj[3];
        m_OK = m_AttriList.m_lstGameObj[4];
        m_Money = m_AttriList.m_lstGameObj[5];

        m_MoneyTypeSrpite = m_AttriList.m_lstSprite[0];

        // The first button is wired to OnClickFind, which decides between sending a request and
        // opening the follow-up panel.
        m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickFind)));

        // The empty node is created once and passed to every grid call that hides or fetches
        // slots.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    /// <summary>
    /// Both lookups are checked before any field is written, so a missing base or activity row
    /// returns and leaves the previous state and labels unchanged.
    /// </summary>
    public void Init(Shark.FB_FindRewardClass vTab , int nRealTimes, int Stage, int nVipTime)
    {

        Shark.FB_FindRewardBase vBase = FB_FindRewardBaseProvider.Instance.GetDataById(vTab.BaseID);
        if (vBase == null)
        {
            return;
        }
        // Negative counts are stored as zero, so the button logic in SetTimes and OnClickFind
        // never sees a negative normal count.
        if (nRealTimes < 0)
        {
            nRealTimes = 0;
        }

        // The activity row is only checked for existence here; the label shows the base row's Name
        // instead.
        Shark.FB_ActivityBase active = FB_ActivityBaseProvider.Instance.GetDataById(vBase.GetActicityBaseIDList(0));
        if (active == null)
        {
            return;
        }
        m_ActiveName.text = vBase.Name;
 
        RealTimes = nRealTimes;
        VipTime = nVipTime;
        vCurTab = vTab;
        // Fields are assigned before SetStage because SetMoney reads RealTimes and VipTime, and
        // the item builders read vCurTab.
        SetStage(Stage, nRealTimes);
        
    }


    /// <summary>
    /// AddItem and SetMoney read only the fields. SetMoney runs before SetTimes updates RealTimes,
    /// so on a direct call the cost is chosen with the count stored earlier.
    /// </summary>
    public void SetStage(int Stage, int nRealTimes)
    {
        nStage = Stage;
        AddItem();
        SetMoney();
        SetTimes(nRealTimes);
    }


    private void SetTimes(int nRealTimes)
    {
        RealTimes = nRealTimes;
        Shark.FB_FindRewardBase vBase = FB_FindRewardBaseProvider.Instance.GetDataById(vCurTab.BaseID);
        if (vBase == null)
        {
            return;
        }

        // The two-count layout is used only in stage 1 when the player has a VIP level, the base
        // row is flagged IsVIP and VIP counts remain. Otherwise only RealTimes is shown.
        if (nStage == 1 && GameManager.gameManager.PlayerDataPool.VipLvl > 0
            && vBase.IsVIP && VipTime > 0)
        {
            m_FindTime.text = StrDictionary.GetClientDictionaryString(36013, RealTimes, VipTime);
            // With both counts at zero the button and cost are hidden and the done marker shown;
            // for example RealTimes 0 and VipTime 2 still keeps the button.
            if ((RealTimes + VipTime) == 0)
            {
                m_Btn.SetActive(false);
                m_OK.SetActive(true);
                m_Money.SetActive(false);
            }
            else
            {
                m_Btn.SetActive(true);
                m_OK.SetActive(false);
                m_Money.SetActive(true);
            }
        }
        else
        {
            // The single-count branch also covers stage 1 when VipTime is zero or the player has
            // no VIP level.
            m_FindTime.text = StrDictionary.GetClientDictionaryString(36014, RealTimes);

            if (RealTimes == 0)
            {
                m_Btn.SetActive(false);
                m_OK.SetActive(true);
                m_Money.SetActive(false);
            }
            else
            {
                m_Btn.SetActive(true);
                m_OK.SetActive(false);
                m_Money.SetActive(true);
            }
        } 
    }


    private void SetMoney()
    {
        Shark.FB_FindRewardBase vBase = FB_FindRewardBaseProvider.Instance.GetDataById(vCurTab.BaseID);
        if (vBase == null)
        {
            return;
        }

        // Stage 1 sums two money types and compares them with HighCost. Other stages check a
        // single type against LowCost. The label text is the cost, prefixed with one colour tag
        // when the player is short and another when they can pay.
        if (nStage == 1)
        {
            m_MoneyTypeSrpite.spriteName = "gold_015";
            long nMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(21);
            nMoney += GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(1);
            // With no normal count left but VIP counts remaining, the cost adds the first CountMax
            // entry of the mop-up row, found through the activity's copy scene and its BuyCostID.
            // For example HighCost 50 and CountMax 20 show 70, coloured short if the summed money
            // is below 70.
            if (RealTimes == 0 && VipTime != 0)
            {
               Shark.FB_ActivityBase activityBase = FB_ActivityBaseProvider.Instance.GetDataById(vBase.GetActicityBaseIDList(0));
                // If any row in this chain is missing, the label keeps its previous text; the
                // sprite has already been switched.
                if (activityBase != null)
                {
                    var tabScene = FB_CopySceneLimitProvider.Instance.GetDataById(activityBase.CopySceneID);
                    if (tabScene != null)
                    {
                        var tabMopUp = FB_MopUpBaseProvider.Instance.GetDataById(tabScene.BuyCostID);
                        if (tabMopUp != null)
                        {
                            if (nMoney < vBase.HighCost + tabMopUp.GetCountMaxList(0))
                            {
                                m_MoneyLabel.text = "[FF5D6BFF]" + (vBase.HighCost + tabMopUp.GetCountMaxList(0)).ToString();
                            }
                            else
                            {
                                m_MoneyLabel.text = "[5FFFB9FF]" + (vBase.HighCost + tabMopUp.GetCountMaxList(0)).ToString();
                            }
                        } 

                    }
                }
            }
            else
            {
                if (nMoney < vBase.HighCost)
                {
                    m_MoneyLabel.text = "[FF5D6BFF]" + vBase.HighCost.ToString();
                }
                else
                {
                    m_MoneyLabel.text = "[5FFFB9FF]" + vBase.HighCost.ToString();
                }
            }
            
        }
        else
        {
            m_MoneyTypeSrpite.spriteName = "gold_001";
            long nMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(2);
            if (nMoney < vBase.LowCost)
            {
                m_MoneyLabel.text = "[FF5D6BFF]" + vBase.LowCost.ToString();
            }
            else
            {
                m_MoneyLabel.text = "[5FFFB9FF]" + vBase.LowCost.ToString();
            }
        }
    }

    /// <summary>
    /// 加经验副本
    /// </summary>
    private void AddExpCopySceneItem(Shark.FB_FindRewardBase vBase)
    {
        // Stays zero when the player's level has no bonus row, and the Exp slot is still added
        // with that zero.
        long nNum = 0;

        Shark.FB_ActivityBonus expTable = FB_ActivityBonusProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AttrData.Level);
        if (expTable != null)
        {
            if (nStage == 1)
            {
                // Experience is stage ratio × base Ratio × bonus param 6 × player ExpRate,
                // truncated to long; for example 1.0 × 0.5 × 20000 × 1.2 = 12000.
                nNum = (long)(vBase.HighRatio * vBase.Ratio * expTable.GetParamList(6) * GameManager.Instance.PlayerDataPool.ExpRate);
            }
            else
            {
                nNum = (long)(vBase.LowRatio * vBase.Ratio * expTable.GetParamList(6) * GameManager.Instance.PlayerDataPool.ExpRate);
            }
            
        }

        GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
        FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
        t.Init_FindRewardItem(Exp, nNum);
        if (GameManager.gameManager.PlayerDataPool.YuanShenData.CheckShowHuaShenExp())
        {
            int nExpShowId = GameManager.gameManager.PlayerDataPool.YuanShenData.GetYuanShenShowExpId();
            Shark.FB_YuanShenShowExp tab = FB_YuanShenShowExpProvider.Instance.GetDataById(nExpShowId);
            // The second slot appears only when the show check passes, the show-exp row exists and
            // AddYuanShenExpIndex is a valid index into its param list.
            if (tab != null && vBase.AddYuanShenExpIndex >= 0 && vBase.AddYuanShenExpIndex < tab.ParamListLength)
            {
                long yNum = 0;
                if (nStage == 1)
                {
                    yNum = (long)(vBase.HighRatio * tab.GetParamList(vBase.AddYuanShenExpIndex) * vBase.Ratio);
                }
                else
                {
                    yNum = (long)(vBase.LowRatio * tab.GetParamList(vBase.AddYuanShenExpIndex) * vBase.Ratio);
                }

                GameObject b = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
                FindRewardItem f = CheckAndAddComp<FindRewardItem>(b);
                f.Init_FindRewardItem(YuanShenExp, yNum);
            }
        }
        
    }

    /// <summary>
    /// 日常活动
    /// </summary>
    private void AddRiChangItem(Shark.FB_FindRewardBase vBase)
    {
        // The stored mission value is reduced modulo 10000 to get the round-level row id; for
        // example 30045 gives 45.
        int nMissionRoundLevelId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.MDID_MissionRoundLevel) % 10000;

        Shark.FB_MissionRoundLevel gameTable = FB_MissionRoundLevelProvider.Instance.GetDataById(nMissionRoundLevelId);
        if (gameTable == null)
        {
            return;
        }
        // Bonus row 10 is fixed; without it, or without the level row, no slot is added for this
        // type.
        Shark.FB_MissionRoundBonus missionBonusTable = FB_MissionRoundBonusProvider.Instance.GetDataById(10);
        if (missionBonusTable == null)
        {
            return;
        }

        long lBindMoneyRate = missionBonusTable.GetBindMoneyRateList(0) ;
        long lExpRate = missionBonusTable.GetExpRateList(0) ;

        //经验数量 ＝ 基数 * 倍率
        long lExpTotal = (long)Math.Ceiling(gameTable.Exp * (lExpRate / 1000000f));

        float fRate;
        if (nStage == 1)
        {
            fRate = vBase.HighRatio;
        }
        else
        {
            fRate = vBase.LowRatio;
        }
        GameObject expItem = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
        FindRewardItem expComp = CheckAndAddComp<FindRewardItem>(expItem);
        expComp.Init_FindRewardItem(Exp, (long)(fRate * lExpTotal));

        if (GameManager.gameManager.PlayerDataPool.YuanShenData.CheckShowHuaShenExp())
        {
            // The second slot uses a different round-level row, chosen from YuanShen data, and the
            // bonus row's YuanShenExpRate on the same million scale.
            int nMissionRoundYuanShenLevelId = GameManager.gameManager.PlayerDataPool.YuanShenData.GetMissionRoundLevelIdByYuanShenLevel();
            Shark.FB_MissionRoundLevel tab = FB_MissionRoundLevelProvider.Instance.GetDataById(nMissionRoundYuanShenLevelId);
            if (tab != null)
            {
                long ynum = (long)(fRate * tab.YuanShenExp * (missionBonusTable.YuanShenExpRate / 1000000f));

                GameObject yItem = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
                FindRewardItem yComp = CheckAndAddComp<FindRewardItem>(yItem);
                yComp.Init_FindRewardItem(YuanShenExp, ynum);
            }  
        }
    }

    /// <summary>
    /// 通用活动
    /// </summary>
    private void AddActivityItem(Shark.FB_FindRewardBase vBase)
    {
        // The same modulo-10000 id used for round levels selects the FB_ActivityBonus row here. If
        // that row is missing, only the YuanShen slot can appear.
        int nLevelId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.MDID_MissionRoundLevel);
        int nTypeId = nLevelId % 10000;
        Shark.FB_ActivityBonus tab = FB_ActivityBonusProvider.Instance.GetDataById(nTypeId);

        // When its conditions hold, the YuanShen slot is added before the Exp or Money slot, so it
        // comes first in the grid for this activity. This branch checks only for -1, not the index
        // range checked in AddExpCopySceneItem.
        if (vBase.AddYuanShenExpIndex != -1 && GameManager.gameManager.PlayerDataPool.YuanShenData.CheckShowHuaShenExp())
        {
            int nExpShowId = GameManager.gameManager.PlayerDataPool.YuanShenData.GetYuanShenShowExpId();

            Shark.FB_YuanShenShowExp expTable = FB_YuanShenShowExpProvider.Instance.GetDataById(nExpShowId);
            if (expTable != null)
            {
                long nNum = 0;
                if (nStage == 1)
                {
                    nNum = (long)(vBase.HighRatio * expTable.GetParamList(vBase.AddYuanShenExpIndex) * vBase.Ratio);
                }
                else
                {
                    nNum = (long)(vBase.LowRatio * expTable.GetParamList(vBase.AddYuanShenExpIndex) * vBase.Ratio);
                }

                GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
                FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
                t.Init_FindRewardItem(YuanShenExp, nNum);
            }
        }

        // Param 1 picks the reward kind: 1 adds an Exp slot, and any other value adds a Money
        // slot. Both use param 0 as an index into the bonus row's params, range-checked first.
        if (vBase.GetParamList(1) == 1)//经验1金币0
        {
            if (tab != null && vBase.GetParamList(0) >= 0 && vBase.GetParamList(0) < tab.ParamListLength)
            {
                long nNum = 0;
                if (nStage == 1)
                {
                    nNum = (long)(vBase.HighRatio * tab.GetParamList(vBase.GetParamList(0)) * vBase.Ratio);
                }
                else
                {
                    nNum = (long)(vBase.LowRatio * tab.GetParamList(vBase.GetParamList(0)) * vBase.Ratio);
                }

                GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
                FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
                t.Init_FindRewardItem(Exp, nNum);
            }
        }
        else
        {
            if (tab != null && vBase.GetParamList(0) >= 0 && vBase.GetParamList(0) < tab.ParamListLength)
            {
                long nNum = 0;
                if (nStage == 1)
                {
                    nNum =(long)( vBase.HighRatio * tab.GetParamList(vBase.GetParamList(0)) * vBase.Ratio);
                }
                else
                {
                    nNum =(long)( vBase.LowRatio * tab.GetParamList(vBase.GetParamList(0)) * vBase.Ratio);
                }

                GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
                FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
                t.Init_FindRewardItem(Money, nNum);
            }
        }
    }

    /// <summary>
    /// 获取句灵挑战副本下一个副本id，根据类型
    /// </summary>
    public int GetNextJuLingCSbaseId(Shark.EJuLingCsType vType)
    {
        // Stays -1 for types other than the two handled below; AddJuLingFuBenItem then looks up id
        // -1.
        int nNextCSid = -1;
        if (vType == Shark.EJuLingCsType.JUGNLINNGCS_JINGSHI)
        {

            int vcCSdata = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.MDID_JinJingShi);
            // The next id is the stored progress plus one. A stored 0 maps to the type's first id,
            // for example 101001.
            nNextCSid = vcCSdata + 1;
            if (nNextCSid == 1)
            {
                nNextCSid = 101001;
            }
            Shark.FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById(2400);
            if (config == null)
            {
                return -1;
            }
            // The value is capped at the config row's Param, and a missing config row returns -1.
            if (nNextCSid >= config.Param)
            {
                nNextCSid = config.Param;
            }
            // The low three digits count steps within a group, and past 9 the id rolls to step 1
            // of the next group. For example 101010 becomes (101 + 1) × 1000 + 1 = 102001. The
            // rollover runs after the cap, so it applies to a capped value too.
            if ((nNextCSid % 1000) > 9)
            {
                nNextCSid = (nNextCSid / 1000 + 1) * 1000 + 1;
            }
        }
        else if (vType == Shark.EJuLingCsType.JUGNLINNGCS_JUESHI)
        {
            int vcCSdata = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.MDID_JueShi);
            nNextCSid = vcCSdata + 1;
            if (nNextCSid == 1)
            {
                nNextCSid = 201001;
            }
            Shark.FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById(2401);
            if (config == null)
            {
                return -1;
            }

            if (nNextCSid >= config.Param)
            {
                nNextCSid = config.Param;
            }

            if ((nNextCSid % 1000) > 9)
            {
                nNextCSid = (nNextCSid / 1000 + 1) * 1000 + 1;
            }
        }
        return nNextCSid;
    }


    private void AddJuLingFuBenItem(Shark.FB_FindRewardBase vFindBase)
    {
        // Param 2 of the find row is read as the JuLing type and also chooses, below, which of two
        // item ids the points are shown under.
        Shark.FB_JuLingCSbase CSbase = FB_JuLingCSbaseProvider.Instance.GetDataById(GetNextJuLingCSbaseId((Shark.EJuLingCsType)vFindBase.GetParamList(2)));
        if (CSbase == null)
        {
            return;
        }
        long nNum = 0;
        if (nStage == 1)
        {
            // Amount is stage ratio × the copy-scene row's Totaljifen × base Ratio, truncated to
            // long.
            nNum = (long)(vFindBase.HighRatio * CSbase.Totaljifen * vFindBase.Ratio);
        }
        else
        {
            nNum = (long)(vFindBase.LowRatio * CSbase.Totaljifen * vFindBase.Ratio);
        }

        if (vFindBase.GetParamList(2) == (int)Shark.EJuLingCsType.JUGNLINNGCS_JUESHI)
        {
            GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
            FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
            t.Init_FindRewardItem(150000022, nNum);
        }
        else
        {
            GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
            FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
            t.Init_FindRewardItem(150000023, nNum);
        }
    }

    private void AddCombatPetCSItem(Shark.FB_FindRewardBase vFindBase)
    {
        // The scene id is the total number of passed entries across all combat pet units; for
        // example units with 2, 3 and 1 passes give row 6.
        Shark.SMDCombatPetSceneData unitData = GameManager.gameManager.PlayerDataPool.m_combatPetData.m_CombatPetUnits;
        int nSceneId = 0;
        for (int i = 0; i < unitData.CombatPetUnits.Count; ++i)
        {
            nSceneId += unitData.CombatPetUnits[i].PassListId.Count;
        }

        Shark.FB_CombatPetScene CSBase = FB_CombatPetSceneProvider.Instance.GetDataById(nSceneId);
        if (CSBase == null)
        {
            return;
        }

        Shark.FB_CombatPetBase tab = FB_CombatPetBaseProvider.Instance.GetDataById(CSBase.CombatPetBaseId);
        if (tab == null)
        {
            return;
        }
        if (nStage == 1)
        {
            for (int nIndex = 0; nIndex < tab.HighItemIDListLength; ++nIndex)
            {
                // Ids below 1 mark empty entries in the reward list and are skipped; counts come
                // from the matching index of the count list.
                if (tab.GetHighItemIDList(nIndex) < 1)
                    continue;
                GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
                FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
                t.Init_FindRewardItem(tab.GetHighItemIDList(nIndex), tab.GetHighItemCountList(nIndex));
            }
        }
        else
        {
            for (int nIndex = 0; nIndex < tab.LowItemIDListLength; ++nIndex)
            {
                if (tab.GetLowItemIDList(nIndex) < 1)
                    continue;
                GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
                FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
                t.Init_FindRewardItem(tab.GetLowItemIDList(nIndex), tab.GetLowItemCountList(nIndex));
            }
        }
    }

    public void AddItem()
    {
        // The previous set of slots is cleared before any are requested, so calling SetStage again
        // rebuilds the grid instead of adding to it.
        NGUITools.HideChildren(m_Gird, itemRoot01, 0);
        if (nStage == 1)
        {
            // The order of slots is fixed: the row's own items, then extra Exp, then type-specific
            // rewards, then the gold item. Calls to GetChild come in this order.
            for (int i = 0; i < vCurTab.HighItemIDListLength; ++i)
            {
                // -1 marks an unused item entry. These slots and the gold item pass true as the
                // third argument, unlike the computed rewards.
                if (vCurTab.GetHighItemIDList(i) == -1)
                    continue;
                GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
                FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
                t.Init_FindRewardItem(vCurTab.GetHighItemIDList(i), vCurTab.GetHighItemCountList(i),true);

            }
            //额外经验
            if (vCurTab.HighExp != -1)
            {
                GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
                FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
                t.Init_FindRewardItem(Exp, vCurTab.HighExp);
            }


            Shark.FB_FindRewardBase vBase = FB_FindRewardBaseProvider.Instance.GetDataById(vCurTab.BaseID);

            if (vBase != null)
            {
                // FindType picks the builder: 1 activity, 2 RiChang, 3 exp copy scene, 5 activity
                // plus JuLing, 6 activity plus combat pet. Other values add no computed slots.
                if (vBase.FindType == 1)
                {
                    AddActivityItem(vBase);
                }
                else if (vBase.FindType == 2)
                {
                    AddRiChangItem(vBase);
                }
                else if (vBase.FindType == 3)
                {
                    AddExpCopySceneItem(vBase);
                }
                else if (vBase.FindType == 5)
                {
                    AddActivityItem(vBase);
                    AddJuLingFuBenItem(vBase);
                }
                else if (vBase.FindType == 6)
                {
                    AddActivityItem(vBase);
                    AddCombatPetCSItem(vBase);
                }

                if (vBase.HighGoldItemId != -1)
                {
                    GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
                    FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
                    t.Init_FindRewardItem(vBase.HighGoldItemId, vBase.HighGoldItemCount, true);
                }
            }
        }
        else
        {
            // The low branch uses the same steps with the Low* columns, LowExp and the low gold
            // item.
            for (int i = 0; i < vCurTab.HighItemIDListLength; ++i)
            {
                if (vCurTab.GetLowItemIDList(i) == -1)
                    continue;

                GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
                FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
                t.Init_FindRewardItem(vCurTab.GetLowItemIDList(i), vCurTab.GetLowItemCountList(i), true);

            }
            //额外经验
            if (vCurTab.LowExp != -1)
            {
                GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
                FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
                t.Init_FindRewardItem(Exp, vCurTab.LowExp);
            }


            Shark.FB_FindRewardBase vBase = FB_FindRewardBaseProvider.Instance.GetDataById(vCurTab.BaseID);

            if (vBase != null)
            {

                if (vBase.FindType == 1)
                {
                    AddActivityItem(vBase);

                }
                else if (vBase.FindType == 2)
                {
                    AddRiChangItem(vBase);
                }
                else if (vBase.FindType == 3)
                {
                    AddExpCopySceneItem(vBase);
                }
                else if (vBase.FindType == 5)
                {
                    AddActivityItem(vBase);
                    AddJuLingFuBenItem(vBase);
                }
                else if (vBase.FindType == 6)
                {
                    AddActivityItem(vBase);
                    AddCombatPetCSItem(vBase);
                }

                if (vBase.LowGoldItemId != -1)
                {
                    GameObject a = NGUITools.GetChild(m_Gird.gameObject, itemRoot01, m_ItemTag);
                    FindRewardItem t = CheckAndAddComp<FindRewardItem>(a);
                    t.Init_FindRewardItem(vBase.LowGoldItemId, vBase.LowGoldItemCount, true);
                }
            }
        }

        // Repositioning runs once after all slots are added, even when none were added.
        m_Gird.Reposition();
    }

    public void OnClickFind()
    {
        // Clicks are ignored entirely while the player is in another world.
        if (Utils.IsInOtherWorld())
            return;

        // A combined remaining count of exactly one sends request type 11 at once, carrying stage,
        // row ID and the count. Any other total opens UI 214 instead.
        if (RealTimes + VipTime == 1)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            Shark.CG_RewardType msg = new Shark.CG_RewardType();
            msg.Type = 11;
            msg.nParam1 = nStage;
            msg.nParam2 = vCurTab.ID;
            msg.nParam3 = RealTimes + VipTime;

            Shark.NetworkSystem.Instance.SendMessage(msg);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // InitFindTwicePanel runs as the show callback, so the event fires only after the panel
        // has been shown.
        UIManager.ShowUI(214, InitFindTwicePanel);



    }

    private void InitFindTwicePanel(bool bSuccess, object[] param)
    {
        // Listeners receive the stored row, RealTimes, stage and VipTime in that order, so the
        // generic argument order must match their handlers.
        CEventManager.Instance.FireEvent<Shark.FB_FindRewardClass, int, int, int>(EEventType.Event_FindTwiceInfo, vCurTab, RealTimes, nStage, VipTime);
    }
}

public class FindRewardItem : ComponentBase
{
    private UIItemCtrl ItemCtrl;
    private AttributeList m_AttriList;

    public override void Awake()
    {
        m_AttriList = GetAttrList();
        // The slot's item control sits on the first game object in the attribute list and is added
        // if missing.
        ItemCtrl = CheckAndAddComp<UIItemCtrl>(m_AttriList.m_lstGameObj[0]);

    }

    /// <summary>
    /// Shows one item in the slot. The long count is cast to int for the CItem, while the formatted
    /// label uses the full long value.
    /// </summary>
    public void Init_FindRewardItem(int nItemId, long nItemCount = 1, bool IsDanWei = false)
    {
        CItem item = new CItem();
        item.ItemId = nItemId;
        item.ItemCount = (int)nItemCount;
        ItemCtrl.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList(EItemShowTypeId.IST_CommonDesc));
        string strShow = GetBigValueString(nItemCount, nItemId);

        // A count of exactly 1 leaves the control's own count display untouched, so single items
        // show no overriding label. This is also the default when no count is passed.
        if (nItemCount != 1)
        {
            ItemCtrl.SetCountLabel(strShow);
        }
        // The slot is display-only: clicking it opens neither a button menu nor a get-path.
        ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
    }


    /// <summary>
    /// Shortening applies only when the item's table row has BNumConvert set; a missing row or an
    /// unset flag returns the plain number.
    /// </summary>
    public string GetBigValueString(long lValue, int nItemId)
    {
        bool bConvert = false;
        Shark.FB_CommonItem vTab = FB_CommonItemProvider.Instance.GetDataById(nItemId);
        if (vTab != null)
        {
            bConvert = vTab.BNumConvert;
        }
        string strShow = null;
        if (bConvert)
        {
            // Values of 10^12 and above show two decimals with the literal suffix. Values of 10^8
            // and 10^4 and above use integer division with a dictionary unit and a trailing plus.
            // For example 25000 shows 2, the 1663033 unit, then +.
            if (lValue >= 1000000000000)
            {
                strShow = string.Format("{0:F2}兆", lValue / 1000000000000.0);
            }
            else if (lValue >= 100000000)
            {
                strShow = string.Format("{0}{1}+", lValue / 100000000, StrDictionary.GetClientDictionaryString(1663032));
            }
            else if (lValue >= 10000)
            {
                strShow = string.Format("{0}{1}+", lValue / 10000, StrDictionary.GetClientDictionaryString(1663033));
            }
            else
            {
                strShow = string.Format("{0}", lValue);
            }
        }
        else
        {
            strShow = lValue.ToString();
        }

        return strShow;
    }
}
