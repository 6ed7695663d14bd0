/*
 * Builds the scrollable list of challenge bosses for the current scene and keeps each entry's
 * alive state and respawn countdown current. InitBossList turns every Type 0 FB_WorldBoss row of
 * the scene into a unit, reusing grid children and naming each unit after its boss id. The click
 * handler, SetEffect, ResetBossInfo and the countdown update all parse that name back into an id.
 * ResetBossUnit fills one unit and registers its countdown label in m_lstTime, which Update walks.
 * Event_InitBossInfo and Event_WorldBossRefresh rebuild the whole list, while
 * Event_BossInfoChanged refreshes a single unit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataPool;
using Shark;

public class WorldBossStageUILogic : ComponentBase
{
    GameObject Desc;
    UIGrid List;
    Transform ListTr;
    GameObject BossUnit;
    UIPanel Panel;
    UIScrollView ScrollView;
    GameObject EffectRoot;
    GameObject EffectPrefab;
    private UILabel m_challengNum;

    float HomeSizeY = 240;
    float HomeOffsetY = 15;
    float WorldSizeY = 274;
    float WorldOffsetY = 0;
    float ListOffsetY = 30;
    /// <summary>
    /// Countdown labels of dead bosses. The parent transform of each label must be a unit named by
    /// its boss id.
    /// </summary>
    List<UILabel> m_lstTime = new List<UILabel>();

    /// <summary>
    /// Local scale and position that SetEffect gives the selection effect under the chosen unit.
    /// </summary>
    Vector3 Scale = new Vector3(0.995f, 0.45f, 1);
    Vector3 Position = new Vector3(0f, 16.5f, 0);
    /// <summary>
    /// 世界BossInfo信息
    /// </summary>
    private WorldBossData BossData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WorldBossData;
        }
    }
    public override void Awake()
    {
        
        InitAttr();
        // A single instance of the effect prefab lives under EffectRoot; SetEffect moves the root
        // instead of creating new instances.
        GameObject effectObj = UnityEngine.Object.Instantiate(EffectPrefab, EffectRoot.transform) as GameObject;
        effectObj.transform.localPosition = Vector3.zero;
        effectObj.transform.localRotation = Quaternion.identity;
        effectObj.transform.localScale = Vector3.one;
        EffectRoot.gameObject.SetActive(false);
        CreateUpdateTimer(UpdateTimerType.OneThousand);

    }


    private void InitAttr()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> lst = attrList.m_lstGameObj;
        List = lst[0].GetComponent<UIGrid>();
        ListTr = List.transform;
        Panel = lst[1].GetComponent<UIPanel>();
        ScrollView = lst[1].GetComponent<UIScrollView>();
        EffectRoot = lst[2];
        EffectPrefab = lst[3];
	    Desc = lst[4];
        BossUnit = lst[5];
        m_challengNum = attrList.m_lstLabel[0];
        OnEnable();
    }

    public void ShowEffectRoot(bool bShow)
    {
        if (EffectRoot != null)
        {
            EffectRoot.SetActive(bShow);
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BossInfoChanged, ResetBossInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_InitBossInfo, Init);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_WorldBossRefresh, OnRefreshWorldBoss);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BossInfoChanged, ResetBossInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitBossInfo, Init);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_WorldBossRefresh, OnRefreshWorldBoss);
        // Clearing the tracked labels stops countdown updates on units that may be rebuilt before
        // the panel is enabled again.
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

    #region 按钮点击事件
    /// <summary>
    /// Unit names are boss ids set in InitBossList; a name that is not an integer makes the click
    /// do nothing.
    /// </summary>
    public void OnGotoWorldBossBtnClick(GameObject go)
    {
        int id = -1;
        if (!Int32.TryParse(go.name, out id))
        {
            return;
        }

        BossData.RequestGotoWorldBoss(id);
    }

    public void SetEffect(int nWorldBossId)
    {
        if (List == null)
        {
            return;
        }
        // Searches only the grid's direct children by id name. If that boss is not listed for this
        // scene, the effect stays where it was.
        Transform bossTrans = ListTr.Find(nWorldBossId.ToString());
        if (bossTrans == null)
        {
            return;
        }

        EffectRoot.SetActive(true);
        // Reparenting makes the effect follow the unit when the grid repositions or scrolls.
        EffectRoot.transform.parent = bossTrans.transform;
        EffectRoot.transform.localPosition = Position;
        EffectRoot.transform.localScale = Scale;
    }

    private void OnRefreshWorldBoss(int nSceneId)
    {
        Init();
    }
    #endregion

    #region 界面逻辑相关
    public void Init()
    {
        int sceneId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        bool isTipMode = false;
        Shark.FB_SceneClass info = FB_SceneClassProvider.Instance.GetDataById(sceneId);
        // Scenes whose class Type is 6, except scene 114, show the description object instead of
        // the challenge count label.
        if (info != null && info.Type == 6 && sceneId != 114)
        {
            isTipMode = true;
        }

        Panel.clipOffset = Vector2.zero;
        Vector4 clip = Panel.baseClipRegion;
        clip.w = HomeSizeY;
        Panel.baseClipRegion = clip;

        var listTr = ScrollView.transform;
        Vector3 localPos = listTr.localPosition;
        localPos.y = HomeOffsetY;
        listTr.localPosition = localPos;

        localPos = ListTr.localPosition;
        // With HomeSizeY 240 and ListOffsetY 30, the grid sits at y = 120 - 15 = 105.
        localPos.y = HomeSizeY / 2 - ListOffsetY / 2;
        ListTr.localPosition = localPos;

        Desc.SetActive(isTipMode);
        m_challengNum.gameObject.SetActive(!isTipMode);

        InitBossList(sceneId);
        InitTirelabel(sceneId);
        
    }

    private void InitTirelabel(int sceneId)
    {
        Shark.FB_WorldBoss bossInfo = GetTiredData(sceneId);
        if (bossInfo != null)
        {
            int maxCount;
            // The count comes from the Tired field of the scene's first challenge row. For
            // example, maxCount 5 and current 2 give currentLeft 3 and the remaining-count string,
            // while current 5 gives currentLeft 0 and the used-up string.
            int current = BossData.GetWorldBossTireCount(bossInfo.Tired, out maxCount);
            int currentLeft = maxCount - current;
            string tireText = "";
            if (current < maxCount)
            {
                //剩余挑战次数
                tireText = StrDictionary.GetClientDictionaryString(2002503, currentLeft, maxCount);
            }
            else
            {
                //今日挑战次数已用完
                tireText = StrDictionary.GetClientDictionaryString(2002504, currentLeft, maxCount);
            }
            UIManager.SetLabel(m_challengNum, tireText);
        }
        
    }

    /// <summary>
    /// Returns the first Type 0 row for the scene in table order, or null, in which case the label
    /// keeps its old text.
    /// </summary>
    private Shark.FB_WorldBoss GetTiredData(int sceneId)
    {
        var data = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < data.Count; i++)
        {
            // 0表示挑战BOSS
            if (data[i].SceneID == sceneId && data[i].Type == 0)
            {
                return data[i];
            }
        }
        return null;
    }

    private void InitBossList(int sceneId)
    {
        // ResetBossUnit registers the label of every dead boss again, so tracking starts empty for
        // each rebuild.
        m_lstTime.Clear();
        int childCount = 0;
        var data = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < data.Count; i++)
        {
            // 0表示挑战BOSS
            if (data[i].SceneID == sceneId && data[i].Type == 0)
            {
                //深狱根据最高等级刷新BOSS&&对应的怪物表存在这个boss
                GameObject unitObj = null;
                // In these two scenes a row is listed only when its RefreshLevel equals the
                // player's ShenYuLevel and its Param has a role attribute row. Skipped rows use no
                // child slot.
                if (sceneId == 981 || sceneId == 985)
                {
                    if (data[i].RefreshLevel != GameManager.gameManager.PlayerDataPool.OtherWorldData.ShenYuLevel ||
                       FB_RoleBaseAttrProvider.Instance.GetDataById(data[i].Param) == null)
                    {
                        continue;
                    }
                }
                // Grid children are reused by position, and new ones are instantiated only when
                // they run out. For example, 3 children and 5 matching rows reuse 3 and create 2,
                // while 2 matching rows leave the third child to be hidden below.
                if (childCount < ListTr.childCount)
                {
                    unitObj = ListTr.GetChild(childCount).gameObject;
                }

                if (unitObj == null)
                {
                    unitObj = UnityEngine.Object.Instantiate<GameObject>(BossUnit, ListTr);
                }

                ++childCount;
                unitObj.name = data[i].Id.ToString();
                UIButton button = unitObj.transform.Find("Container").GetComponent<UIButton>();
                if (button != null)
                {
                    // Clearing first keeps a reused unit from collecting one more click handler on
                    // every rebuild.
                    button.onClick.Clear();
                    button.onClick.Add(new EventDelegate(OnGotoWorldBossBtnClick, unitObj));
                }
                unitObj.SetActive(true);               
                ResetBossUnit(unitObj.transform, data[i]);
            }
        }

        // Surplus children are hidden rather than destroyed, so the next rebuild can reuse them.
        for (int i = childCount; i < ListTr.childCount; ++i)
        {
            ListTr.GetChild(i).gameObject.SetActive(false);
        }
        // Runs after every unit has been activated or hidden, so the layout and scroll position
        // match the final list.
        List.Reposition();
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// 重置BOSSList
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="vWorldBoss"></param>
    private void ResetBossUnit(Transform trans, Shark.FB_WorldBoss vWorldBoss)
    {

        Shark.FB_RoleBaseAttr attr = FB_RoleBaseAttrProvider.Instance.GetDataById(vWorldBoss.Param);
        // Without a role attribute row, the unit keeps its previous texts and state.
        if (attr == null)
        {
            return;
        }

        // 是否死亡
        bool isDie = BossData.IsBossDie(vWorldBoss.Id);

        // 等级
        Transform subTrans = trans.Find("Level");
        if (subTrans != null)
        {
            UIManager.SetLabel(subTrans.GetComponent<UILabel>(), "Lv." + attr.Level);
        }

        // 名称
        subTrans = trans.Find("Name");
        if (subTrans != null)
        {
            UIManager.SetLabel(subTrans.GetComponent<UILabel>(), attr.Name);
        }

        // 倒计时
        subTrans = trans.Find("Time");
        if (subTrans != null)
        {
            subTrans.gameObject.SetActive(isDie);

            if (isDie)
            {
                UILabel label = subTrans.GetComponent<UILabel>();
                if (label != null)
                {
                    // The category is the class divided by 100. For example, Class 603 gives 6,
                    // and Class 1303 gives 13 with last digit 3; both show the fixed text, as does
                    // category 8 with RefreshType 3. Every other dead boss gets a live countdown.
                    int type = vWorldBoss.Class / 100;
                    if(type == 6 || (type == 13 && vWorldBoss.Class % 10 == 3) || (type == 8 && vWorldBoss.RefreshType == 3)) // 试炼和拍卖boss没有刷新时间
                    {
                        UIManager.SetLabel(label, StrDictionary.GetClientDictionaryString(11184));
                    }
                    else
                    {
                        long leftTime = BossData.GetBossRespawnTime(vWorldBoss.Id);
                        UIManager.SetLabel(label, UITool.GetLeftTimeString(leftTime));

                        // The Contains check keeps a unit that is refreshed repeatedly from
                        // registering its label twice.
                        if (!m_lstTime.Contains(label))
                        {
                            m_lstTime.Add(label);
                        }
                    }
                    
                }
            }
        }
        // 已重生
        subTrans = trans.Find("Alive");
        if (subTrans != null)
        {
            subTrans.gameObject.SetActive(!isDie);
        }
        subTrans = trans.Find("Type");
        if (subTrans != null)
        {
            // AwardType 1 shows Type and AwardType 0 shows Type2; any other value hides both.
            subTrans.gameObject.SetActive(vWorldBoss.AwardType == 1);
        }
        subTrans = trans.Find("Type2");
        if (subTrans != null)
        {
            subTrans.gameObject.SetActive(vWorldBoss.AwardType == 0);
        }

        subTrans = trans.Find("EquipOrder");
        if (subTrans != null)
        {
            subTrans.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1672060,
                 vWorldBoss.EquipmentOorder );
        }



    }

    /// <summary>
    /// 负责更新所有倒计时状态
    /// </summary>
    private void UpdateCountDownTime()
    {
        // Walks backwards so that RemoveAt does not skip the entry that shifts into the removed
        // slot.
        for (int i = m_lstTime.Count - 1; i >= 0; i--)
        {
            UILabel label = m_lstTime[i];
            if (!label.gameObject.activeSelf)
            {
                m_lstTime.RemoveAt(i);
                continue;
            }

            // The label's direct parent is taken as the unit, whose name holds the boss id.
            Transform parentUnit = label.transform.parent;
            int bossId = -1;
            if (!Int32.TryParse(parentUnit.name, out bossId))
            {
                m_lstTime.RemoveAt(i);
                continue;
            }

            if (bossId < 0)
            {
                m_lstTime.RemoveAt(i);
                continue;
            }

            long leftTime = BossData.GetBossRespawnTime(bossId);
            // Once the respawn time is behind the server clock, the unit is refilled from its
            // table row and the label leaves tracking.
            if (leftTime < ServerTimeHelper.CurServerTime)
            {
                Shark.FB_WorldBoss info = FB_WorldBossProvider.Instance.GetDataById(bossId);
                if (info != null)
                {
                    ResetBossUnit(parentUnit, info);
                }

                m_lstTime.RemoveAt(i);
                continue;
            }


            UIManager.SetLabel(label, UITool.GetLeftTimeString(leftTime));

            
        }
    }

    /// <summary>
    /// Ignores bosses of other scenes. For the current scene it refreshes only the unit with the
    /// matching name.
    /// </summary>
    private void ResetBossInfo(int nId)
    {
        Shark.FB_WorldBoss worldBossInfo = FB_WorldBossProvider.Instance.GetDataById(nId);
        if (worldBossInfo == null)
        {
            return;
        }

        int sceneId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        if(worldBossInfo.SceneID != sceneId)
        {
            return;
        }

        int id = -1;
        for(int i = 0; i < ListTr.childCount; ++i)
        {
            Transform trans = ListTr.GetChild(i);
            if (Int32.TryParse(trans.name, out id))
            {
                if (id == nId)
                {
                    ResetBossUnit(trans, worldBossInfo);
                    break;
                }
            }
        }
        // Runs even when no unit matched, since the challenge count belongs to the scene rather
        // than to one boss.
        InitTirelabel(sceneId);
    }
    #endregion
}
