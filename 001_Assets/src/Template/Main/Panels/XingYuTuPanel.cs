/*
 * Shows a draggable star map for one star group. Awake takes the group from XingYuRacingManager,
 * fills references from the attribute list, registers the two events and runs Init. Init computes
 * the clamp bounds, collects the group's star IDs, picks a star to center on and builds the UI.
 * Occupancy lives in OccupyStarList and OccupyStarDic: InitInfo rebuilds both from the manager's
 * StarData, the occupy event appends to the list, and each then redraws through SetStarUI. Every
 * frame UpdateDrag moves StarParent with the pointer and clamps it on release.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Shark;

public class XingYuTuPanel : ComponentBase
{
    public enum StarQuality
    {
        None = -1,
        BuleStar = 2,
        PurpleStar = 3,
        OrangeStar = 4,
        RedStar = 5,
        GoldStar = 6,
    }
    public Transform StarParent;
    public UIPanel RootPanel;
    public int Group = 1;
    public GameObject StarItemObj;
    private float speed = 1;
    /// <summary>
    /// IDs of map rows whose Group equals Group, filled in Init and used as the set of stars this
    /// panel may draw.
    /// </summary>
    private List<int> CurrGroupStarIdList = new List<int>();
    /// <summary>
    /// Star IDs from server data plus any added by the occupy event; OccupyStar appends without
    /// checking, so an ID can appear twice.
    /// </summary>
    private List<int> OccupyStarList = new List<int>();
    /// <summary>
    /// One item per star ID, created lazily by SetStar so later redraws reuse the same objects.
    /// </summary>
    private Dictionary<int, XingYuTuStarItem> StarItemDic = new Dictionary<int, XingYuTuStarItem>();
    /// <summary>
    /// Server unit per star ID. Only InitInfo fills it, so a star added through OccupyStar has no
    /// entry until the next InitInfo.
    /// </summary>
    private Dictionary<int, Shark.SMDStarCraftStarUnit> OccupyStarDic = new Dictionary<int, Shark.SMDStarCraftStarUnit>();
    private List<int> NoOccupyStarList = new List<int>();
    private XingYuRacingManager XingYuRacingManager
    {
        get
        {
            return GameManager.gameManager.XingYuRacingManager;
        }
    }
    public override void Awake()
    {
        // Group must be set before Init, which loads FB_StarCraftSet and filters map rows by it.
        Group = XingYuRacingManager.GetStarCraftGroupID();
        // Must run before Init, which reads RootPanel, m_BG, StarParent, StarItemObj and
        // m_MarkList.
        InitVariables();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
        Init();
    }
    public override void Update()
    {
        UpdateDrag();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateOccupyStar, OccupyStar);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateXingYuData, InitInfo);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateOccupyStar, OccupyStar);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateXingYuData, InitInfo);
    }
    public override void OnDestroy()
    {
        OnDisable();
    }
    void InitVariables()
    {
        var attrList = GetAttrList();
        // Slots by index: 0 star parent, 1 star template, 2 mark container, 3 mark template; at
        // least four objects are required, while the texture is optional.
        StarParent = attrList.m_lstGameObj[0].transform;
        StarItemObj = attrList.m_lstGameObj[1];
        m_MarkList = attrList.m_lstGameObj[2].transform;
        m_MarkSp = attrList.m_lstGameObj[3];
        RootPanel = gameObject.GetComponent<UIPanel>();
        if (attrList.m_lstTexture.Count > 0)
        {
            m_BG = attrList.m_lstTexture[0];
        }
    }
    private UITexture m_BG;
    private Transform m_MarkList = null;
    private GameObject m_MarkSp = null;
    private FB_StarCraftMap FB_StarCraftMap;
    private Shark.FB_StarCraftSet FB_StarCraftSet;
    #region 拖拽
    private bool IsDrag = false;//是否是拖动
    private Vector3 CurrInputPos;//当前输入位置

    private float TabMinX;
    private float TabMinY;
    private float TabMaxX;
    private float TabMaxY;
    private float MinX;
    private float MinY;
    private float MaxX;
    private float MaxY;

    bool GetInputTouchDown()
    {
        // The editor uses the left mouse button; on device only the first touch counts.
        bool isDown;
        if (EnvUtils.IsUnity_Editor())
        {
            isDown = Input.GetMouseButtonDown(0);
        }
        else
        {
            Touch[] touchs = GameManager.gameManager.PhysicHelper.GetTouchs();
            isDown = touchs.Length > 0 && touchs[0].phase == TouchPhase.Began;//是否按下
        }

        return isDown;
    }
    bool GetInputTouchUp()
    {
        bool isUp;
        if (EnvUtils.IsUnity_Editor())
        {
            isUp = Input.GetMouseButtonUp(0);
        }
        else
        {
            Touch[] touchs = GameManager.gameManager.PhysicHelper.GetTouchs();
            // An empty touch list also counts as release, so a drag ends as soon as no finger is
            // down.
            isUp = touchs.Length == 0 || touchs[0].phase == TouchPhase.Ended || touchs[0].phase == TouchPhase.Canceled;
        }

        return isUp;
    }
    Vector3 GetInputTouchPosition()
    {
        Vector3 pos;
        if (EnvUtils.IsUnity_Editor())
        {
            pos = GameManager.gameManager.PhysicHelper.GetInputMousePostion();
        }
        else
        {
            // Reads the first touch point, so it is only meaningful while a touch exists.
            pos = GameManager.gameManager.PhysicHelper.GetTouchPoss()[0];
        }

        return pos;
    }
    List<GameObject> GetGameObjectsByRayCastPos(Vector3 pos)
    {
        return GameManager.gameManager.PhysicHelper.GetGameObjectsByRayCastPos(pos);
    }
    public int CurCenterPointId;
    private int CenterStarId;
    void UpdateDrag()
    {
        // A press starts a drag when the hit list contains XingYuBGCollider; any other UI-layer
        // hit cancels the drag and stops the scan, so UI on top of the map blocks dragging.
        if (GetInputTouchDown())
        {
            Vector3 pos = GetInputTouchPosition();
            List<GameObject> gameObjects = GetGameObjectsByRayCastPos(pos);
            for (int i = 0; i < gameObjects.Count; i++)
            {
                GameObject go = gameObjects[i];
                if (go.name == "XingYuBGCollider")
                {
                    IsDrag = true;
                    CurrInputPos = GetInputTouchPosition();
                }
                else if (go.layer == LayerMask.NameToLayer("UI"))
                {
                    IsDrag = false;
                    break;
                }
            }
        }

        // Bounds are applied only on release, so during a drag the map can move past them and then
        // snaps back.
        if (IsDrag && GetInputTouchUp())
        {
            IsDrag = false;
            ResetStarParentPos();
        }

        if (IsDrag)
        {
            Vector3 pos = GetInputTouchPosition();

            // Delta from the previous frame's position; storing pos afterwards makes each frame
            // add only its own motion, e.g. the pointer going from x 100 to 112 moves the map 12
            // with speed 1.
            float y = pos.y - CurrInputPos.y;
            float x = pos.x - CurrInputPos.x;

            StarParent.localPosition = new Vector3(StarParent.localPosition.x + x * speed, StarParent.localPosition.y * speed + y, StarParent.localPosition.z);
            CurrInputPos = pos;
        }
    }
    /// <summary>
    /// 重设大小
    /// </summary>
    void ResetStarParentPos()
    {
        // Clamps each axis to the Min/Max range from Init, e.g. MaxX 300 turns x 420 into 300. If
        // Min exceeds Max the later check wins and the value ends at Min.
        float x = StarParent.localPosition.x;
        float y = StarParent.localPosition.y;
        if (y >= MaxY)
        {
            y = MaxY;
        }
        if (y <= MinY)
        {
            y = MinY;
        }

        if (x >= MaxX)
        {
            x = MaxX;
        }
        if (x <= MinX)
        {
            x = MinX;
        }
        StarParent.localPosition = new Vector3(x, y, StarParent.localPosition.z);
    }
    #endregion
    void SetStarUI()
    {
        // Re-applies occupancy to every star in the group. The last row with Type 9 becomes
        // CenterStarId and is drawn afterwards with the center flag, which overrides whatever
        // state the loop gave it.
        for (int i = 0; i < CurrGroupStarIdList.Count; i++)
        {
            FB_StarCraftMap = FB_StarCraftMapProvider.Instance.GetDataById(CurrGroupStarIdList[i]);
            SetOccupyStar(FB_StarCraftMap);

            if (FB_StarCraftMap.Type == 9)
            {
                CenterStarId = FB_StarCraftMap.ID;
            }
        }

        SetStar(CenterStarId, false, true);
        UpdateMarkListShow();
    }

    void SetOccupyStar(Shark.FB_StarCraftMap _FB_StarCraftMap, bool isLink = false)
    {
        int starId = 0;
        // An occupied star is drawn with its IsOccupyStar flag. If its reward status is nonzero,
        // every ID in its comma-separated Link field is drawn as well; isLink is true for those,
        // so the recursion stops after one level.
        if (OccupyStarList.Contains(_FB_StarCraftMap.ID))
        {
            SetStar(_FB_StarCraftMap.ID, IsOccupyStar(_FB_StarCraftMap.ID));

            if (!isLink && OccupyStarDic.ContainsKey(_FB_StarCraftMap.ID) && OccupyStarDic[_FB_StarCraftMap.ID].RewardStatus != 0)
            {
                string[] linkStar = _FB_StarCraftMap.Link.Split(',');
                foreach (string s in linkStar)
                {
                    starId = int.Parse(s);

                    Shark.FB_StarCraftMap _starCraft = FB_StarCraftMapProvider.Instance.GetDataById(starId);
                    SetOccupyStar(_starCraft, true);
                }
            }
        }
        else if (isLink || _FB_StarCraftMap.Type == 0)
        {
            SetStar(_FB_StarCraftMap.ID);
        }
    }
    #region
    /// <summary>
    /// 在Panel中创建 设置UI
    /// </summary>
    void SetStar(int _FB_StarCraftId, bool isOccupy = false, bool isDefaultCenterStar = false)
    {
        //创建并保存
        if (!StarItemDic.ContainsKey(_FB_StarCraftId))
        {
            // The first call for an ID instantiates the template under StarParent at the row's
            // "x,y" Position (0,0 unless exactly two parts) and names it by ID; later calls only
            // refresh it through SetUI. Items are never removed, so a star once drawn stays.
            Shark.FB_StarCraftMap _FB_StarCraftMap = FB_StarCraftMapProvider.Instance.GetDataById(_FB_StarCraftId);

            GameObject tempStar = NGUITools.AddChild(StarParent.gameObject, StarItemObj);

            string[] posTX = _FB_StarCraftMap.Position.Split(',');
            float posx = 0f;
            float posy = 0f;
            if (posTX.Length == 2)
            {
                posx = float.Parse(posTX[0]);
                posy = float.Parse(posTX[1]);
            }
            tempStar.transform.localPosition = new Vector3(posx, posy, 0);
            tempStar.name = _FB_StarCraftMap.ID.ToString();

            //添加
            XingYuTuStarItem tempStarItem = CheckAndAddComp<XingYuTuStarItem>(tempStar);
            tempStarItem.SetUI(isOccupy, isDefaultCenterStar, _FB_StarCraftId);
            StarItemDic.Add(_FB_StarCraftId, tempStarItem);
        }
        else
        {
            StarItemDic[_FB_StarCraftId].SetUI(isOccupy, isDefaultCenterStar, _FB_StarCraftId);
        }
    }
    void Init()
    {
        var fB_ClientConfig1 = FB_ClientConfigProvider.Instance.GetDataById(100001);
        var fB_ClientConfig2 = FB_ClientConfigProvider.Instance.GetDataById(100002);

        FB_StarCraftSet = FB_StarCraftSetProvider.Instance.GetDataById(Group);

        // z and w of the clip region are the view width and height. Example: LeftLimit -1000,
        // RightLimit 1000, width 800 and the two params summing to 50 give MinX -650 and MaxX 650;
        // the params widen the range on both sides.
        MinX = 0 - FB_StarCraftSet.RightLimit + RootPanel.finalClipRegion.z / 2 - fB_ClientConfig1.Param - fB_ClientConfig2.Param;
        MinY = 0 - FB_StarCraftSet.DownLimit + RootPanel.finalClipRegion.w / 2 - fB_ClientConfig1.Param - fB_ClientConfig2.Param;
        MaxX = 0 - FB_StarCraftSet.LeftLimit - RootPanel.finalClipRegion.z / 2 + fB_ClientConfig1.Param + fB_ClientConfig2.Param;
        MaxY = 0 - FB_StarCraftSet.UpLimit - RootPanel.finalClipRegion.w / 2 + fB_ClientConfig1.Param + fB_ClientConfig2.Param;

        // Collects every map row of this group, in the provider's enumeration order.
        var iter = FB_StarCraftMapProvider.Instance.GetData().GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value.Group == Group)
            {
                CurrGroupStarIdList.Add(iter.Current.Key);
            }
        }

        //设置背景图
        if (m_BG != null)
        {
            GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/ShenYu/" + FB_StarCraftSet.Texture, m_BG));
        }

        // The center is chosen before InitInfo, so when SetCurCenterStarId falls back to drawing
        // stars, occupancy may still be empty and only Type 0 stars appear until InitInfo redraws.
        SetCurCenterStarId();
        InitInfo();
        InitMarkList();
        // Shifts the map so the center star's item sits at the panel origin, then clamps; this is
        // skipped when that star has no item.
        if (StarItemDic.ContainsKey(CurCenterPointId))
            StarParent.localPosition = new Vector3(-StarItemDic[CurCenterPointId].transform.localPosition.x, -StarItemDic[CurCenterPointId].transform.localPosition.y, 0);
        ResetStarParentPos();
    }
    void OccupyStar(int starId)
    {
        OccupyStarList.Add(starId);

        SetStarUI();
    }
    /// <summary>
    /// 初始化有啥啥星图的信息  根据Server传递过来的数据来显示
    /// </summary>
    void InitInfo()
    {
        // StarData must not repeat a StarID, since Dictionary.Add throws on a duplicate key.
        OccupyStarList.Clear();
        OccupyStarDic.Clear();
        List<Shark.SMDStarCraftStarUnit> starDatas = XingYuRacingManager.StarData;
        for (int i = 0; i < starDatas.Count; i++)
        {
            OccupyStarList.Add(starDatas[i].StarID);
            OccupyStarDic.Add(starDatas[i].StarID, starDatas[i]);
        }
        SetStarUI();
    }
    private bool IsOccupyStar(int starId)
    {
        // True only when the star is listed, has a server unit and a nonzero RewardStatus; a
        // listed star with status 0 is still drawn, but with the flag off.
        if (OccupyStarList.Contains(starId) && OccupyStarDic.ContainsKey(starId) && OccupyStarDic[starId].RewardStatus != 0)
        {
            return true;
        }

        return false;
    }
    //标记点
    void InitMarkList()
    {
        if (FB_StarCraftSet == null)
        {
            return;
        }
        int listCount = 0;
        // Creates or reuses MarkSpriteCount children named by index, each using sprite
        // MarkSpriteName plus the index and placed at its "x,y" entry (0,0 unless exactly two
        // parts).
        for (int i = 0; i < FB_StarCraftSet.MarkSpriteCount; i++)
        {
            GameObject tempMarkSp = UITool.GetOrCreateGo(i, m_MarkList.transform, m_MarkSp);
            tempMarkSp.name = i.ToString();
            UISprite tempUISprite = tempMarkSp.GetComponent<UISprite>();
            if (tempUISprite != null)
            {
                UIManager.SetSprite(tempUISprite, FB_StarCraftSet.MarkSpriteName + i.ToString());
                tempUISprite.MakePixelPerfect();
            }
            tempMarkSp.transform.localScale = new Vector3(10, 10, 10);
            string[] posTX = FB_StarCraftSet.GetMarkSpritePosList(i).Split(',');
            float posx = 0;
            float posy = 0;
            if (posTX.Length == 2)
            {
                posx = float.Parse(posTX[0]);
                posy = float.Parse(posTX[1]);
            }
            tempMarkSp.transform.localPosition = new Vector3(posx, posy);
            listCount++;
        }

        UITool.SetChildActiveFalse(listCount, m_MarkList.transform);
        UpdateMarkListShow();
    }

    void UpdateMarkListShow()
    {
        // Activates every mark child, then hides each mark whose name matches the MarkIndex of an
        // occupied star; e.g. an occupied star with MarkIndex 3 hides the child named "3".
        for (int i = 0; i < m_MarkList.transform.childCount; i++)
        {
            Transform tempObj = m_MarkList.transform.GetChild(i);
            if (tempObj != null)
            {
                tempObj.gameObject.SetActive(true);
            }
        }
        if (OccupyStarList == null)
            return;
        for (int i = 0; i < OccupyStarList.Count; i++)
        {
            Shark.FB_StarCraftMap tempData = FB_StarCraftMapProvider.Instance.GetDataById(OccupyStarList[i]);
            if (tempData != null)
            {
                int markIndex = tempData.MarkIndex;
                Transform tempObj = m_MarkList.transform.Find(markIndex.ToString());
                if (tempObj != null)
                {
                    tempObj.gameObject.SetActive(false);
                }
            }
        }

    }
    #endregion

    void SetCurCenterStarId()
    {
        // Priority order: the JiJieInfo star if it exists and belongs to this group, then the
        // rewarded star with the latest SuccessDate, then the last Type 0 star in the group.
        if (XingYuRacingManager.JiJieInfo != null)
        {
            int jijieID = XingYuRacingManager.JiJieInfo.StarID;
            if (FB_StarCraftMapProvider.Instance.GetDataById(jijieID) != null && CurrGroupStarIdList.Contains(jijieID))
            {
                if(CurCenterPointId != jijieID)
                CurCenterPointId = jijieID;

                return;
            }
        }

        for (int i = 0; i < XingYuRacingManager.StarData.Count; i++)
        {
            Shark.SMDStarCraftStarUnit unit = XingYuRacingManager.StarData[i];
            if (unit != null && unit.RewardStatus != 0)
            {
                long successDate = unit.SuccessDate;
                // Compares against the current center's date, which is 0 when the center is not a
                // rewarded star. With dates 5 and 9 the loop ends on the star dated 9.
                long currentCenterSuccessDate = GetStarSuccessDate(CurCenterPointId);
                if (successDate > currentCenterSuccessDate)
                {
                    CurCenterPointId = unit.StarID;
                }
            }
        }

        // Reached only when neither earlier rule picked a star; this pass also creates items
        // through SetOccupyStar.
        if (CurCenterPointId == 0)
        {
            for (int i = 0; i < CurrGroupStarIdList.Count; i++)
            {
                FB_StarCraftMap = FB_StarCraftMapProvider.Instance.GetDataById(CurrGroupStarIdList[i]);
                SetOccupyStar(FB_StarCraftMap);

                if (FB_StarCraftMap.Type == 0)
                {
                    CurCenterPointId = FB_StarCraftMap.ID;
                }
            }
        }
    }

    private long GetStarSuccessDate(int starId)
    {
        // Returns the SuccessDate of the first rewarded unit with this ID, or 0 when none matches.
        for (int i = 0; i < XingYuRacingManager.StarData.Count; i++)
        {
            Shark.SMDStarCraftStarUnit unit = XingYuRacingManager.StarData[i];
            if (unit != null && unit.RewardStatus != 0 && unit.StarID == starId)
            {
                return unit.SuccessDate;
            }
        }
        return 0;
    }
}
