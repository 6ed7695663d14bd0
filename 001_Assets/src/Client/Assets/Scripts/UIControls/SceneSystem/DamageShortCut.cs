/*
 * Shows the main player's damage rank and the top five damage entries for one world boss. When the
 * boss is dead it shows a respawn countdown or a disappear panel instead, and when there is no
 * damage list it shows a no-damage panel. Awake caches the panels and the five rank rows, wires
 * each row's click to select that player, and calls OnEnable, which registers boss events and
 * redraws once a boss id is known. Init and UpdatePanel bind the boss id and rebuild everything.
 * The update timer created in Awake drives Update, which ticks the countdown only while
 * UpdatePanel has turned it on.
 */
using System;
using System.Collections.Generic;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class DamageShortCut : ComponentBase
{
    private UILabel UserName;
    private UILabel UserDamage;
    private UILabel UserIndex;
    private UISprite UserIndexSp;
    private GameObject MyAwardSp;
    private GameObject RewardIcon;

    private GameObject DiePanel;
    private UILabel RefreshTime;

    private WorldBossData BossData { get { return GameManager.gameManager.PlayerDataPool.WorldBossData; } }
    private Obj_MainPlayer vMainPlayer { get { return Singleton<ObjManager>.Instance.MainPlayer; } }
    private List<Transform> RankeList = new List<Transform>();
    private List<GameObject> AwardSp = new List<GameObject>();
    /// <summary>
    /// -1 means no boss is bound yet. UpdatePanel adopts the first id it gets, and later calls for
    /// any other id are ignored.
    /// </summary>
    private int WorldBossId = -1;
    private bool isDie = false;

    private GameObject DamageRankPanel;
    private GameObject NoDamagePanel;
    private GameObject DisappearPanel;

    /// <summary>
    /// These sprite names are shown for ranks 0, 1 and 2. Other ranks get text in the UserIndex
    /// label.
    /// </summary>
    private const string FirstSp = "MS_Dm_05";
    private const string SecondSp = "MS_Dm_06";
    private const string ThirdSp = "MS_Dm_07";
    private string m_WeiShangBang;
    /// <summary>
    /// Set by UpdatePanel when the death panel is shown, and cleared by UpdateDieLabel once the
    /// respawn time has passed.
    /// </summary>
    private bool bNeedUpdateTimeLabel;

    public override void Awake()
    {
        m_WeiShangBang = StrDictionary.GetClientDictionaryString(1669185);
        DamageRankPanel = transform.Find("Bg/DamageRank").gameObject;
        AwardSp.Add(transform.Find("Bg/DamageRank/0/Sprite").gameObject);
        AwardSp.Add(transform.Find("Bg/DamageRank/1/Sprite").gameObject);
        AwardSp.Add(transform.Find("Bg/DamageRank/2/Sprite").gameObject);
        AwardSp.Add(transform.Find("Bg/DamageRank/3/Sprite").gameObject);
        AwardSp.Add(transform.Find("Bg/DamageRank/4/Sprite").gameObject);
        // This is the same object as AwardSp[0], so CloseRewardIcon and the award logic in
        // UpdatePanel both toggle it.
        RewardIcon = transform.Find("Bg/DamageRank/0/Sprite").gameObject;
        DiePanel = transform.Find("Bg/BossDie").gameObject;
        NoDamagePanel = transform.Find("Bg/NoDamage").gameObject;
        isDie = false;
        DisappearPanel = transform.Find("Bg/BossDisappear").gameObject;

        // Attribute list slots used here: game objects 0 to 4 are the rank rows and 5 is the
        // player's award sprite; labels 0 to 3 are name, damage, rank and refresh time; sprite 0
        // is the rank sprite.
        AttributeList mAttr = GetAttrList();
        List<GameObject> Children = mAttr.m_lstGameObj;
        List<UILabel> Texts = mAttr.m_lstLabel;

        for (int i = 0; i < 5; i++)
        {
            RankeList.Add(Children[i].transform);
            // Rows stay hidden until UpdatePanel fills them.
            Children[i].SetActive(false);
        }

        MyAwardSp = Children[5];
        UserName = Texts[0];
        UserDamage = Texts[1];
        UserIndex = Texts[2];
        UserIndexSp = mAttr.m_lstSprite[0];
        RefreshTime = Texts[3];

        for (int i = 0; i <= 4; i++)
        {
            // Each button passes its row object, and the handler reads that object's name as the
            // rank index.
            mAttr.m_lstUIButton[i].onClick.Add(new EventDelegate(OnRankUnitBtnClick, mAttr.m_lstGameObj[i]));
        }
        // At this point WorldBossId is still -1, so ResetPanle inside OnEnable draws nothing. Only
        // the event registration takes effect.
        OnEnable();

        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
     
    public override void OnEnable()
    {
        // Redraws only when a boss id greater than 0 is already bound.
        ResetPanle();
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_CloseWorldBossRewardIcon, CloseRewardIcon);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BossInfoChanged, OnRefreshWorldBoss);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_WorldBossRefresh, OnRefreshWorldBoss);
    }
   
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_CloseWorldBossRewardIcon, CloseRewardIcon);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BossInfoChanged, OnRefreshWorldBoss);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_WorldBossRefresh, OnRefreshWorldBoss);
    }

    public override void OnDestroy()
    {
        // Unregisters the three events so destroyed panels get no callbacks.
        OnDisable();
    }

    public override void Update()
    {
        UpdateDieLabel();
    }
  
 
    public void Init(int nWorldBossId)
    {
        // Storing the id first makes UpdatePanel's id check pass, so Init always forces a redraw
        // for this boss.
        WorldBossId = nWorldBossId;
        UpdatePanel(WorldBossId);
    }
 
    /// <summary>
    /// For example, a row named "2" asks BossData for the object id at rank 2. A negative id, the
    /// main player's own id, or a character not found in the scene all end the click without
    /// selecting anything.
    /// </summary>
    public void OnRankUnitBtnClick(GameObject go)
    {
        int index = -1;
        if (!int.TryParse(go.name, out index))
            return;

        int objId = BossData.GetDamageIndexObjId(WorldBossId, index);
        if (objId < 0)
            return;

        if (objId == vMainPlayer.ServerID)
            return;

        var target = Singleton<ObjManager>.Instance.FindObjCharacterInScene(objId);
        if (target == null)
            return;

        vMainPlayer.OnSelectTarget(target, true);
    }
 
    /// <summary>
    /// Order matters here. The player's own row is written first, then ClearAllPanel hides all four
    /// panels, then exactly one of the disappear, death, no-damage or rank panels is shown.
    /// </summary>
    public void UpdatePanel(int nWorldBossId)
    {
        if (WorldBossId == -1)
        {
            WorldBossId = nWorldBossId;
        }

        if (WorldBossId != nWorldBossId)
            return;

        if (vMainPlayer == null)
            return;

        var boss = FB_WorldBossProvider.Instance.GetDataById(nWorldBossId);

        UIManager.SetLabel(UserName, vMainPlayer.BaseAttr.RoleName);
        int nMainPlayerIndex = BossData.GetMainPlayerIndex(nWorldBossId);
        string nMainPlayerIndexStr = string.Empty;
        // Examples: rank -1 becomes "-", rank 3 becomes the text "4", and rank 5 or higher (or
        // below -1) becomes m_WeiShangBang.
        switch (nMainPlayerIndex)
        {
            case -1:
                nMainPlayerIndexStr = "-";
                break;
            case 0:
                nMainPlayerIndexStr = FirstSp;
                break;
            case 1:
                nMainPlayerIndexStr = SecondSp;
                break;
            case 2:
                nMainPlayerIndexStr = ThirdSp;
                break;
            case 3:
            case 4:
                nMainPlayerIndexStr = (nMainPlayerIndex + 1).ToString();
                break;
            default:
                nMainPlayerIndexStr = m_WeiShangBang;
                break;
        }

        // Ranks 0 to 2 show the sprite and hide the label. Every other value shows the label.
        if(nMainPlayerIndex >= 0 && nMainPlayerIndex <= 2)
        {
            UserIndexSp.gameObject.SetActive(true);
            UserIndex.gameObject.SetActive(false);
            UIManager.SetSprite(UserIndexSp, nMainPlayerIndexStr);
        }
        else
        {
            UserIndexSp.gameObject.SetActive(false);
            UserIndex.gameObject.SetActive(true);
            UIManager.SetLabel(UserIndex, nMainPlayerIndexStr);
        }
        
        MyAwardSp.SetActive(false);
        UIManager.SetLabel(UserDamage, Utils.GetDamageString(BossData.GetMainPlayerDamage(nWorldBossId)));

        ClearAllPanel();

        isDie = BossData.IsBossDie(nWorldBossId);

        if (isDie)
        {
            // Class packs a function type in its hundreds: for example, Class 512 gives type 5,
            // and Class % 10 gives 2.
            int nDetailType = boss.Class / 100;
            //不显示死亡时间的boss
            if (nDetailType == (int)eFunctionType.eFunctionType_CapitalOfChiefWar
                || nDetailType == (int)eFunctionType.eFunctionType_FactionAntWar
                || (nDetailType == (int)eFunctionType.eFunctionType_DailyActivities && (boss.Class % 10) == 3))
            {
                // Returns without enabling the countdown. A leftover bNeedUpdateTimeLabel is
                // harmless because UpdateDieLabel also requires DiePanel to be active.
                DisappearPanel.SetActive(true);
                return;
            }

            DiePanel.SetActive(true);
            bNeedUpdateTimeLabel = true;
            // Paints the countdown right away instead of waiting for the next Update.
            UpdateDieLabel();

            // While dead, the player's own rank and damage are overwritten with "-" and "0".
            UserIndexSp.gameObject.SetActive(false);
            UserIndex.gameObject.SetActive(true);
            UIManager.SetLabel(UserIndex, "-");
            UIManager.SetLabel(UserDamage, "0");
            
            return;
        }

        List<WorldBossDamageUnit> result = BossData.GetDamageList(nWorldBossId);
        // A null or empty list shows the no-damage panel and leaves all rank rows as they were.
        if (result == null || result.Count <= 0)
        {
            NoDamagePanel.SetActive(true);
            return;
        }
            
        DamageRankPanel.SetActive(true);
        for (int i = 0; i < result.Count; i++)
        {
            // Only the first five entries get rows.
            if (i >= RankeList.Count)
                break;

            RankeList[i].gameObject.SetActive(true);

            var trNameShow = RankeList[i].Find("Name");
            if (trNameShow != null)
            {
				UIManager.SetLabel(trNameShow.GetComponent<UILabel>(), result[i].UserName);
            }
            
            trNameShow = RankeList[i].Find("Damage");
            if (trNameShow != null)
            {
                UIManager.SetLabel(trNameShow.GetComponent<UILabel>(), Utils.GetDamageString(result[i].Damage));
            }
            
            bool bAward = false;
            // With AwardType 0 the server's per-entry AwardState decides. Otherwise only rank 0
            // gets the award, unless the boss is of the faction ant war type, where every row
            // does.
            if(boss.AwardType == 0)
            {
                bAward = result[i].AwardState;
            }
            else
            {
                bAward = (i == 0) || (boss != null && boss.Class / 100 == (int)eFunctionType.eFunctionType_FactionAntWar);
            }
            
            if(boss.Id == 13000 && boss.AwardType == -1)
            {
                //公会战单独停用boss奖状
                AwardSp[i].SetActive(false);
            }
            else if(boss.Class / 100 == (int)eFunctionType.eFunctionType_DailyActivities || boss.Class / 100 == (int)eFunctionType.eFunctionType_WorldBoss)
            {
                //仙界之战前三名有奖励
                if(i < 3)
                {
                    // Rows 3 and 4 are not touched in this branch, so they keep their previous
                    // award icon state.
                    AwardSp[i].SetActive(true);
                }
            }
            else
            {
                AwardSp[i].SetActive(bAward);
            }
            
        }

        // For example, 3 results hide rows 3 and 4 along with their award icons.
        for (int i = result.Count; i < RankeList.Count; i++)
        {
            RankeList[i].gameObject.SetActive(false);
            AwardSp[i].SetActive(false);
        }
    }

    public void ResetPanle()
    {
        if (WorldBossId > 0)
        {
            UpdatePanel(WorldBossId);
        }
    }

    /// <summary>
    /// Called every Update and once from UpdatePanel. It runs only when the boss is bound and dead
    /// and the death panel is visible.
    /// </summary>
    private void UpdateDieLabel()
    {
        if (!bNeedUpdateTimeLabel)
            return;

        if (WorldBossId < 0)
            return;

        if (!isDie)
            return;

        if (!DiePanel.gameObject.activeSelf)
            return;

        // The respawn value is compared directly against server time, so it is treated as an
        // absolute time point.
        long leftTime = BossData.GetBossRespawnTime(WorldBossId);
				
        // Once server time passes respawn, ticking stops and the no-damage panel replaces the
        // death panel. The label is still written during this call.
        if (leftTime - ServerTimeHelper.CurServerTime < 0)
        {
            bNeedUpdateTimeLabel = false;
            DiePanel.SetActive(false);
            NoDamagePanel.SetActive(true);
        }

        var boss = FB_WorldBossProvider.Instance.GetDataById(WorldBossId);
        if (boss != null)
        {
            //显示黎明之战 击杀积分已结算
            if (boss.Class / 100 == (int)eFunctionType.eFunctionType_GrabBossPoint && boss.RefreshType == (int)WorldBossData.REFRESH_TYPE.AFTER_DEATH)
            {
				// For this boss type and refresh mode, a fixed dictionary string replaces the
				// countdown.
				UIManager.SetLabel(RefreshTime, StrDictionary.GetClientDictionaryString(11184));
            }
            else
            {
				UIManager.SetLabel(RefreshTime, UITool.GetLeftTimeString(leftTime));
            }
        }
        else
        {
			UIManager.SetLabel(RefreshTime, UITool.GetLeftTimeString(leftTime));
        }
    }

    private void ClearAllPanel()
    {
        DamageRankPanel.SetActive(false);
        DiePanel.SetActive(false);
        NoDamagePanel.SetActive(false);
        DisappearPanel.SetActive(false);
    }

    /// <summary>
    /// Despite the name, this sets the icon's visibility to whatever the event passes.
    /// </summary>
    private void CloseRewardIcon(bool bShow)
    {
        RewardIcon.SetActive(bShow);
    }

    private void OnRefreshWorldBoss(int nSceneId)
    {
        // The scene id is ignored, and the panel is rebuilt for the boss already bound.
        Init(WorldBossId);
    }

}
