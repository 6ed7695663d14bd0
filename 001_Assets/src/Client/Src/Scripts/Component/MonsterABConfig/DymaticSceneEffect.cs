/*
 * Shows a table-configured scene effect only while the main player is near it, and can draw a
 * two-point line from a monster bone to a boss. Init binds the table row and caches the player and
 * own transforms. An outside caller then drives MyUpdate each frame: on first approach it queues
 * an asset-bundle load, and on later passes it toggles the loaded instance. Three broadcast events
 * reparent the object and fetch its LineRenderer, hand over the boss transform, or hide the effect
 * when a listed monster carrying it is removed. A separate reload path places the effect from the
 * current ChiJi table row instead of this row.
 */
using UnityEngine;
using Shark;

public class DymaticSceneEffect : ComponentBase
{
    /// <summary>
    /// Loaded effect instance; it stays null until a load callback assigns it, so MyUpdate uses
    /// null to decide between loading and reactivating.
    /// </summary>
    private GameObject m_ObjEffect = null;
    private FB_DymaticSceneEffect m_TabInfo;
    private Transform m_TransPlayer;
    private Transform m_TransCached;
    private Transform m_LineMonsterRootObj;//关系线怪物
    private Transform m_LineBossRootObj;//关系线BossRoot
    private LineRenderer m_TrailRenderer;//新的拖尾效果

    /// <summary>
    /// Last result of the range check; MyUpdate only acts when this flips, so staying in range over
    /// many frames doesn't queue more loads.
    /// </summary>
    private bool m_bShow = false;
    private bool m_bIsDefaultShow = false;
    /// <summary>
    /// Lets UpdatePosByBoss move the line ends; only ResetBossRoot sets it, and only for rows of
    /// scene 1107 or 1116.
    /// </summary>
    private bool m_isBossRoot = false;
    public override void Awake()
    {
        OnEnable();
    }

