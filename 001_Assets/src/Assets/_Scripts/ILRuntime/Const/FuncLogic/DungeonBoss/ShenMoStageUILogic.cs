/*
 * Drives a world-boss stage list for the current scene class, with one row per matching
 * FB_WorldBoss config, showing level, name, alive state, respawn countdown and a
 * remaining-challenge label. Awake binds the attribute-list objects, sets up the hidden highlight
 * effect and a timer, then registers the events that rebuild the list (Init) or refresh one row
 * (ResetBossInfo). Rows are named by boss config Id, and that name is how clicks, SetEffect, the
 * countdown loop and ResetBossInfo find a row again. m_lstTime holds the Time labels of dead
 * bosses; Update ticks them and refreshes a row once its respawn time has passed.
 */
using System.Collections.Generic;
using Games.Global;
using Shark;
using UnityEngine;

public class ShenMoStageUILogic : ComponentBase
{
    /// <summary>
    /// Clip-region height and scroll-view offset applied by Init; together with ListOffsetY they
    /// place the grid at y = 240 / 2 - 30 / 2 = 105.
    /// </summary>
    private float HomeSizeY = 240f;
    private float HomeOffsetY = 15f;
    private float WorldSizeY = 274f;
    private float WorldOffsetY;
    private float ListOffsetY = 30f;

    private GameObject Desc;
    private UIGrid List;
    private GameObject BossUnit;
    private UIPanel Panel;
    private UIScrollView ScrollView;
    private GameObject EffectRoot;
    private GameObject EffectPrefab;
    private UILabel m_challengNum;

    /// <summary>
    /// Time labels of dead bosses that Update re-renders each tick; entries are dropped once
    /// inactive, unparsable or expired.
    /// </summary>
    private List<UILabel> m_lstTime = new List<UILabel>();

