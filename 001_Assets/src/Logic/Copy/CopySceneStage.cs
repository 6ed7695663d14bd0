/*
 * Switches the copy scene stage UI between its child panels, keeping at most one visible for the
 * current scene. `Awake` binds each panel component to a fixed index of the attribute object list,
 * then subscribes to the stage update event and the JuHun event. Each stage update hides every
 * panel first, then checks in a fixed priority order: copy scene type, specific scene ids, scene
 * class ids, then more scene ids. The first match shows its panel and returns, and the money panel
 * is the fallback. The JuHun event bypasses this selection and shows the JuHun panel directly.
 */
using System.Linq;
using Games;
using Games.Copy;
using Games.GlobeDefine;
using Games.LogicManager;
using Games.LogicObj;
using Games.Mission;
using Games.Role;
using Shark;
using UnityEngine;

public class CopySceneStage : ComponentBase
{
    private MoneyCopySceneStageUILogic MoneyCopyScenePanel;
    private ExpCopySceneStageUILogic ExpCopyScenePanel;
    private BrawlCopySceneStageUILogic BrawlCopyScenePanel;
    private ArtifactCopySceneStateUILogic ArtifactCopyScenePanel;
    private DestinytCopySceneStateUILogic DestinytCopyScenePanel;
    private MoNengFeixuStageUILogic MoNengFeiXuPanel;
    private XiLianFuBenStageUILogic XiLianFuBenPanel;
    private GuildDefenceBattleLogic GuildDefenePanel;
    private GuildBattlePointUILogic GuildBattlePanel;
    private TowerStagePanel TowerStagePanel;
    private JuHunSceneStageLogic JuHunStagePanel;
    private HuanTianShenDianUILogic HuanTianShenDianPanel;
    // 封印
    private SealCopySceneStageUILogic SealCopyScenePanel;
    //神王游乐场
    private ShenWangYouLeChangStagePanel ShenWangYouLeChangPanel;

    private CopySceneBossAwardDropPanel m_CopySceneBossAwardDropPanel;

    private GuildRefineForceStageUILogic GuildRefineForcePanel;

