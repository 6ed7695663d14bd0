/*
 * Chooses which one of seven stage panels to show for the player's current scene, and sends boss
 * selection, effect clearing and leave-time calls to the panel that is showing. Awake attaches the
 * panel components to the attribute list's objects in a fixed order and then runs Init through
 * OnEnable. Init hides every panel, then activates and initialises the single panel picked by
 * scene class id. It then fires Event_InitBossInfo so that listeners such as the world boss list
 * rebuild themselves. OnDisable hides all panels again.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldBossShortCut : ComponentBase
{
    WorldBossStageUILogic WorldBossPanel;
    MoXiangYaStageUILogic MoXiangYaPanel;
    YiLuoZhanJingStageUILogic YiLuoZhanJingPanel;
    DorveraFaMoKuStageUILogic DorveraFaMoKuPanel;
    TaiChuGuKuangStageUILogic TaiChuGuKuangPanel;
    ShenYuMainScene m_ShenYuPanel;
    ShenMoStageUILogic m_ShenMoPanel;

    #region 界面初始化相关
    public override void Awake()
    {
        // Indices 0 to 6 must match the order of objects in the attribute list; a list with fewer
        // than seven entries throws here.
        List<GameObject> list = GetAttrList().m_lstGameObj;
        WorldBossPanel = CheckAndAddComp<WorldBossStageUILogic>(list[0]);
        MoXiangYaPanel = CheckAndAddComp<MoXiangYaStageUILogic>(list[1]);
        YiLuoZhanJingPanel = CheckAndAddComp<YiLuoZhanJingStageUILogic>(list[2]);
        DorveraFaMoKuPanel = CheckAndAddComp<DorveraFaMoKuStageUILogic>(list[3]);
        TaiChuGuKuangPanel = CheckAndAddComp<TaiChuGuKuangStageUILogic>(list[4]);
        m_ShenYuPanel = CheckAndAddComp<ShenYuMainScene>(list[5]);
        m_ShenMoPanel = CheckAndAddComp<ShenMoStageUILogic>(list[6]);

        // Init runs directly, so a panel is already chosen when Awake finishes.
        OnEnable();
    }

    public override void OnEnable()
    {
        Init();
    }

    public override void OnDisable()
    {
        ClearAllPanel();
    }

    public void OnShow()
    {
        // Does nothing until IsInited is true; after that, each show rebuilds the panel for the
        // current scene.
        if (!IsInited)
        {
            return;
        }
        Init();
    }

    private void Init()
    {
        // Hiding every panel first means only the branch chosen below ends up shown.
        ClearAllPanel();

        int curScene = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        // Branches are tested in order and the first match wins. For example, scene 2003 fails
        // every earlier test and shows the ShenMo panel, while a scene matching no test falls
        // through to the generic world boss panel.
        if (IsShowMoXiangYaStage(curScene))
        {
            MoXiangYaPanel.SetRootObjActive(true);
            MoXiangYaPanel.ProcessInit(null);
        }
        else if (IsYiLuoZhanJing(curScene))
        {
            YiLuoZhanJingPanel.SetRootObjActive(true);
            YiLuoZhanJingPanel.ProcessInit(null);
        }
        else if (IsTaiChuGuKuang(curScene))
        {
            TaiChuGuKuangPanel.SetRootObjActive(true);
            TaiChuGuKuangPanel.ProcessInit(null);
        }
        else if (curScene == 982)
        {
            m_ShenYuPanel.SetRootObjActive(true);
            m_ShenYuPanel.ProcessInit(null);
        }
        else if (curScene == 601)
        {
            DorveraFaMoKuPanel.SetRootObjActive(true);
            DorveraFaMoKuPanel.ProcessInit(null);
        }
        else if (IsShenMoPanel(curScene))
        {
            m_ShenMoPanel.SetRootObjActive(true);
            m_ShenMoPanel.ProcessInit(null);
        }
        else
        {
            WorldBossPanel.SetRootObjActive(true);
            WorldBossPanel.ProcessInit(null);
        }

        // Fired after the chosen panel is initialised; WorldBossStageUILogic handles this event
        // with its Init.
        CEventManager.Instance.FireEvent(EEventType.Event_InitBossInfo);
    }

    /// <summary>
    /// True for scenes accepted by Utils.IsInMoXiangYa and also for 118 and 119.
    /// </summary>
    private bool IsShowMoXiangYaStage(int nScene)
    {
        if (Utils.IsInMoXiangYa(nScene))
        {
            return true;
        }
        else if (nScene == 118 || nScene == 119)
        {
            return true;
        }
        return false;
    }

    private bool IsYiLuoZhanJing(int nScene)
    {
        if (nScene == 500)
        {
            return true;
        }
        else if (nScene == 501)
        {
            return true;
        }
        else if (nScene == 502)
        {
            return true;
        }
        return false;
    }

    private bool IsTaiChuGuKuang(int nScene)
    {
        if (nScene == 610)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only the first active panel in this order receives the call. The DorveraFaMoKu panel's
    /// SetEffect takes no id, and the YiLuoZhanJing and TaiChuGuKuang panels have no branch, so
    /// nothing happens while one of them is showing.
    /// </summary>
    public void SelectWorldBoss(int nWorldBossId)
    {
        // Awake sets every panel field together, so a null here means Awake has not run yet.
        if (MoXiangYaPanel == null)
        {
            return;
        }

        if (MoXiangYaPanel.gameObject.activeSelf)
        {
            MoXiangYaPanel.SetEffect(nWorldBossId);
            return;
        }
        else if (WorldBossPanel.gameObject.activeSelf)
        {
            WorldBossPanel.SetEffect(nWorldBossId);
            return;
        }
        else if (DorveraFaMoKuPanel.gameObject.activeSelf)
        {
            DorveraFaMoKuPanel.SetEffect();
            return;
        }
        else if (m_ShenYuPanel.gameObject.activeSelf)
        {
            m_ShenYuPanel.SetEffect(nWorldBossId);
            return;
        }
        else if (m_ShenMoPanel.gameObject.activeSelf)
        {
            m_ShenMoPanel.SetEffect(nWorldBossId);
            return;
        }
    }

    /// <summary>
    /// Inclusive range: 2000 and 2004 match, while 1999 and 2005 do not.
    /// </summary>
    private bool IsShenMoPanel(int sceneId)
    {
        if (sceneId >= 2000 && sceneId <= 2004)
        {
            return true;
        }
        return false;
    }

    private void ClearAllPanel()
    {
        WorldBossPanel.SetRootObjActive(false);
        MoXiangYaPanel.SetRootObjActive(false);
        YiLuoZhanJingPanel.SetRootObjActive(false);
        DorveraFaMoKuPanel.SetRootObjActive(false);
        TaiChuGuKuangPanel.SetRootObjActive(false);
        m_ShenYuPanel.SetRootObjActive(false);
        m_ShenMoPanel.SetRootObjActive(false);
    }

    /// <summary>
    /// Only these three panels have their effect roots hidden; each is null-checked, so this can
    /// run before Awake.
    /// </summary>
    public void ClearEffect()
    {
        if (WorldBossPanel != null)
        {
            WorldBossPanel.ShowEffectRoot(false);
        }
        if (MoXiangYaPanel != null)
        {
            MoXiangYaPanel.ShowEffectRoot(false);
        }
        if (DorveraFaMoKuPanel != null)
        {
            DorveraFaMoKuPanel.ShowEffectRoot(false);
        }
    }

    /// <summary>
    /// MoXiangYa and PiaoMiao scenes both send the time to the MoXiangYa panel, chosen by scene id.
    /// Otherwise the time goes to whichever of the two other timed panels is active, and it is
    /// dropped if neither is.
    /// </summary>
    public void SetMoXiangYaTimeLabel(long lTime)
    {

        if (Utils.IsInMoXiangYa(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MoXiangYaPanel.InitLeaveTime(lTime);
        }
        else if (Utils.IsInPiaoMiao(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MoXiangYaPanel.InitLeaveTime(lTime);
        }
        else if (YiLuoZhanJingPanel.gameObject.activeSelf)
        {
            YiLuoZhanJingPanel.InitLeaveTime(lTime);
        }
        else if (TaiChuGuKuangPanel.gameObject.activeSelf)
        {
            TaiChuGuKuangPanel.InitLeaveTime(lTime);
        }
    }
    #endregion
}