    /// <summary>
    /// Local scale and position given to EffectRoot when SetEffect re-parents it under a boss row.
    /// </summary>
    private Vector3 Scale = new Vector3(0.995f, 0.45f, 1f);
    private Vector3 Position = new Vector3(0f, 16.5f, 0f);
    private WorldBossData BossData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WorldBossData;
        }
    }

    /// <summary>
    /// The highlight effect is created once under EffectRoot with a reset local transform, and the
    /// root stays hidden until SetEffect or ShowEffectRoot activates it; OnEnable is called here so
    /// the event handlers are registered, and OnDestroy mirrors this by calling OnDisable.
    /// </summary>
    public override void Awake()
    {
        InitAttr();

        GameObject effect = GameObject.Instantiate(this.EffectPrefab, this.EffectRoot.transform);
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localRotation = Quaternion.identity;
        effect.transform.localScale = Vector3.one;

        this.EffectRoot.gameObject.SetActive(false);

        CreateUpdateTimer(UpdateTimerType.OneThousand);

        OnEnable();
    }

    /// <summary>
    /// Relies on the attribute list's order: grid, panel plus scroll view on the same object,
    /// effect root, effect prefab, description, row template, and the first label as the
    /// challenge-count text.
    /// </summary>
    private void InitAttr()
    {
        AttributeList attList = GetAttrList();
        List<GameObject> goList = attList.m_lstGameObj;

        List = goList[0].GetComponent<UIGrid>();
        Panel = goList[1].GetComponent<UIPanel>();
        ScrollView = goList[1].GetComponent<UIScrollView>();
        EffectRoot = goList[2];
        EffectPrefab = goList[3];
        Desc = goList[4];
        BossUnit = goList[5];
        m_challengNum = attList.m_lstLabel[0];
    }

    public void ShowEffectRoot(bool bShow)
    {
        if (this.EffectRoot != null)
        {
            this.EffectRoot.SetActive(bShow);
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BossInfoChanged, this.ResetBossInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_InitBossInfo, this.Init);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_WorldBossRefresh, this.OnRefreshWorldBoss);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BossInfoChanged, this.ResetBossInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitBossInfo, this.Init);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_WorldBossRefresh, this.OnRefreshWorldBoss);
        m_lstTime.Clear();
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    public override void Update()
    {
        UpdateCountDownTime();
    }

    /// <summary>
    /// The clicked object is a row whose name was set to the boss Id in InitBossList; a name that
    /// does not parse sends no request.
    /// </summary>
    public void OnGotoWorldBossBtnClick(GameObject go)
    {
        int nWorldBossId = -1;
        if (!int.TryParse(go.name, out nWorldBossId))
        {
            return;
        }

        this.BossData.RequestGotoWorldBoss(nWorldBossId, null);
    }

    /// <summary>
    /// Moves the single shared EffectRoot under the row named after the boss Id, so only one row is
    /// highlighted at a time; nothing changes if that row is absent.
    /// </summary>
    public void SetEffect(int nWorldBossId)
    {
        if (this.List == null)
        {
            return;
        }

        Transform tTrans = this.List.transform.Find(nWorldBossId.ToString());
        if (tTrans == null)
        {
            return;
        }

        this.EffectRoot.SetActive(true);
        this.EffectRoot.transform.parent = tTrans;
        this.EffectRoot.transform.localPosition = this.Position;
        this.EffectRoot.transform.localScale = this.Scale;
    }

    private void OnRefreshWorldBoss(int nSceneId)
    {
        Init();
    }

    /// <summary>
    /// Rebuilds the whole view for the current scene class; it runs on the init event and on every
    /// world boss refresh.
    /// </summary>
    public void Init()
    {
        int nClassId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;

        //判断是否是神魔悬赏或高级或特级，用于界面调整
        bool bWorld = false;
        FB_SceneClass tCfg = FB_SceneClassProvider.Instance.GetDataById(nClassId);
        // Config type 6 marks the layout variant, except class 114, which keeps the default;
        // bWorld shows Desc and hides the challenge-count label.
        if (tCfg != null && tCfg.Type == 6 && nClassId != 114)
        {
            bWorld = true;
        }

        //调整防护罩高度
        Panel.clipOffset = Vector2.zero;
        Vector4 clipRegion = Panel.baseClipRegion;
        clipRegion.w = HomeSizeY;
        Panel.baseClipRegion = clipRegion;

        //调整列表位置
        Vector3 svPosition = ScrollView.transform.localPosition;
        svPosition.y = HomeOffsetY;
        ScrollView.transform.localPosition = svPosition;

        Vector3 listPosition = List.transform.localPosition;
        listPosition.y = HomeSizeY / 2f - ListOffsetY / 2f;
        List.transform.localPosition = listPosition;

        Desc.SetActive(bWorld);
        m_challengNum.gameObject.SetActive(!bWorld);

        InitBossList(nClassId);
        InitTirelabel(nClassId);
    }

    private void InitTirelabel(int sceneId)
    {
        FB_WorldBoss data = GetTiredData(sceneId);
        if (data != null)
        {
            int tired = 0;
            // Returns the current count and gives the limit through the out parameter; with a
            // limit of 5 and a count of 3, the remainder is 2 and string 2002503 is used, while a
            // count of 5 or more selects 2002504 (a count of 6 gives a remainder of -1).
            int currCount = BossData.GetWorldBossTireCount(data.Tired, out tired);
            int remainder = tired - currCount;
            string tireText = "";
            if (currCount < tired)
            {
                tireText = StrDictionary.GetClientDictionaryString(2002503, remainder, tired);
            }
            else
            {
                tireText = StrDictionary.GetClientDictionaryString(2002504, remainder, tired);
            }
            UIManager.SetLabel(m_challengNum, tireText);
        }
    }

    /// <summary>
    /// Returns the first Type 0 config for the given id, or null, in which case the label is left
    /// unchanged; callers pass the scene class id.
    /// </summary>
    private FB_WorldBoss GetTiredData( int sceneId)
    {
        List<FB_WorldBoss> listBoss = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < listBoss.Count; i++)
        {
            if (listBoss[i].SceneID == sceneId && listBoss[i].Type == 0 )
            {
                return listBoss[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Rows are reused by position and only instantiated from BossUnit when the grid has too few
    /// children; any rows beyond the last match are hidden instead of destroyed.
    /// </summary>
    private void InitBossList(int sceneId)
    {
        m_lstTime.Clear();

        int nIndex = 0;
        List<FB_WorldBoss> listBoss = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < listBoss.Count; i++)
        {
            if (listBoss[i].SceneID == sceneId && listBoss[i].Type == 0 )
            {
                GameObject child = null;
                //装备令
                if (sceneId == 981 || sceneId == 985)
                {
                    if (listBoss[i].RefreshLevel != GameManager.gameManager.PlayerDataPool.OtherWorldData.ShenYuLevel
                           || FB_RoleBaseAttrProvider.Instance.GetDataById(listBoss[i].Param) == null)
                    {
                        //不在这一组boss里
                        continue;
                    }
                }
                if (nIndex < this.List.transform.childCount)
                {
                    child = this.List.transform.GetChild(nIndex).gameObject;
                }
                if (child == null)
                {
                    child = GameObject.Instantiate(this.BossUnit, this.List.transform);
                }
                nIndex = nIndex + 1;
                child.name = listBoss[i].Id.ToString();

                UIButton tBtn = child.transform.Find("Container").GetComponent<UIButton>();
                if (tBtn != null)
                {
                    // The handler list is cleared first because reused rows would otherwise stack
                    // a handler on each rebuild.
                    tBtn.onClick.Clear();
                    tBtn.onClick.Add(new EventDelegate(this.OnGotoWorldBossBtnClick, child));
                }

                child.SetActive(true);
                this.ResetBossUnit(child.transform, listBoss[i]);
            }
        }
        for (int i = nIndex; i < this.List.transform.childCount; ++i)
        {
            this.List.transform.GetChild(i).gameObject.SetActive(false);
        }
        this.List.Reposition();
        this.ScrollView.ResetPosition();
    }

    /// <summary>
    /// Skips the whole row when Param has no role attribute entry, so such a row keeps its previous
    /// contents.
    /// </summary>
    private void ResetBossUnit(Transform trans, FB_WorldBoss vWorldBoss)
    {
        FB_RoleBaseAttr data = FB_RoleBaseAttrProvider.Instance.GetDataById(vWorldBoss.Param);
        if (data == null)
        {
            return;
        }

        bool isDead = BossData.IsBossDie(vWorldBoss.Id);

        //等级
        Transform tTrans = trans.Find("Level");
        if (tTrans != null)
        {
            UIManager.SetLabel(tTrans.GetComponent<UILabel>(), "Lv." + data.Level);
        }

        //名称
        tTrans = trans.Find("Name");
        if (tTrans != null)
        {
            UIManager.SetLabel(tTrans.GetComponent<UILabel>(), data.Name);
        }

        //倒计时
        tTrans = trans.Find("Time");
        if (tTrans != null)
        {
            tTrans.gameObject.SetActive(isDead);
            if (isDead)
            {
                UILabel label = tTrans.GetComponent<UILabel>();
                if (label != null)
                {
                    // Class / 100 selects the text: 605 gives 6, and 1303 gives 13 with last digit
                    // 3, and both show fixed string 11184 with no countdown; any other class shows
                    // the respawn time and is tracked for ticking.
                    int nType = vWorldBoss.Class / 100;
                    if (nType == 6 || nType == 13 && vWorldBoss.Class % 10 == 3)
                    {
                        UIManager.SetLabel(label, StrDictionary.GetClientDictionaryString(11184));
                    }
                    else
                    {
                        long time = BossData.GetBossRespawnTime(vWorldBoss.Id);
                        UIManager.SetLabel(label, UITool.GetLeftTimeString(time));
                        // The Contains check keeps a label from being ticked twice when a row is
                        // refreshed again while still dead.
                        if (!m_lstTime.Contains(label))
                        {
                            m_lstTime.Add(label);
                        }
                    }
                }
            }
        }

        //可击杀
        tTrans = trans.Find("Alive");
        if (tTrans != null)
        {
            tTrans.gameObject.SetActive(!isDead);
        }

        //类型
        tTrans = trans.Find("Type");
        if (tTrans != null)
        {
            tTrans.gameObject.SetActive(false);
        }

        tTrans = trans.Find("Type2");
        if (tTrans != null)
        {
            tTrans.gameObject.SetActive(false);
        }

        //装备令阶数
        tTrans = trans.Find("EquipOrder");
        if (tTrans != null)
        {
            tTrans.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1672060, vWorldBoss.EquipmentOorder);
        }
    }

    /// <summary>
    /// Iterates backwards so RemoveAt does not skip the next entry.
    /// </summary>
    private void UpdateCountDownTime()
    {
        for (int i = m_lstTime.Count - 1; i >= 0; i--)
        {
            UILabel labelTime = m_lstTime[i];
            if (!labelTime.gameObject.activeSelf)
            {
                m_lstTime.RemoveAt(i);
                continue;
            }

            // The label's parent is the row, whose name holds the boss Id.
            Transform tTrans = labelTime.transform.parent;

            int nWorldBossId = -1;
            if (!int.TryParse(tTrans.name, out nWorldBossId))
            {
                m_lstTime.RemoveAt(i);
                continue;
            }
            if (nWorldBossId < 0)
            {
                m_lstTime.RemoveAt(i);
                continue;
            }

            long time = BossData.GetBossRespawnTime(nWorldBossId);

            // Once the respawn time is earlier than server time, the row is redrawn from config
            // and the label stops being ticked.
            if (time < ServerTimeHelper.CurServerTime)
            {
                FB_WorldBoss tCfg = FB_WorldBossProvider.Instance.GetDataById(nWorldBossId);
                if (tCfg != null)
                {
                    ResetBossUnit(tTrans, tCfg);
                }

                m_lstTime.RemoveAt(i);
                continue;
            }

            UIManager.SetLabel(labelTime, UITool.GetLeftTimeString(time));
        }
    }

    /// <summary>
    /// Ignores bosses outside the current scene class, refreshes only the row whose name equals the
    /// Id, and always refreshes the challenge-count label afterwards.
    /// </summary>
    private void ResetBossInfo(int nId)
    {
        FB_WorldBoss tCfg = FB_WorldBossProvider.Instance.GetDataById(nId);
        if (tCfg == null)
        {
            return;
        }

        int nClassId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        if (tCfg.SceneID != nClassId)
        {
            return;
        }

        int nTempId = -1;
        for (int i = 0; i < this.List.transform.childCount; ++i)
        {
            Transform child = this.List.transform.GetChild(i);
            if (int.TryParse(child.name, out nTempId) && nTempId == nId)
            {
                ResetBossUnit(child, tCfg);
                break;
            }
        }

        InitTirelabel(nClassId);
    }
}