    //结婚圣殿
    private MarryCopySceneStageUILogic MarryCopyScenePanel;
    //银币副本
    private CoinCopySceneStageUILogic CoinScenePanel;
    //洗练副本
    private XiLianSCStageUILogic XiLianSCPanel;
    //战宠副本
    private CombatPetStageLogic CombatPatStagePanel;
    //锁妖塔副本
    private LevelSealCopySceneStageUILogic LevelSealCopySceneStageUILogic;
    //虚灵仙阵副本
    private XuLingXianZhenStageUILogic XuLingXianZhenPanel;
    /// <summary>
    /// Each index of `m_lstGameObj` must hold the object for the panel bound here; reordering the
    /// prefab's list would attach the wrong logic type to a panel object.
    /// </summary>
    public override void Awake()
    {
        var att = GetAttrList();
        MoneyCopyScenePanel = this.CheckAndAddComp<MoneyCopySceneStageUILogic>(att.m_lstGameObj[0]);
        ArtifactCopyScenePanel = this.CheckAndAddComp<ArtifactCopySceneStateUILogic>(att.m_lstGameObj[1], false);
        MoNengFeiXuPanel = this.CheckAndAddComp<MoNengFeixuStageUILogic>(att.m_lstGameObj[2]);
        HuanTianShenDianPanel = this.CheckAndAddComp<HuanTianShenDianUILogic>(att.m_lstGameObj[3]);
        GuildDefenePanel = this.CheckAndAddComp<GuildDefenceBattleLogic>(att.m_lstGameObj[4]);
        XiLianFuBenPanel = this.CheckAndAddComp<XiLianFuBenStageUILogic>(att.m_lstGameObj[5]);
        BrawlCopyScenePanel = this.CheckAndAddComp<BrawlCopySceneStageUILogic>(att.m_lstGameObj[6]);
        GuildBattlePanel = this.CheckAndAddComp<GuildBattlePointUILogic>(att.m_lstGameObj[7]);
        TowerStagePanel = this.CheckAndAddComp<TowerStagePanel>(att.m_lstGameObj[8]);
        JuHunStagePanel = this.CheckAndAddComp<JuHunSceneStageLogic>(att.m_lstGameObj[9]);
        SealCopyScenePanel = this.CheckAndAddComp<SealCopySceneStageUILogic>(att.m_lstGameObj[10]);
        ExpCopyScenePanel = this.CheckAndAddComp<ExpCopySceneStageUILogic>(att.m_lstGameObj[11]);
        ShenWangYouLeChangPanel = this.CheckAndAddComp<ShenWangYouLeChangStagePanel>(att.m_lstGameObj[12]);
        DestinytCopyScenePanel = this.CheckAndAddComp<DestinytCopySceneStateUILogic>(att.m_lstGameObj[13], false);
        // The boss drop panel is selected for scene ids 413, 416 and 1701, the same ids
        // `CopySceneBossAwardDropPanel.GetStrDicIdx` maps to target text.
        m_CopySceneBossAwardDropPanel = this.CheckAndAddComp<CopySceneBossAwardDropPanel>(att.m_lstGameObj[14]);
        GuildRefineForcePanel = this.CheckAndAddComp<GuildRefineForceStageUILogic>(att.m_lstGameObj[15]);
        MarryCopyScenePanel = this.CheckAndAddComp<MarryCopySceneStageUILogic>(att.m_lstGameObj[16]);
        CoinScenePanel = this.CheckAndAddComp<CoinCopySceneStageUILogic>(att.m_lstGameObj[17]);
        XiLianSCPanel = this.CheckAndAddComp<XiLianSCStageUILogic>(att.m_lstGameObj[18]);
        CombatPatStagePanel = this.CheckAndAddComp<CombatPetStageLogic>(att.m_lstGameObj[19]);
        LevelSealCopySceneStageUILogic = this.CheckAndAddComp<LevelSealCopySceneStageUILogic>(att.m_lstGameObj[20]);
        XuLingXianZhenPanel = this.CheckAndAddComp<XuLingXianZhenStageUILogic>(att.m_lstGameObj[21]);

        // Calling `OnEnable` here makes the event subscription and the first panel selection run
        // during `Awake`.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCopySceneStage, UpdateCopySceneStage);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetJuhunPanel, SetJuHunPanel);
        UpdateCopySceneStage();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCopySceneStage, UpdateCopySceneStage);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetJuhunPanel, SetJuHunPanel);
    }

    public override void OnDestroy()
    {
        // Unsubscribes on destroy as well, so the event manager drops its handlers for this
        // component.
        OnDisable();
    }


    private void UpdateCopySceneStage()
    {
        // Hiding everything first is what keeps the panels exclusive, since each branch below only
        // turns its own panel on.
        CloseAllPanel();

        int sid = GameManager.gameManager.PlayerDataPool.CopySceneId;
        int demonId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        FB_CopySceneLimit copySceneLimitData = FB_CopySceneLimitProvider.Instance.GetDataById(sid);

        // The level seal flag is cleared only when the scene has limit data of another type. With
        // no limit data for the scene it keeps its previous value.
        if (copySceneLimitData != null && copySceneLimitData.CopySceneType != 9)
        {
            LevelSealCopySceneStageUILogic.InLevelSealCopyScene = false;
        }
        if (copySceneLimitData != null)
        {
            // Copy scene type is checked before any scene id or class id, so types 9 and 11 win
            // over all later rules.
            if (copySceneLimitData.CopySceneType == 9)
            {
                LevelSealCopySceneStageUILogic.SetRootObjActive(true);
                LevelSealCopySceneStageUILogic.InLevelSealCopyScene = true;
                return;
            }
            else if (copySceneLimitData.CopySceneType == 11)
            {
                CombatPatStagePanel.SetRootObjActive(true);
                return;
            }
        }
        
        if (sid == 958)
        {
            JuHunStagePanel.SetRootObjActive(true);
            return;
        }

        // Scene class 100 shows guild defence when that activity is open, otherwise guild refine
        // force if open. With neither open, selection falls through to the scene id checks.
        if (demonId == 101)
        {
            GuildBattlePanel.SetRootObjActive(true);
            return;
        }
        else if (demonId == 100 && GameManager.gameManager.GuildManager.GuildDefenceBattle.IsOpen)
        {
            GuildDefenePanel.SetRootObjActive(true);
            return;

        }
        else if (demonId == 100 && GameManager.gameManager.GuildManager.GuildRefineForce.IsOpen)
        {
            GuildRefineForcePanel.SetRootObjActive(true);
            return;

        }

        if (sid == 702)
        {
            ExpCopyScenePanel.SetRootObjActive(true);
            return;
        }
        else if (sid == 60)
        {
            BrawlCopyScenePanel.SetRootObjActive(true);
            return;
        }
        else if (sid == FB_ArtifactBaseProvider.Instance.ListData.First().CopySceneID)
        {
            ArtifactCopyScenePanel.SetRootObjActive(true);
            // These panels are initialised right after being shown, unlike most others, which only
            // have their root turned on.
            ArtifactCopyScenePanel.ProcessInit(null);
            return;
        }
        else if (GameManager.gameManager.TheDestinyManager.IsDestinyCopySecneId(sid))
        {
            DestinytCopyScenePanel.SetRootObjActive(true);
            DestinytCopyScenePanel.ProcessInit(null);
            return;
        }
        else if (sid == 703)
        {
            MoNengFeiXuPanel.SetRootObjActive(true);
            return;
        }
        else if (sid == 300)
        {
            XiLianFuBenPanel.SetRootObjActive(true);
            return;
        }
        else if (sid == 100)
        {
            TowerStagePanel.SetRootObjActive(true);
            return;
        }
        else if (demonId >= 160 && demonId <= 170)
        {
            return;
        }
        else if (sid == 11014)
        {
            SealCopyScenePanel.SetRootObjActive(true);
            return;
        }
        else if (sid == 1210)
        {
            ShenWangYouLeChangPanel.SetRootObjActive(true);
            ShenWangYouLeChangPanel.InitPanel();
            return;
        }

        // Boss drop scenes are checked only after all earlier rules, so these scene ids show this
        // panel only when no earlier rule matched.
        if (sid == 413 ||
            sid == 416 ||
            sid == 1701)
        {
            m_CopySceneBossAwardDropPanel.SetRootObjActive(true);
            return;
        }
        if (sid == 1200)
        {
            MarryCopyScenePanel.SetRootObjActive(true);
            return;
        }

        //银币副本， 洗练副本
        else if(sid == 1400)
        {
            CoinScenePanel.SetRootObjActive(true);
            return;
        }
        else if (sid == 1410)
        {
            XiLianSCPanel.SetRootObjActive(true);
            return;
        }

        else if (sid == 1801)
        {
            XuLingXianZhenPanel.SetRootObjActive(true);
            return;
        }
        else 
        {
            // Fallback for every scene not matched above. The stage display is refreshed only when
            // the stored stage number is above 0.
            MoneyCopyScenePanel.SetRootObjActive(true);
            if (GameManager.gameManager.PlayerDataPool.CopySceneStage > 0)
            {
                MoneyCopyScenePanel.UpdateCopySceneStage();
            }
        }
    }

	/// <summary>
	/// Handler for `Event_SetJuhunPanel`: shows the JuHun panel whatever the current scene, by
	/// activating the component's own object rather than through `SetRootObjActive`, then sets its
	/// name.
	/// </summary>
	private void SetJuHunPanel()
	{
		CloseAllPanel();
		JuHunStagePanel.gameObject.SetActive(true);
		JuHunStagePanel.InitName();
	}
	
    private void CloseAllPanel()
    {
        MoneyCopyScenePanel.SetRootObjActive(false);
        ExpCopyScenePanel.SetRootObjActive(false);
        BrawlCopyScenePanel.SetRootObjActive(false);
        // Artifact and destiny panels are deactivated only when their object is active itself;
        // every other panel is always told to hide.
        if(ArtifactCopyScenePanel.gameObject.activeSelf)
        {
            ArtifactCopyScenePanel.SetRootObjActive(false);
        }
        if (DestinytCopyScenePanel.gameObject.activeSelf)
        {
            DestinytCopyScenePanel.SetRootObjActive(false);
        }
        MoNengFeiXuPanel.SetRootObjActive(false);
        GuildDefenePanel.SetRootObjActive(false);
        XiLianFuBenPanel.SetRootObjActive(false);
        GuildBattlePanel.SetRootObjActive(false);
        TowerStagePanel.SetRootObjActive(false);
        JuHunStagePanel.SetRootObjActive(false);
        HuanTianShenDianPanel.SetRootObjActive(false);
        SealCopyScenePanel.SetRootObjActive(false);
        ShenWangYouLeChangPanel.SetRootObjActive(false);
        m_CopySceneBossAwardDropPanel.SetRootObjActive(false);
        GuildRefineForcePanel.SetRootObjActive(false);
        MarryCopyScenePanel.SetRootObjActive(false);
        CoinScenePanel.SetRootObjActive(false);
        XiLianSCPanel.SetRootObjActive(false);
        CombatPatStagePanel.SetRootObjActive(false);
        LevelSealCopySceneStageUILogic.SetRootObjActive(false);
        XuLingXianZhenPanel.SetRootObjActive(false);
    }
}
