/*
 * Drives a two-tab panel: a boss list and a flag map for the scene with id 982. A tab click
 * (`BtnOnClick`) hides both panels, then shows one and fills it. The boss tab builds one row per
 * matching `FB_WorldBoss`, and each row's GameObject name is the boss Id. Later countdowns, event
 * updates and click handlers parse that name back to find the boss. `Update` calls `UpdateTime` at
 * most every 0.3 seconds, which ticks whichever panel is active. Events registered in `OnEnable`
 * redraw boss rows, flag sprites and the challenge-count label when the underlying data changes.
 */
using System;
using System.Collections.Generic;
using Common.Utility;
using Shark;
using UnityEngine;

public class ShenYuMainScene : ComponentBase
{
    private GameObject m_BossPanel;
    private GameObject m_FlagPanel;
    private Transform m_BossBtn;
    private Transform m_FlagBtn;
    private UIGrid m_List;
    private Transform m_ListTr;
    private GameObject m_BossUnit;
    /// <summary>
    /// Local scale and position applied to `m_EffectRoot` when `SetEffect` reparents it under a
    /// boss row.
    /// </summary>
    private Vector3 Scale = new Vector3(1.0f, 0.45f, 1.0f);
    private Vector3 Position = new Vector3(0, 16.5f, 0);
    private Vector3 FlagPosition = new Vector3(0, 0, 0);
    public Transform m_EffectRoot;
    private GameObject m_EffectPrefab;
    private Transform m_FlagList;
    private UILabel m_Capture;
    private UILabel m_challengNum;
    private GameObject m_FlagEffect;
    /// <summary>
    /// Starts at -1 so the first `Update` runs `UpdateTime` at once.
    /// </summary>
    private float m_FixedTime = -1;
    /// <summary>
    /// Base minimap id; a flag's child index is added to it, so flag "3" looks up minimap entry
    /// 22003.
    /// </summary>
    private int m_MiniMapFlagId = 22000;

    private WorldBossData m_BossData
    {
        get { return GameManager.gameManager.PlayerDataPool.WorldBossData; }
    }

    private ShenYuData m_ShenYuData
    {
        get { return GameManager.gameManager.PlayerDataPool.ShenYuData; }
    }

    /// <summary>
    /// Clears references and creates the two lists; it must run before `InitInspector` and before
    /// any list is used.
    /// </summary>
    private void InitVariables()
    {
        m_BossPanel = null;
        m_FlagPanel = null;
        m_BossBtn = null;
        m_FlagBtn = null;
        m_List = null;
        m_ListTr = null;
        m_BossUnit = null;
        m_EffectRoot = null;
        m_EffectPrefab = null;
        m_FlagList = null;
        m_Capture = null;
        m_challengNum = null;
        m_lstShowList = new List<FB_WorldBoss>();
        m_lstTime = new List<UILabel>();
    }