    public override void OnEnable()
    {
        // Every instance receives these broadcasts, so the handlers filter by table id or scene id
        // themselves.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SetDymaticSceneEffect, SetDymaticSceneEffect);
        CEventManager.Instance.RegisterEvent<Transform>(EEventType.Event_SetDymaticSceneEffectBoss, SetDymaticSceneEffectBoss);
        CEventManager.Instance.RegisterEvent<Transform, int>(EEventType.Event_RemoveMonsterLine, RemoveMonsterLine);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SetDymaticSceneEffect, SetDymaticSceneEffect);
        CEventManager.Instance.UnRegisterEvent<Transform>(EEventType.Event_SetDymaticSceneEffectBoss, SetDymaticSceneEffectBoss);
        CEventManager.Instance.UnRegisterEvent<Transform, int>(EEventType.Event_RemoveMonsterLine, RemoveMonsterLine);
    }
    public void Init(FB_DymaticSceneEffect vInfo)
    {
        m_bShow = false;
        m_bIsDefaultShow = false;
        m_isBossRoot = false;
        m_TransPlayer = Singleton<ObjManager>.Instance.MainPlayer.ObjTransform;
        m_TransCached = gameObject.transform;
        m_TabInfo = vInfo;
        
        if (null != m_TabInfo)
        {
            // Naming the object after the table id is what lets RemoveMonsterLine find it under a
            // monster's bone by name.
            m_TransCached.name = m_TabInfo.Id.ToString();
        }
        
        m_bIsDefaultShow = m_TabInfo.IsDefaultShow;

        m_ObjEffect = null;

    }

    /// <summary>
    /// Not a Unity callback; the owner must call it each frame after Init, and it does nothing
    /// until default show is on, which SetDefaultShow can change later.
    /// </summary>
    public void MyUpdate()
    {
        //默认不显示
        if(m_bIsDefaultShow == false)
        {
            return;
        }
        if (m_TransPlayer == null)
        {
            return;
        }
        if (m_TransCached == null)
        {
            return;
        }
        // Line ends are refreshed before the range check, so the line follows the monster and boss
        // even while the effect is out of range.
        UpdatePosByBoss();
        
        // The range is a square, not a circle: x and z must each differ by less than Distance.
        // With Distance 10, player at (3, 0, 12) and effect at the origin, dx 3 passes but dz 12
        // fails, so the effect hides.
        if ((Mathf.Abs(m_TransPlayer.position.x - m_TransCached.position.x) < m_TabInfo.Distance) &&
            (Mathf.Abs(m_TransPlayer.position.z - m_TransCached.position.z) < m_TabInfo.Distance))
        {
            
            if (false == m_bShow)
            {
                m_bShow = true;
                // First entry into range only queues the load; the instance shows up when
                // OnEffectLoad runs.
                if (m_ObjEffect == null)
                {
                    LoadEffect();
                }
                else if (false == m_ObjEffect.activeSelf)
                {
                    m_ObjEffect.SetActive(true);
                }
            }
        }
        else
        {
            if (true == m_bShow)
            {
                // Hiding only deactivates the instance, so re-entering reuses it without a new
                // load.
                m_bShow = false;
                if (m_ObjEffect != null && true == m_ObjEffect.activeSelf)
                {
                    m_ObjEffect.SetActive(false);
                }
            }

        }
    }

    void LoadEffect()
    {
        // Loads asynchronously from the table path; OnEffectLoad receives the instance and
        // attaches it under this object.
        GameManager.gameManager.ABManager.AddLoadTask(new EffectLoadTask(m_TabInfo.Path, this.gameObject, -1, null, null, 0, 0, this.OnEffectLoad, this.gameObject));
    }

    void OnEffectLoad(EffectLoadTask vTask)
    {
        m_ObjEffect = vTask.InstGO;
        Transform trans = m_ObjEffect.transform;
        // Attached at the object's origin, then turned by the table's tilt (x) and facing (y)
        // angles in degrees and scaled uniformly by Scale.
        trans.parent = m_TransCached;
        trans.localPosition = Vector3.zero;
        Vector3 rotVec = new Vector3(m_TabInfo.UpOrDownAngle, m_TabInfo.FaceDir, 0);
        //天劫圆盘 重新创建特效 翻转xy坐标
        if (m_TabInfo.Id >= 960011 && m_TabInfo.Id <= 960014)
        {
            // For ids 960011 to 960014 the tilt goes onto the z axis instead of x.
            rotVec = new Vector3(0, m_TabInfo.FaceDir, m_TabInfo.UpOrDownAngle);
        }
        trans.localRotation = Quaternion.Euler(rotVec);
        Vector3 vecScale = Vector3.one * m_TabInfo.Scale;
        trans.localScale = vecScale;        
        if (false == m_ObjEffect.activeSelf)
        {
            m_ObjEffect.SetActive(true);
        }
        // The same ids then get a fixed x scale replacing the table scale on x only, so 960013
        // ends up as (2, Scale, Scale).
        switch (m_TabInfo.Id)
        {
            case 960011:
            case 960012:
                vecScale = new Vector3(1.4f, trans.localScale.y, trans.localScale.z);
                trans.localScale = vecScale;
                break;
            case 960013:
                vecScale = new Vector3(2f, trans.localScale.y, trans.localScale.z);
                trans.localScale = vecScale;
                break;
            case 960014:
                vecScale = new Vector3(2.24f, trans.localScale.y, trans.localScale.z);
                trans.localScale = vecScale;
                break;
        }

    }

    void OnEffectLoadByChiJi(EffectLoadTask vTask)
    {
        FB_ChiJiBase curInfo = FB_ChiJiBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.ChiJiNowQuanId);
        if (null == curInfo)
        {
            return;
        }

        m_ObjEffect = vTask.InstGO;
        Transform trans = m_ObjEffect.transform;
        trans.parent = m_TransCached;
        // Position comes from the current ChiJi row, with PosY used as local z and a fixed height
        // of 32.
        trans.localPosition = new Vector3((float)curInfo.PosX, 32.0f, (float)curInfo.PosY);
        Vector3 rotVec = new Vector3(0, 0, 0);
        trans.localRotation = Quaternion.Euler(rotVec);

        // Radii is divided by 100, so a radius of 500 gives a uniform scale of 5.
        Vector3 vecScale = Vector3.one * curInfo.Radii / 100.0f;
        trans.localScale = vecScale;
        if (false == m_ObjEffect.activeSelf)
        {
            m_ObjEffect.SetActive(true);
        }
    }

    public void SetDefaultShow(bool bShow)
    {
        m_bIsDefaultShow = bShow;
    }

    public void RemoveEffect()
    {
        // Only deactivates; m_bShow stays as it was, so if it was true MyUpdate won't show the
        // effect again until the player leaves range and comes back.
        if (m_ObjEffect != null && true == m_ObjEffect.activeSelf)
        {
            m_ObjEffect.SetActive(false);
        }
        ResetBossRoot(false);
    }

    public void UpdateChiJiEffectAnQuanQu()
    {
        FB_ChiJiBase curInfo = FB_ChiJiBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.ChiJiNowQuanId);
        if (null == curInfo)
        {
            return;
        }

        // Clears all children, including any earlier effect, before queuing a load handled by
        // OnEffectLoadByChiJi.
        NGUITools.DestroyChildren(transform);
        GameManager.gameManager.ABManager.AddLoadTask(new EffectLoadTask(m_TabInfo.Path, this.gameObject, -1, null, null, 0, 0, this.OnEffectLoadByChiJi, this.gameObject));
    }

    public int GetTabId()
    {
        return m_TabInfo.Id;
    }

    public void ResetBossRoot(bool flag)
    {
        // In other scenes the flag stays false as Init left it, so UpdatePosByBoss never moves the
        // line there.
        if(m_TabInfo.WSSceneID == 1107 || m_TabInfo.WSSceneID == 1116)
        {
            m_isBossRoot = flag;
        }
    }

    private void SetDymaticSceneEffect(int curId)
    {
        if(curId != m_TabInfo.Id)
        {
            return;
        }
        // Only the instance with a matching table id goes on; it moves under the model transform
        // the game manager holds for that id, which becomes the line's first end.
        Transform curParent = GameManager.gameManager.GetDymaticEffectModels(m_TabInfo.Id);
        if (m_TransCached == null || curParent == null)
        {
            return;
        }
        m_LineMonsterRootObj = curParent;
        m_TransCached.parent = curParent;
        m_TrailRenderer = null;
        // Expects the loaded effect as first child and the LineRenderer on that child's first
        // child; two points are set so the monster and boss ends can be written.
        if (m_TransCached.childCount > 0)
        {
            Transform t = m_TransCached.GetChild(0);//取第一个子物体
            if (null != t)
            {
                t = t.GetChild(0);//取第一个子物体中的轨迹
                if (null != t)
                {
                    m_TrailRenderer = t.GetComponent<LineRenderer>();
                    if (m_TrailRenderer != null)
                    {
                        m_TrailRenderer.positionCount = 2;
                    }
                }
            }
        }
    }

    private void SetDymaticSceneEffectBoss(Transform transParent)
    {
        // Not filtered by id: each instance stores this boss transform, and ResetBossRoot decides
        // whether its line follows it.
        m_LineBossRootObj = transParent;
        ResetBossRoot(true);
    }

    private void UpdatePosByBoss()
    {
        if(m_isBossRoot == false)
        {
            return;
        }
        if (m_TrailRenderer == null)
        {
            return;
        }
        // Each end is written only while its transform exists, so a missing end keeps its last
        // position.
        if (m_LineMonsterRootObj != null && m_LineMonsterRootObj.gameObject != null)
        {
            m_TrailRenderer.SetPosition(0, m_LineMonsterRootObj.position);
        }
        if (m_LineBossRootObj != null && m_LineBossRootObj.gameObject != null)
        {
            m_TrailRenderer.SetPosition(1, m_LineBossRootObj.position);
        }
    }

    private void RemoveMonsterLine(Transform tMos, int modelId)
    {
        if (tMos == null)
        {
            return;
        }
        switch (modelId)
        {
            // Only these model ids are checked; the effect is hidden if an object with this
            // instance's name sits directly under the first bone found among the three paths.
            case 14701:
            case 15701:
                if (m_TransCached != null)
                {
                    Transform t = tMos.Find("Model/Bip001");
                    if (t == null)
                    {
                        t = tMos.Find("Model/Bip002");
                    }
                    if (t == null)
                    {
                        t = tMos.Find("Model/Bip01");
                    }
                    if (t != null)
                    {
                        if (t.Find(m_TransCached.name) != null)
                        {
                            RemoveEffect();
                        }
                    }
                }
                break;
            default:
                break;
        }
    }
}
