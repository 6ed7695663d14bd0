/*
 * Drives the in-scene panel for the 魔象崖 boss scenes: a scene-point progress bar, a scrollable list
 * of the current scene's bosses with alive, dead and respawn-countdown states, a highlight effect,
 * and a countdown to leaving the scene. Awake resolves the nodes through InitAttr, instantiates
 * the effect under EffectRoot and hides it, then calls OnEnable itself to register the event
 * handlers. Those handlers either rebuild the whole list (Init), redraw one boss unit, refresh the
 * point bar or mark personal bosses dead. Update, gated by isShow, polls m_TimeDic for respawn
 * countdowns and the static MXYEndTime for the leave countdown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shark;
using UnityEngine;

/// <summary>
/// 魔象崖关卡UI逻辑
/// </summary>
public class MoXiangYaStageUILogic : ComponentBase
{
    /// <summary> 进度条 </summary>
	private UIProgressBar Bar;
    /// <summary> 数量文本</summary>
	private UILabel ValueLabel;
    /// <summary> 关卡时间</summary>
    private UILabel TimeLabel;
    /// <summary> 特效根节点</summary>
	private GameObject EffectRoot;
    /// <summary> 特效对象</summary>
	private GameObject EffectPrefab;
    /// <summary> 滚动Boss列表</summary>
	private UIGrid List;
    /// <summary> 滚动容器</summary>
	private UIScrollView ScrollView;
    /// <summary> 剩余时间提示框</summary>
	private GameObject TimePanel;
    /// <summary> Boss单元</summary>
	private GameObject BossUnit;
    /// <summary>
    /// Maps a boss Id to the "Time" label of its list unit. ResetBossUnit adds an entry only for a
    /// boss that is dead while in a challenge scene. Init clears the map before each rebuild, and
    /// UpdateCountDownTime skips entries whose label is hidden.
    /// </summary>
    private Dictionary<int, UILabel> m_TimeDic = new Dictionary<int, UILabel>();
    /// <summary> 数量統計</summary>
	private int Count;
    /// <summary> 特效缩放</summary>
	private Vector3 Scale = new Vector3(1, 0.4f, 1);
    /// <summary> 特效位置</summary>
	private Vector3 Position = new Vector3(0, 16f, 0f);
    /// <summary>
    /// Read from the player data pool on every access rather than cached, so it always reflects the
    /// current pool object.
    /// </summary>
    private WorldBossData BossData
    {
        get { return GameManager.gameManager.PlayerDataPool.WorldBossData; }
    }
    /// <summary>
    /// Text for the "Die" label outside the personal boss scenes; m_Str2 is used inside them. Both
    /// are loaded once in Awake.
    /// </summary>
    private string m_Str1;
    private string m_Str2;

    public override void Awake()
	{
        m_Str1 = StrDictionary.GetClientDictionaryString(11184);
        m_Str2 = StrDictionary.GetClientDictionaryString(46009);
        // Must run before the instantiation below, because EffectPrefab and EffectRoot come from
        // the attribute list.
        InitAttr();
        // The effect is parented to EffectRoot with its local transform reset, so it sits at the
        // root's origin. The root stays hidden until SetEffect or ShowEffectRoot turns it on.
        var effect = GameObject.Instantiate(EffectPrefab, EffectRoot.transform);
		effect.transform.localPosition = Vector3.zero;
		effect.transform.localRotation = Quaternion.identity;
		effect.transform.localScale = Vector3.one;
		EffectRoot.SetActive(false);
        // Called directly so the event handlers are registered and isShow is set as soon as the
        // component wakes.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

	public void ShowEffectRoot(bool bShow)
	{
		if (EffectRoot != null) 
		{
			EffectRoot.SetActive (bShow);
		}
	}

    /// <summary>
    /// 初始化属性列表
    /// </summary>
    private void InitAttr()
    {
        // Looked up by fixed paths: BossUnit is the template row that InitBossList clones when the
        // grid runs out of children.
        TimePanel = transform.Find("TimePanel").gameObject;
        BossUnit = transform.Find("Target/Scroll View/List/BossUnit").gameObject;
        // The attribute list order is fixed: objects 0..4 are bar, effect root, grid, scroll view
        // and effect prefab; labels 0 and 1 are the point and time labels.
        AttributeList attrList = GetAttrList();
        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        Bar = lstGameObj[0].GetComponent<UIProgressBar>();
        EffectRoot = lstGameObj[1];
        List = lstGameObj[2].GetComponent<UIGrid>();
        ScrollView = lstGameObj[3].GetComponent<UIScrollView>();
        EffectPrefab = lstGameObj[4];
        ValueLabel = attrList.m_lstLabel[0];
        TimeLabel = attrList.m_lstLabel[1];
    }

    public override void OnEnable()
    {
        // An expired leave time is reset to -1 so ResetTimeLabel stops showing the panel.
        if (MXYEndTime < ServerTimeHelper.CurServerTime)
        {
            MXYEndTime = -1;
            TimePanel.SetActive(false);
        }

        // Forces the next ResetTimeLabel call to rewrite the label even if the second count has
        // not changed.
        nTime1 = -1;
		CEventManager.Instance.RegisterEvent(EEventType.Event_ScenePointChanged, InitScenePoint);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BossInfoChanged, ResetBossInfo);
		CEventManager.Instance.RegisterEvent(EEventType.Event_InitBossInfo, Init);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_WorldBossRefresh, OnRefreshWorldBoss);
		CEventManager.Instance.RegisterEvent(EEventType.Event_MXYPersonBossRefresh, SetPersonBossDie);
        isShow = true;
    }

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_ScenePointChanged, InitScenePoint);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BossInfoChanged, ResetBossInfo);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitBossInfo, Init);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_WorldBossRefresh, OnRefreshWorldBoss);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_MXYPersonBossRefresh, SetPersonBossDie);
        isShow = false;
    }

    bool isShow = false;
    public override void Update()
    {
        // Nothing is polled between OnDisable and the next OnEnable.
        if (!isShow) return;
        UpdateCountDownTime();
        ResetTimeLabel();      
    }

    /// <summary>
    /// 前往世界Boss按鈕点击
    /// </summary>
    /// <param name="go"></param>
    public void OnGotoWorldBossBtnClick(GameObject go)
    {
        int key = -1;
        // Unit objects are named with the boss Id by InitBossList, so a name that does not parse
        // means the object is not a boss unit and the click is ignored.
        if (!int.TryParse(go.name, out key))
        {
            return;
        }
        BossData.RequestGotoWorldBoss(key);
    }
	/// <summary>
	/// 设置效果
	/// </summary>
	/// <param name="nWorldBossId"></param>
	public void SetEffect(int nWorldBossId)
	{
        if (List == null)
        {
            return;
        }
		// Finds the unit by its Id name and moves EffectRoot onto it, offset by Position (0, 16,
		// 0) and flattened by Scale (1, 0.4, 1). Unknown Ids leave the effect where it was.
		Transform trans = List.transform.Find(nWorldBossId.ToString());
		if (trans == null)
		{
            return;
		}
		EffectRoot.gameObject.SetActive(true);
		EffectRoot.transform.parent = trans;
		EffectRoot.transform.localPosition = Position;
		EffectRoot.transform.localScale = Scale;
	}

    public void Init()
    {
        // Cleared first so that only bosses that are still dead re-register countdown labels
        // during the rebuild. The panel is hidden afterwards, but ResetTimeLabel turns it back on
        // while MXYEndTime is set.
        m_TimeDic.Clear();
        InitBossList();
        InitScenePoint();
        TimePanel.SetActive(false);
    }

	/// <summary>
	/// 初始化人物数量信息
	/// </summary>
	private void InitScenePoint()
	{
		Count = GameManager.gameManager.PlayerDataPool.ScenePoint;
		// Shows the remaining points out of 100 and clamps at zero. For example, ScenePoint 30
		// gives "70/100" with the bar at 0.7, while ScenePoint 120 gives "0/100" with the bar at
		// 0.
		int remainPoint = Mathf.Max(0, 100 - GameManager.gameManager.PlayerDataPool.ScenePoint);
		float schedule = (remainPoint / 100f);
		UIManager.SetLabel(ValueLabel, remainPoint.ToString() + "/100");
		Bar.Set(schedule, true);
	}

    /// <summary>
    /// 初始化Boss列表
    /// </summary>
    private void InitBossList()
    {
        // Only bosses configured for the current scene class are listed, and only those with Type
        // 0 get a unit.
        var bossList = FB_WorldBossProvider.Instance.ListData
            .Where(x => x.SceneID == GameManager.gameManager.PlayerDataPool.CurSceneClassId);
        int count = 0;
        foreach (var item in bossList)
        {
            if (item.Type == 0)
            {
                GameObject go = null;
                // Existing grid children are reused by index and new ones are cloned from BossUnit
                // only when needed. Each reused child is renamed to its new boss Id.
                if (count < List.transform.childCount)
                {
                    go = List.transform.GetChild(count).gameObject;
                }
                if (go == null)
                {
                    go = GameObject.Instantiate(BossUnit, List.transform);
                }
                var btn = go.transform.Find("Container").GetComponent<UIButton>();
                if (btn != null)
                {
                    // Cleared before adding so that a reused unit does not collect a second click
                    // handler on every rebuild.
                    btn.onClick.Clear();
                    btn.onClick.Add(new EventDelegate(OnGotoWorldBossBtnClick, go));
                }
                ++count;
                go.name = item.Id.ToString();
                go.SetActive(true);
                ResetBossUnit(go.transform, item);
            }
        }
        // Children beyond the number of listed bosses are hidden rather than destroyed, so later
        // rebuilds can reuse them.
        for (int i = count; i < List.transform.childCount; i++)
        {
            List.transform.GetChild(i).gameObject.SetActive(false);
        }
        // The grid is re-laid out after children change, and the scroll view is reset to its
        // start.
        List.Reposition();
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// 是否在魔象崖BOSS内
    /// </summary>
    /// <returns></returns>
    private bool IsInChallengeMXY()
    {
        int sceneClassId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        // Scene class ids 102 and 103 are the only ones for which respawn countdowns are shown and
        // polled.
        return sceneClassId == 102 || sceneClassId == 103;
    }

    /// <summary>
    /// 是否在魔象崖Boss内
    /// </summary>
    /// <returns></returns>
    private bool IsInPersonMXY()
    {
        int sceneClassId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        return sceneClassId == 105 || sceneClassId == 106;
    }

    /// <summary>
    /// 是否在魔象崖(BOSS副本)内
    /// </summary>
    /// <returns></returns>
    private bool IsInMoXiangYa()
    {
        // True for any of the four scene class ids tested by the two helpers above.
        return IsInChallengeMXY() || IsInPersonMXY();
    }

    private void ResetBossUnit(Transform trans, FB_WorldBoss vWorldBoss)
    {
        // The boss config's Param is used as the role attribute Id for level and name. If no such
        // row exists, the unit keeps whatever it showed before.
        FB_RoleBaseAttr pRoleBaseAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(vWorldBoss.Param);
        if (pRoleBaseAttr == null)
        {
            return;
        }

        bool isInMoXiangYa = IsInMoXiangYa();
        bool isMXYBossSCene = IsInChallengeMXY();
        bool isPersonalSecen = IsInPersonMXY();
        bool bDie = false;
        // In the personal scenes, death comes from the personal die list; everywhere else it comes
        // from BossData.IsBossDie.
        if (isPersonalSecen)
        {
            bDie = BossData.MXYPersonBossDieList.Contains(vWorldBoss.Id);
        }
        else
        {
            bDie = BossData.IsBossDie(vWorldBoss.Id);
        }
        var go = trans.Find("Level");
        if (go != null)
        {
            UIManager.SetLabel(go.GetComponent<UILabel>(), "Lv." + pRoleBaseAttr.Level);
        }
        go = trans.Find("Name");
        if (go != null)
        {
            UIManager.SetLabel(go.GetComponent<UILabel>(), pRoleBaseAttr.Name);
        }
        go = trans.Find("Time");
        if (go != null)
        {
            // The countdown shows only for a dead boss in a challenge scene. Its label is then
            // registered in m_TimeDic so UpdateCountDownTime keeps it ticking.
            go.gameObject.SetActive(bDie && isMXYBossSCene);
            if (bDie && isMXYBossSCene)
            {
                UILabel lab = go.GetComponent<UILabel>();
                if (lab != null)
                {
                    var endTime = BossData.GetBossRespawnTime(vWorldBoss.Id);
                    UIManager.SetLabel(lab, UITool.GetLeftTimeString(endTime));
                    m_TimeDic[vWorldBoss.Id] = lab;
                }
            }
        }
        go = trans.Find("Die");
        if (go != null)
        {
            // In personal scenes the Die label shows m_Str2 whenever the boss is dead. Elsewhere
            // it shows m_Str1 only outside all the scenes above, because challenge scenes show the
            // countdown instead.
            if (isPersonalSecen)
            {
                go.GetComponent<UILabel>().text = m_Str2;
                go.gameObject.SetActive(bDie);
            }
            else
            {
                go.GetComponent<UILabel>().text = m_Str1;
                go.gameObject.SetActive(bDie && isInMoXiangYa == false);
            }
        }
        go = trans.Find("Alive");
        if (go != null)
        {
            go.gameObject.SetActive(bDie == false);
        }
        // AwardType 1 shows Type and AwardType 0 shows Type2; any other value hides both.
        go = trans.Find("Type");
        if (go != null)
        {
            go.gameObject.SetActive(vWorldBoss.AwardType == 1);
        }
        go = trans.Find("Type2");
        if (go != null)
        {
            go.gameObject.SetActive(vWorldBoss.AwardType == 0);
        }
        go = trans.Find("EquipOrder");
        if (go != null)
        {
            go.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1672060, vWorldBoss.EquipmentOorder);
        }
    }
    /// <summary>
    /// 刷新倒计时
    /// </summary>
    private void UpdateCountDownTime()
    {
        // Countdowns are only registered in challenge scenes, so other scenes skip the scan.
        if (!IsInChallengeMXY())
        {
            return;
        }
        // 检查复活时间
        var ator = m_TimeDic.ToList().GetEnumerator();
        while (ator.MoveNext())
        {
            if (ator.Current.Value.gameObject.activeSelf == false)
            {
                continue;
            }
            // Once the respawn time has passed, the whole unit is redrawn from config (the label's
            // parent is the unit), which hides the countdown if the boss is no longer dead.
            // Otherwise only the remaining-time text is updated.
            var leftTime = BossData.GetBossRespawnTime(ator.Current.Key);
            if (leftTime < ServerTimeHelper.CurServerTime)
            {
                var pBossData = FB_WorldBossProvider.Instance.GetDataById(ator.Current.Key);
                if (pBossData != null)
                {
                    ResetBossUnit(ator.Current.Value.transform.parent, pBossData);
                }
            }
            else
            {
                UIManager.SetLabel(ator.Current.Value, UITool.GetLeftTimeString(leftTime));
            }
        }
    }
    /// <summary>
    /// 刷新Boss
    /// </summary>
    /// <param name="nId"></param>
    private void OnRefreshWorldBoss(int nId)
    {
        // The Id is not used: any world boss refresh rebuilds the entire list.
        Init();
    }
    /// <summary>
    /// 设置个人Boss死亡
    /// </summary>
    private void SetPersonBossDie()
    {
        int key = -1;
        // Shows Die and hides Alive on every unit whose Id is in the personal die list. The Die
        // text is not set here, so it keeps what ResetBossUnit assigned.
        for (int i = 0; i < List.transform.childCount; i++)
        {
            var trans = List.transform.GetChild(i);
            if (int.TryParse(trans.name, out key))
            {
                if (BossData.MXYPersonBossDieList.Contains(key))
                {
                    // Outside all the scenes above, the loop stops at the first dead match before
                    // changing anything, so no unit is updated.
                    if (IsInMoXiangYa() == false)
                    {
                        break;
                    }
                    var go = trans.Find("Die");
                    if (go != null)
                    {
                        go.gameObject.SetActive(true);
                    }
                    go = trans.Find("Alive");
                    if (go != null)
                    {
                        go.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    private void ResetBossInfo(int nId)
    {
        // Unknown Ids and bosses belonging to another scene are ignored. Otherwise only the first
        // unit whose name matches the Id is redrawn.
        FB_WorldBoss pBossData = FB_WorldBossProvider.Instance.GetDataById(nId);
        if (pBossData == null)
        {
            return;
        }
        int nSceneId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        if (pBossData.SceneID != nSceneId)
        {
            return;
        }
        int key = -1;
        for (int i = 0; i < List.transform.childCount; i++)
        {
            var trans = List.transform.GetChild(i);
            if (int.TryParse(trans.name, out key))
            {
                if (key == nId)
                {
                   
                    ResetBossUnit(trans, pBossData);
                    break;
                }
            }
        }
    }

    public void InitLeaveTime(long lTime)
    {
        // Stores the end time in server milliseconds. The seconds shown are (end - now) / 1000 + 1
        // using long division, with a minimum of 1. For example, 2500 ms left shows 3.
        MXYEndTime = lTime;
        if (MXYEndTime > ServerTimeHelper.CurServerTime)
        {
            TimePanel.SetActive(true);
            UIManager.SetLabel(TimeLabel, StrDictionary.GetClientDictionaryString(46007,
                Mathf.Max(1, (float)((MXYEndTime - ServerTimeHelper.CurServerTime) / 1000 + 1))));
        }
        else
        {
            TimePanel.SetActive(false);
        }
    }
    /// <summary>
    /// Static, so it is shared by all instances and kept across disable; OnEnable drops it once it
    /// has expired.
    /// </summary>
    public static long MXYEndTime = -1;
    /// <summary>
    /// The whole number of seconds last written to TimeLabel, so the label is only rewritten when
    /// that number changes.
    /// </summary>
    int nTime1 = -1;
    private void ResetTimeLabel()
    {
        // Negative means there is no leave countdown, so the panel is left as it is.
        if (MXYEndTime < 0)
        {
            return;
        }
        TimePanel.SetActive(true);
        // After the end time passes, the value stays clamped at 1 and the panel stays visible
        // until OnEnable resets MXYEndTime.
        float leftT = Mathf.Max(1, (float)((MXYEndTime - ServerTimeHelper.CurServerTime) / 1000 + 1));
        if (nTime1 != (int)leftT)
        {
            nTime1 = (int)leftT;
            UIManager.SetLabel(TimeLabel, StrDictionary.GetClientDictionaryString(46007, leftT));
        }
    }
}