    /// <summary>
    /// Binds the inspector attribute lists by fixed index, so reordering them in the prefab breaks
    /// every assignment below.
    /// </summary>
    void InitInspector()
    {
        var vAttrList = GetAttrList();
        var vlstGo = vAttrList.m_lstGameObj;
        var listLab = vAttrList.m_lstLabel;
        var lstBtn = vAttrList.m_lstUIButton;

        m_BossPanel = vlstGo[0];
        m_FlagPanel = vlstGo[1];

        m_BossBtn = vlstGo[2].transform;
        // The click listener sits on child 0 of each tab; `BtnOnClick` walks back up to the parent
        // to tell the tabs apart.
        UIEventListener.Get(m_BossBtn.GetChild(0).gameObject).onClick = BtnOnClick;
        m_FlagBtn = vlstGo[3].transform;
        UIEventListener.Get(m_FlagBtn.GetChild(0).gameObject).onClick = BtnOnClick;

        m_List = vlstGo[4].GetComponent<UIGrid>();
        m_ListTr = m_List.transform;
        m_BossUnit = vlstGo[5];

        m_EffectRoot = vlstGo[6].transform;
        m_EffectPrefab = vlstGo[7];
        m_FlagList = vlstGo[8].transform;

        m_Capture = listLab[0];
        m_challengNum = listLab[1];

        // One effect instance is spawned under `m_EffectRoot`, and the root stays hidden until
        // `SetEffect` moves it onto a clicked boss row.
        GameObject effectObj = GameObject.Instantiate(m_EffectPrefab, m_EffectRoot) as GameObject;
        effectObj.transform.localPosition = Vector3.zero;
        effectObj.transform.localRotation = Quaternion.identity;
        effectObj.transform.localScale = Vector3.one;
        m_EffectRoot.gameObject.SetActive(false);

        m_FlagLimpid = new GameObject[10];
        for (int i = 0; i < m_FlagList.childCount; i++)
        {
            Transform tran = m_FlagList.GetChild(i);
            // The child index becomes the name, which `OnFlagBtnClick` parses to pick the minimap
            // entry and `UpdateFlagLock` matches by position.
            tran.gameObject.name = i.ToString();
            UIEventListener.Get(tran.gameObject).onClick = OnFlagBtnClick;
            // Child 1 of each flag is the overlay sprite whose `fillAmount` `UpdateFlagLock`
            // drives.
            m_FlagLimpid[i] = tran.GetChild(1).gameObject;
            m_FlagLimpid[i].GetComponent<UISprite>().MakePixelPerfect();
            m_FlagLimpid[i].SetActive(false);
        }
    }

    /// <summary>
    /// Calls `OnEnable` directly, so the boss tab is shown and events are registered during
    /// `Awake`.
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        InitInspector();
        OnEnable();
        
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        ShowShenYuPanel();
        InitTirelabel();
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateBossState, UpdateBossState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenYuFlag, UpdateFlagDate);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenYuSCCount, InitTirelabel);
    }

    /// <summary>
    /// Throttles `UpdateTime` to at most once per 0.3 seconds of `Time.time`.
    /// </summary>
    public override void Update()
    {
        if (Time.time > m_FixedTime)
        {
            UpdateTime();
            m_FixedTime = Time.time + 0.3f;
        }
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateBossState, UpdateBossState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenYuFlag, UpdateFlagDate);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenYuSCCount, InitTirelabel);
    }

    /// <summary>
    /// Shows how many challenges remain. For example, a limit of 5 with 2 used gives 3 left and
    /// string 2002503. Once the used count reaches the limit, string 2002504 is used instead. If no
    /// table row matches, the label is left untouched.
    /// </summary>
    private void InitTirelabel()
    {
        const int sceneId = 982;
        FB_WorldBoss vTiredDada = GetTiredData(sceneId);
        if (vTiredDada != null)
        {
            int vLimit = 0;
            int vUseTired = m_BossData.GetWorldBossTireCount(vTiredDada.Tired, out vLimit);
            int vLeftTirdCount = vLimit - vUseTired;
            string vTired = "";
            if (vUseTired < vLimit)
            {
                vTired = StrDictionary.GetClientDictionaryString(2002503, vLeftTirdCount, vLimit);
            }
            else
            {
                vTired = StrDictionary.GetClientDictionaryString(2002504, vLeftTirdCount, vLimit);
            }
            m_challengNum.gameObject.SetActive(true);
            UIManager.SetLabel(m_challengNum, vTired);
        }
    }

    /// <summary>
    /// Whatever is passed, the argument is replaced with 982. It returns the first row for that
    /// scene whose `RefreshLevel` equals the player's `ShenYuLevel` and whose `Type` is 0, or null
    /// if none match.
    /// </summary>
    private FB_WorldBoss GetTiredData(int sceneId)
    {
        sceneId = 982;
        int level = GameManager.gameManager.PlayerDataPool.OtherWorldData.ShenYuLevel;
        var lsit = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < lsit.Count; i++)
        {
            if (lsit[i].SceneID == sceneId
                && lsit[i].RefreshLevel == level
                && lsit[i].Type == 0)
            {
                return lsit[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Unregisters the event handlers when the component is destroyed.
    /// </summary>
    void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Only the visible panel is ticked; the boss panel takes priority when both are active.
    /// </summary>
    private void UpdateTime()
    {
        if (m_BossPanel.activeSelf)
        {
            UpdateCountDownTime();
        }
        else if (m_FlagPanel.activeSelf)
        {
            UpdateFlagLock();
        }
    }

    /// <summary>
    /// Simulates a click on the boss tab, so the boss panel is the default view.
    /// </summary>
    public void ShowShenYuPanel()
    {
        BtnOnClick(m_BossBtn.GetChild(0).gameObject);
    }

    void UpdateBossDate()
    {
        if (!m_BossPanel.activeSelf)
        {
            return;
        }
        int nCurSceneClassId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        InitBossList(nCurSceneClassId);
    }

    private List<FB_WorldBoss> m_lstShowList;
    /// <summary>
    /// Keeps bosses in the given scene whose `Class` divided by 100 is 13 (for example 1305), whose
    /// `RefreshLevel` matches the player's level and whose `Param` has a `FB_RoleBaseAttr` row.
    /// Existing children are reused by index, new ones are instantiated only when there are more
    /// bosses than children, and leftover children are hidden before the grid repositions.
    /// `m_lstTime` is cleared here and then refilled by `ResetBossUnit`.
    /// </summary>
    void InitBossList(int sceneId)
    {
        int level = GameManager.gameManager.PlayerDataPool.OtherWorldData.ShenYuLevel;
        int nCount = 0;
        m_lstShowList.Clear();
        m_lstTime.Clear();
        var bossList = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < bossList.Count; i++)
        {
            if (bossList[i].SceneID == sceneId
                && bossList[i].Class/100 == 13
                && bossList[i].RefreshLevel == level
                && FB_RoleBaseAttrProvider.Instance.GetDataById(bossList[i].Param) != null)
            {
                m_lstShowList.Add(bossList[i]);
            }
        }
        for (int i = 0; i < m_lstShowList.Count; ++i)
        {
            FB_WorldBoss vWorldBoss = m_lstShowList[i];
            GameObject bossUnitObj = null;
            if (nCount < m_ListTr.childCount)
            {
                bossUnitObj = m_ListTr.GetChild(nCount).gameObject;
            }
            if (null == bossUnitObj)
            {
                bossUnitObj = GameObject.Instantiate(m_BossUnit, m_ListTr) as GameObject;
            }
            ++nCount;
            // The row name carries the boss Id that the countdown, state-update and goto-click
            // code parse later.
            bossUnitObj.name = vWorldBoss.Id.ToString();
            bossUnitObj.SetActive(true);
            ResetBossUnit(bossUnitObj.transform, vWorldBoss);
        }
        for (int i = nCount; i < m_ListTr.childCount; ++i)
        {
            m_ListTr.GetChild(i).gameObject.SetActive(false);
        }

        m_List.Reposition();
    }

    /// <summary>
    /// Fills one row from the boss table and its role attributes, and returns early if the
    /// attribute row is missing. The "Time" child is visible only while the boss is dead. With
    /// `RefreshType` 3 it shows fixed text 11184; otherwise it shows the time until respawn and the
    /// label is registered in `m_lstTime` so `UpdateCountDownTime` keeps it ticking.
    /// </summary>
    void ResetBossUnit(Transform trans, FB_WorldBoss vWorldBoss)
    {
        int classs = vWorldBoss.Class / 100;

        FB_RoleBaseAttr rbData = FB_RoleBaseAttrProvider.Instance.GetDataById(vWorldBoss.Param);
        if (null == rbData)
        {
            return;
        }
        bool IsDead = m_BossData.IsBossDie(vWorldBoss.Id);

        Transform child = trans.Find("Level");
        if (child != null)
        {
            UIManager.SetLabel(child.GetComponent<UILabel>(), "Lv." + rbData.Level);
        }
        child = trans.Find("Container");
        if (child != null)
        {
            UIEventListener.Get(child.gameObject).onClick = OnGotoWorldBossBtnClick;
        }
        child = trans.Find("Name");
        if (child != null)
        {
            UIManager.SetLabel(child.GetComponent<UILabel>(), rbData.Name);
        }
        child = trans.Find("Time");
        if (child != null)
        {
            child.gameObject.SetActive(IsDead);
            if (IsDead)
            {
                var vLabel = child.GetComponent<UILabel>();
                if (vLabel != null)
                {
                    if (vWorldBoss.RefreshType == 3)
                    {
                        UIManager.SetLabel(vLabel, StrDictionary.GetClientDictionaryString(11184));
                    }
                    else
                    {
                        long bossRespawnTime = m_BossData.GetBossRespawnTime(vWorldBoss.Id);
                        UIManager.SetLabel(vLabel, UITool.GetLeftTimeString(bossRespawnTime));
                        // The `Contains` check avoids adding a label twice when a row is refreshed
                        // again before it respawns.
                        if (!m_lstTime.Contains(vLabel))
                        {
                            m_lstTime.Add(vLabel);
                        }
                    }
                }
            }
        }
        child = trans.Find("Alive");
        if (child != null)
        {
            child.gameObject.SetActive(!IsDead);
        }
        child = trans.Find("EquipOrder");
        if (child != null)
        {
            child.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(vWorldBoss.EquipmentOorder);
        }
    }

    /// <summary>
    /// Finds the row by its boss-Id name and moves the shared effect under it; the effect stays
    /// where it was if no row matches.
    /// </summary>
    public void SetEffect(int nWorldBossId)
    {
        Transform find = m_ListTr.Find(nWorldBossId.ToString());
        if (null == find)
        {
            return;
        }
        m_EffectRoot.gameObject.SetActive(true);
        m_EffectRoot.parent = find;
        m_EffectRoot.localPosition = Position;
        m_EffectRoot.localScale = Scale;
    }

    private List<UILabel> m_lstTime;
    private void UpdateCountDownTime()
    {
        // Walks backwards so `RemoveAt` does not shift entries that have not been visited yet.
        for (int i = m_lstTime.Count - 1; i >= 0; i--)
        {
            UILabel vLabel = m_lstTime[i];
            if (!vLabel.gameObject.activeSelf)
            {
                m_lstTime.RemoveAt(i);
                continue;
            }
            // The label's parent is the boss row, whose name holds the boss Id.
            var vTransform = vLabel.transform.parent;
            int bossId = -1;
            if (!int.TryParse(vTransform.name, out bossId))
            {
                m_lstTime.RemoveAt(i);
                continue;
            }
            if (bossId < 0)
            {
                m_lstTime.RemoveAt(i);
                continue;
            }
            long refreshTime = m_BossData.GetBossRespawnTime(bossId);
            // Once the respawn time has passed, the row is redrawn from the table and the label
            // stops being ticked; otherwise only the remaining-time text is refreshed.
            if (refreshTime < ServerTimeHelper.CurServerTime)
            {
                FB_WorldBoss vWorldBoss = FB_WorldBossProvider.Instance.GetDataById(bossId);
                if (vWorldBoss != null)
                {
                    ResetBossUnit(vTransform, vWorldBoss);
                }
                m_lstTime.RemoveAt(i);
            }
            else
            {
                UIManager.SetLabel(vLabel, UITool.GetLeftTimeString(refreshTime));
            }
        }
    }

    /// <summary>
    /// Sets the capture hint text by the player's camp; any other camp value leaves the label
    /// unchanged.
    /// </summary>
    void SetFlagPanel()
    {
        if (m_ShenYuData.Camp == (int)ESceneCamp.eSCAMP_RED)
        {
            UIManager.SetLabel(m_Capture, StrDictionary.GetClientDictionaryString(99258));
        }
        else if (m_ShenYuData.Camp == (int)ESceneCamp.eSCAMP_YELLOW)
        {
            UIManager.SetLabel(m_Capture, StrDictionary.GetClientDictionaryString(99271));
        }
        else if (m_ShenYuData.Camp == (int)ESceneCamp.eSCAMP_BLUE)
        {
            UIManager.SetLabel(m_Capture, StrDictionary.GetClientDictionaryString(99259));
        }
    }

    /// <summary>
    /// Chooses the flag sprite by owning camp, and any unlisted camp value falls back to
    /// "Flag_Occupation".
    /// </summary>
    private void SetFlag(GameObject vObj, int nCamp)
    {
        Transform flagSpr = vObj.transform.Find("FlagSpr");
        if (flagSpr != null)
        {
            UISprite vSprite = flagSpr.GetComponent<UISprite>();
            switch ((ESceneCamp)nCamp)
            {
                case ESceneCamp.eSCAMP_RED:
                    vSprite.spriteName = "Flag_Red";
                    break;
                case ESceneCamp.eSCAMP_YELLOW:
                    vSprite.spriteName = "Flag_Yellow";
                    break;
                case ESceneCamp.eSCAMP_BLUE:
                    vSprite.spriteName = "Flag_Blue";
                    break;
                case ESceneCamp.eSCAMP_NONE:
                default:
                    vSprite.spriteName = "Flag_Occupation";
                    break;
            }
        }
    }
    GameObject[] m_FlagLimpid;
    /// <summary>
    /// Flag data index i maps to child i of `m_FlagList`. For 300000 server-time units after
    /// `CaptureTime`, the overlay is shown and its fill shrinks linearly. For example, 60000 units
    /// after capture the fill is 240000/300000 = 0.8. After that window the overlay is hidden.
    /// </summary>
    void UpdateFlagLock()
    {
        if (!m_FlagPanel.activeSelf)
        {
            return;
        }
        var flagDataList = m_ShenYuData.FlagData;
        for (int i = 0; i < flagDataList.Count; i++)
        {
            if (m_FlagList.GetChild(i).gameObject != null)
            {
                bool IsLimpid = flagDataList[i].CaptureTime + 300000L >
                                      ServerTimeHelper.CurServerTime;
                if (IsLimpid)
                {
                    m_FlagLimpid[i].SetActive(true);
                    float timer = (flagDataList[i].CaptureTime + 300000L - ServerTimeHelper.CurServerTime) / 300000f;
                    m_FlagLimpid[i].GetComponent<UISprite>().fillAmount = timer;
                }
                else if (!IsLimpid)
                {
                    m_FlagLimpid[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Handles a boss-state event. It redraws only the row named with that Id, and only when the
    /// boss panel is open and the boss belongs to the current scene, then refreshes the challenge
    /// count.
    /// </summary>
    void UpdateBossState(int nId)
    {
        if (!m_BossPanel.activeSelf)
        {
            return;
        }
        FB_WorldBoss vWorldBoss = FB_WorldBossProvider.Instance.GetDataById(nId);
        if (null == vWorldBoss)
        {
            return;
        }
        var nCurSceneClassId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        if (vWorldBoss.SceneID != nCurSceneClassId)
        {
            return;
        }
        int bossId = -1;
        for (int i = 0; i < m_ListTr.childCount; i++)
        {
            var trans = m_ListTr.GetChild(i);
            if (int.TryParse(trans.name, out bossId) && bossId == nId)
            {
                ResetBossUnit(trans, vWorldBoss);
                break;
            }
        }
        InitTirelabel();
    }

    /// <summary>
    /// Repaints each flag by its camp, pairing data index i with child i of `m_FlagList`.
    /// </summary>
    void UpdateFlagDate()
    {
        if (!m_FlagPanel.activeSelf)
        {
            return;
        }
        List<SMDShenYuFlagData> lstFlagData = m_ShenYuData.FlagData;
        GameObject vObj = null;
        for (int i = 0; i < lstFlagData.Count; i++)
        {
            vObj = m_FlagList.GetChild(i).gameObject;
            if (null != vObj)
            {
                SetFlag(vObj, lstFlagData[i].Camp);
            }
        }
    }

    private void UpdateFlagSelectEffect()
    {
        m_FlagEffect.SetActive(false);
    }

    /// <summary>
    /// `vObj` is the clicked child, so its parent is compared with the two tab transforms. The
    /// chosen panel is activated before it is filled, because `UpdateBossDate` and `UpdateFlagDate`
    /// return early while their panel is inactive.
    /// </summary>
    public void BtnOnClick(GameObject vObj)
    {
        SetAllPanelFalse();
        vObj = vObj.transform.parent.gameObject;
        if (vObj.transform == m_BossBtn)
        {
            m_BossPanel.SetActive(true);
            SetRightBtnTrue(m_BossBtn);

            UpdateBossDate();
        }
        else if (vObj.transform == m_FlagBtn)
        {
            m_FlagPanel.SetActive(true);
            SetRightBtnTrue(m_FlagBtn);
            SetFlagPanel();
            UpdateFlagDate();
        }
    }

    private void SetAllPanelFalse()
    {
        m_BossPanel.SetActive(false);
        m_FlagPanel.SetActive(false);
        SetRightBtnFalse(m_BossBtn);
        SetRightBtnFalse(m_FlagBtn);
    }

    /// <summary>
    /// Each tab has "ActiveBtn" and "InActiveBtn" children that are toggled as a pair.
    /// </summary>
    void SetRightBtnFalse(Transform vTras)
    {
        vTras.Find("ActiveBtn").gameObject.SetActive(false);
        vTras.Find("InActiveBtn").gameObject.SetActive(true);
    }

    void SetRightBtnTrue(Transform vTras)
    {
        vTras.Find("ActiveBtn").gameObject.SetActive(true);
        vTras.Find("InActiveBtn").gameObject.SetActive(false);
    }

    /// <summary>
    /// The click arrives on the row's "Container" child, so the boss Id is read from its parent's
    /// name. A name that does not parse is ignored.
    /// </summary>
    public void OnGotoWorldBossBtnClick(GameObject go)
    {
        go = go.transform.parent.gameObject;
        int nWorldBossId = -1;
        if (!int.TryParse(go.name, out nWorldBossId))
        {
            return;
        }
        SetEffect(nWorldBossId);
        m_BossData.RequestGotoWorldBoss(nWorldBossId, null);
    }

    /// <summary>
    /// The flag's name is its child index. Its minimap entry gives the target position, and
    /// auto-pathing is started toward that point in scene 982.
    /// </summary>
    private void OnFlagBtnClick(GameObject go)
    {
        int flagId = -1;
        if (!int.TryParse(go.name, out flagId))
        {
            return;
        }

        if (flagId < 0)
        {
            return;
        }
        FB_MiniMap endMiniData =
            FB_MiniMapProvider.Instance.GetDataById(m_MiniMapFlagId + flagId);

        if (null != endMiniData)
        {
            AutoSearchPoint point = new AutoSearchPoint(982,
                new Vector3(endMiniData.PosX, endMiniData.PosY, endMiniData.PosZ), -1);
            AutoSearch.PathSearchDelegate searchCallBack = null;
            GameManager.gameManager.AutoSearch.BuildPath(point, true, true, 0f, searchCallBack, new object[2]);
        }
    }
}
