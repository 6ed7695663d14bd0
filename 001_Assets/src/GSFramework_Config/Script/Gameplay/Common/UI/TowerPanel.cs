/*
 * Drives a tower-climbing panel. Awake binds widgets by position from the attribute list, renders
 * a 3D fake-object tower into a texture, derives the current tower id from mission data, and fills
 * a left grid of floor items plus boss skill icons. A floor can be picked by clicking it, by
 * tapping above or below the selection, or by the snap at the end of a drag; each of these moves
 * the selection, toggles that floor's arrow on the model and refreshes the right-hand info and
 * rewards. Dragging moves a clipped grid panel between a bottom and a top position, and Update
 * turns its clip offset into the height of a child model. OnEnable and OnDisable pair the event
 * registrations, and OnEnable also drives global shader values.
 */
using Shark;
using soe;
using Games;
using hotfix.FB;
using Games.Item;
using UnityEngine;
using Games.GlobeDefine;
using System.Text;
using Utility;
using System.Collections;
using Games.FakeObject;
using Games.RM;
using System.Collections.Generic;
using System;

public class TowerPanel : ComponentBase
{
    #region GameObject
    /// <summary>
    /// Pool roots created in Awake. itemRoot01 holds level-reward items, itemRoot02 boss skill
    /// icons and itemRoot03 the fog effect. NewFillReward hides a root's pooled children before
    /// taking them again, so rows never pile up across refreshes.
    /// </summary>
    GameObject itemRoot01;
    GameObject itemRoot02;
    GameObject itemRoot03;

    /// <summary>
    /// Children are renamed by InitGridChildName, and FillLeftScrollView looks each one up by that
    /// name. The child count sets how many floors exist and must not exceed the 10 entries of
    /// arrFloorName and the tower data.
    /// </summary>
    UIGrid m_leftGrid;
    GameObject m_prfbGateTableItem;
    GameObject m_EffectPoint;
    GameObject m_NameEffect;
    GameObject m_YanwuEffect;
    UILabel m_bossRewardTipsLabel;
    UILabel m_levelRewardTipsLabel;
    GameObject m_levelRewardBtn;
    GameObject m_bossDetailBtn;
    UIScrollView m_bossRewardScrollView;
    UIGrid m_bossRewardGrid;
    UIScrollView m_levelRewardScrollView;
    UIGrid m_levelRewardGrid;
    GameObject m_prfbRwardItem;
    GameObject m_prfbSkillItem;
    /// <summary>
    /// 3D tower model. Its animation transform holds one child per floor, named by floor index;
    /// GetTowerFakeObjFloorContainer finds floors by that name to toggle arrows and attach state
    /// effects.
    /// </summary>
    FakeObject m_towerShow;
    /// <summary>
    /// Shows the fake-object camera's render target. It starts hidden and is revealed once a floor
    /// is centered, either at once or after the short Delay coroutine.
    /// </summary>
    UITexture m_texFakeObj;
    UIModel m_monsterModel;

    GameObject m_bossDetailPanel;
    GameObject m_rewardPanel;
    TweenAlpha m_rewardPanelTweenAlpha;
    TweenAlpha m_bossPanelTweenAlpha;
    UILabel m_dailyTipsLabel;
    UILabel m_towerNameSprite;
    GameObject m_enterBtn;
    GameObject m_finishedSign;
    /// <summary>
    /// Its UIEventTrigger receives the taps and drags that scroll the tower. No floor item receives
    /// the gesture directly.
    /// </summary>
    UIWidget m_container;
    /// <summary>
    /// Clipped panel that scrolls the floor list. Its localPosition and clipOffset must always
    /// change together, which SetGridPanelPos does.
    /// </summary>
    UIPanel m_gridPanel;
    /// <summary>
    /// Turned off at drag start so that a snap still in progress does not fight the finger.
    /// </summary>
    SpringPanel m_springPanel;
    UILabel m_monsterNameLabel;
    UILabel m_bossLevelRewardTitleLabel;
    GameObject m_bossRewardContainer;
    UILabel m_recommendPowerLabel;
    UILabel m_levelLimitLabel;

    GameObject m_fogEffectRoot;
    GameObject m_fogEffect;

    GameObject m_wholeInfoPanel;
    TweenPosition m_tweenPos;

    /// <summary>
    /// Item accepted last by GateTableItemOnClick. OnContainerClick and DelayToSetSelect read its
    /// FloorIndex, and EnterCopySceneBtnOnClick sends its tower row id.
    /// </summary>
    TowerGateTableItem m_currentSelectedItem;
    TowerGateTableItem m_nextRewardGateItem;

    UIPanel m_floorPanel;
    GameObject m_infoBtn;
    UICommonTitle m_title;
    #endregion

    #region Variable

    /// <summary>
    /// Tower id of the player's current floor, capped at MAX_LEVEL by Init. The hundreds part
    /// groups a tower and the remainder is the floor, so 304 is floor 4 of group 3.
    /// </summary>
    private int m_curBigTowerId = 0;
    /// <summary>
    /// Awake sets this to -1, and UpdateTowerData only refills the list when it holds another
    /// value.
    /// </summary>
    private int m_selectedBigTowerId = -1;
    private List<int> m_bigTowerIdsList;
    private List<int> m_towerData;
    private List<int> m_rewardData;
    private List<FB_CopySceneTower> m_copySceneData;
    private bool m_isRequestSuccess = false;
    private ScrollviewItemFit m_autoSelectItem = null;
    /// <summary>
    /// Filled by FillLeftScrollView from the top floor down, so list index k holds floor Count-1-k.
    /// With 10 floors, list[0] is floor 9 and list[9] is floor 0. Every lookup by floor converts
    /// with Count-floor-1.
    /// </summary>
    private List<TowerGateTableItem> m_towerGateItemList;
    /// <summary>
    /// Effect group name that OnDisable removes along with the floor-state groups.
    /// </summary>
    private const string EFFECT_NAME_CAN_REDRAW = "BG_UI_baoxiang_tishi";

    /// <summary>
    /// Static, so every panel shares it. GetBigTowerId sets it to the first limit row of copy-scene
    /// type 1, or to null when there is none. EnterCopySceneBtnOnClick refuses to send while it is
    /// null, and JumpTeamUI reads its PassIndex.
    /// </summary>
    private static FB_CopySceneLimit m_copySceneLimit;
    #endregion


    /// <summary>
    /// The order of steps matters. Widgets must be bound by SetAttributes before they are touched.
    /// Grid children must be renamed before Init's FillLeftScrollView finds them by name. The
    /// bottom panel position must be read before anything scrolls the panel.
    /// </summary>
    public override void Awake()
    {
        // Names come from ten consecutive dictionary ids, one per floor index, and are handed to
        // items in FillLeftScrollView.
        arrFloorName = new string[10];
        for (int i = 0; i < arrFloorName.Length; ++i)
        {
            arrFloorName[i] = StrDictionary.GetClientDictionaryString(2003139 + i);
        }
        // Stored in a static field because the static NewFillReward reads it. Any caller of
        // NewFillReward therefore relies on a panel having run Awake first.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.itemFontType);
        m_BitNum2 = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.TowerFontTypePanel);
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot03 == null)
        {
            itemRoot03 = UIManager.CreateEmptyNode(gameObject);
        }
        m_selectedBigTowerId = -1;
        m_copySceneData = new List<FB_CopySceneTower>();
        m_towerGateItemList = new List<TowerGateTableItem>();
        m_towerGateItemList.Clear();
        SetAttributes();
        m_bossDetailPanel.SetActive(false);
        // The editor-placed panel position becomes the bottom scroll limit. SetGridPanelPos
        // derives clipOffset from it, and drags clamp to it.
        m_gridPanelBottomPos = m_gridPanel.transform.localPosition;
        // This top limit comes from a constant but is replaced in Init by FillLeftScrollView,
        // which derives it from the highest unlocked floor.
        m_gridPanelTopPos = new Vector3(m_gridPanelBottomPos.x, m_gridPanelTopY);
        m_cellHeight = m_leftGrid.cellHeight;
        InitGridChildName();
        // The texture shows whatever the fake-object root camera renders. It stays hidden until
        // SetCurrentItemCenterByIndex or the Delay coroutine reveals it.
        m_texFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        m_texFakeObj.gameObject.SetActive(false);
        if (m_towerShow == null)
        {
            m_towerShow = new FakeObject();
        }
        int fakeObjId = 409999;
        // Loads the tower model with a fixed fake-object id. The same id is passed to
        // SetTowerOrgPos so that the base position is read from that id's data row.
        m_towerShow.initFakeObject(fakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans);
        m_towerShow.HideWeapons();

        //设置背景假物体
        m_dailyTipsLabel.text = StrDictionary.GetClientDictionaryString(8552);
        SetTowerOrgPos(fakeObjId);
        // GetBigTowerId computes the next tower id from mission data and fills the static
        // copy-scene limit row as a side effect. Init then builds the floor list and the boss
        // skill icons from that id.
        Init(GetBigTowerId());
        this.m_title.closeCallBack = CloseBtnOnClick;
        // Start and OnEnable are invoked directly here, so the name effect, open sound, event
        // registrations and shader keywords all happen as part of Awake.
        Start();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Attaches a copy of the name effect under the effect point and plays the panel's open sound.
    /// </summary>
    private void Start()
    {
        NGUITools.AddChild(m_EffectPoint, m_NameEffect);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22016);
    }
    /// <summary>
    /// Binds widgets by fixed positions in the prefab's attribute list, 0 to 37. Reordering that
    /// list in the prefab would silently bind the wrong objects.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_leftGrid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
        m_EffectPoint = attrList.m_lstGameObj[1];
        m_bossRewardTipsLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_levelRewardTipsLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_levelRewardBtn = attrList.m_lstGameObj[4];
        m_bossDetailBtn = attrList.m_lstGameObj[5];
        m_bossRewardScrollView = attrList.m_lstGameObj[6].GetComponent<UIScrollView>();
        m_bossRewardGrid = attrList.m_lstGameObj[7].GetComponent<UIGrid>();
        m_levelRewardScrollView = attrList.m_lstGameObj[8].GetComponent<UIScrollView>();
        m_levelRewardGrid = attrList.m_lstGameObj[9].GetComponent<UIGrid>();
        m_prfbRwardItem = attrList.m_lstGameObj[10];
        m_texFakeObj = attrList.m_lstGameObj[11].GetComponent<UITexture>();
        m_monsterModel = CheckAndAddComp<UIModel>(attrList.m_lstGameObj[12]);
        m_bossDetailPanel = attrList.m_lstGameObj[13];
        m_rewardPanel = attrList.m_lstGameObj[14];
        m_rewardPanelTweenAlpha = attrList.m_lstGameObj[15].GetComponent<TweenAlpha>();
        m_bossPanelTweenAlpha = attrList.m_lstGameObj[16].GetComponent<TweenAlpha>();
        m_dailyTipsLabel = attrList.m_lstGameObj[17].GetComponent<UILabel>();
        m_towerNameSprite = attrList.m_lstGameObj[18].GetComponent<UILabel>();
        m_enterBtn = attrList.m_lstGameObj[19];
        m_finishedSign = attrList.m_lstGameObj[20];
        m_container = attrList.m_lstGameObj[21].GetComponent<UIWidget>();
        m_gridPanel = attrList.m_lstGameObj[22].GetComponent<UIPanel>();
        m_springPanel = attrList.m_lstGameObj[23].GetComponent<SpringPanel>();
        m_monsterNameLabel = attrList.m_lstGameObj[24].GetComponent<UILabel>();
        m_bossLevelRewardTitleLabel = attrList.m_lstGameObj[25].GetComponent<UILabel>();
        m_bossRewardContainer = attrList.m_lstGameObj[26];
        m_recommendPowerLabel = attrList.m_lstGameObj[27].GetComponent<UILabel>();
        m_fogEffectRoot = attrList.m_lstGameObj[28];
        // The fog root is scaled to the screen adapter scale before any fog effect is attached
        // under it.
        SetEffectScale(m_fogEffectRoot);
        m_levelLimitLabel = attrList.m_lstGameObj[29].GetComponent<UILabel>();
        m_wholeInfoPanel = attrList.m_lstGameObj[30];
        m_tweenPos = attrList.m_lstGameObj[31].GetComponent<TweenPosition>();
        m_prfbSkillItem = attrList.m_lstGameObj[32];

        m_title = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[35]);
        m_title.Init(CommonTitleStates.BtnWiki, true, false, MONEYTYPE.MONEYTYPE_GOLD, MONEYTYPE.MONEYTYPE_CASH,
            MONEYTYPE.MONEYTYPE_ROLEWATCH, MONEYTYPE.MONEYTYPE_MISCELLANY);


        m_NameEffect = attrList.m_lstGameObj[36];
        m_YanwuEffect = attrList.m_lstGameObj[37];

        // The clickable enter control sits at position 33, while position 19 is the m_enterBtn
        // whose visuals and button components SetEnterBtnEnable toggles.
        attrList.m_lstGameObj[33].GetComponent<UIButton>().onClick.Add(new EventDelegate(EnterCopySceneBtnOnClick));
        m_bossDetailBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(BossDetailBtnOnClick));
        m_levelRewardBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(RewardDetailBtnOnClick));
        // Every scroll gesture goes through the container's trigger: a tap selects a neighbouring
        // floor, and a drag moves the panel and snaps on release.
        UIEventTrigger trigger = m_container.GetComponent<UIEventTrigger>();
        trigger.onClick.Add(new EventDelegate(OnContainerClick));
        trigger.onDragStart.Add(new EventDelegate(OnDragStart));
        trigger.onDragEnd.Add(new EventDelegate(OnDragEnd));
        trigger.onDrag.Add(new EventDelegate(OnDragMove));
    }

    bool m_bFirstFunOpen = false;
    bool IsFirstFunOpen()
    {
        return m_bFirstFunOpen;
    }
    #region DelayToSetSelect
    /// <summary>
    /// 同时开多个上坐标的特效时，只有在最后一个特效结束后单独再设置1次特效
    /// </summary>
    void DelayToSetSelect()
    {
        // Runs once the tower model has loaded, or when the first-open tween finishes, and
        // re-shows the arrow on the floor that was selected before the model was ready.
        if (m_currentSelectedItem != null)
        {
            SetTowerFakeObjFloorSelected(true, m_currentSelectedItem.FloorIndex);
        }

        // A single builder is reused for every effect path and cleared at the start of each pass.
        StringBuilder sb = new StringBuilder();
        {
            TowerGateTableItem tempTowerGateTableItem;
            Transform container;
            // Skips list[0] and the last entry, which are the cap floors, so only playable floors
            // get a state effect.
            for (int i = 1; i < m_towerGateItemList.Count - 1; ++i)
            {
                tempTowerGateTableItem = m_towerGateItemList[i];
                container = GetTowerFakeObjFloorContainer(tempTowerGateTableItem.FloorIndex);
                sb.Remove(0, sb.Length);
                // Priority order: when every floor is cleared, all floors show the complete
                // effect. Otherwise a locked floor shows the lock effect, then DataState 1 shows
                // complete, then the current floor shows the current effect. Floors matching none
                // of these get nothing. Each effect name is also its group name, so OnDisable can
                // remove it.
                if (m_bIsAllGetThough)
                {
                    sb.Append("WSUIEffect/").Append(EFFECT_NAME_COMPLETE);
                    EffectManager.Instance.CreateEffect(sb.ToString(), container.gameObject, 0, EFFECT_NAME_COMPLETE);
                }
                else if (tempTowerGateTableItem.Locked)
                {
                    sb.Append("WSUIEffect/").Append(EFFECT_NAME_LOCK);
                    EffectManager.Instance.CreateEffect(sb.ToString(), container.gameObject, 0, EFFECT_NAME_LOCK);
                }
                else if (tempTowerGateTableItem.DataState == 1)
                {
                    sb.Append("WSUIEffect/").Append(EFFECT_NAME_COMPLETE);
                    EffectManager.Instance.CreateEffect(sb.ToString(), container.gameObject, 0, EFFECT_NAME_COMPLETE);
                }
                else if (tempTowerGateTableItem.IsCurrent)
                {
                    sb.Append("WSUIEffect/").Append(EFFECT_NAME_CURRENT);
                    EffectManager.Instance.CreateEffect(sb.ToString(), container.gameObject, 0, EFFECT_NAME_CURRENT);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Panel y positions. Index k is where the panel sits when floor k+1 is centered, for example
    /// floor 4 at index 3, which is -691. The last two entries are equal, so floors 8 and 9 share
    /// one position.
    /// </summary>
    float[] m_floorYArr = new float[] { -200, -347, -519, -691, -863, -1036, -1209, -1362, -1362 };


    /// <summary>
    /// Converts a floor index from GetTopIndex into the upper scroll limit. The last floor maps to
    /// array index nIndex-1 and every other floor to nIndex-2, clamped at 0. Lowest locked floor 5
    /// gives index 3, so the top limit is y -691. When every floor is cleared, floor 9 gives index
    /// 8, which is y -1362.
    /// </summary>
    Vector3 GetTopPosByIndex(int nIndex)
    {
        int tempIndex = 0;
        if (nIndex == m_towerGateItemList.Count - 1)
        {
            tempIndex = nIndex - 1;
        }
        else
        {
            tempIndex = nIndex - 2;
        }
        if (tempIndex < 0)
        {
            tempIndex = 0;
        }
        return new Vector3(m_gridPanel.transform.localPosition.x, m_floorYArr[tempIndex], m_gridPanel.transform.localPosition.z);
    }

    /// <summary>
    /// Names are assigned in reverse of child order. With 10 children, the first child becomes "9"
    /// and the last becomes "0", matching the floor index that FillLeftScrollView looks up.
    /// </summary>
    void InitGridChildName()
    {
        for (int i = 0; i < m_leftGrid.transform.childCount; ++i)
        {
            m_leftGrid.transform.GetChild(i).gameObject.name = (m_leftGrid.transform.childCount - i - 1).ToString();
        }
    }

    bool m_isFirstTimeInit = true;
    public override void Update()
    {
        // The model loads asynchronously. Update keeps trying to find the moving child each frame
        // and does nothing else until it exists.
        if (m_MoveModel == null)
        {
            SetMoveModel();
            return;
        }

        // Runs only on the first frame after the model is found. It places the camera-facing model
        // and the moving child at fixed local poses.
        if (m_isFirstTimeInit)
        {
            m_isFirstTimeInit = false;

            //调节镜头位置
            if (m_FakeModel != null)
            {
                m_FakeModel.localPosition = new Vector3(0, -5, -7.07f);
                m_FakeModel.localRotation = Quaternion.Euler(new Vector3(20, 0, 0));
            }

            //调节灯笼位置
            if (m_MoveModel != null)
            {
                m_MoveModel.localPosition = new Vector3(0, -11.224f, 0);
            }
        }
        else if (m_bIsSetPos)
        {
            float additionalY = 2;
            // The share of the clip offset over the distance between the constant top y and the
            // bottom y is scaled to 56 units, plus 2. When the clip offset equals that full
            // distance, tempY is 58, so the moving child ends at m_orgTowerPos.y - 58, which is
            // -67 with the usual base of -9.
            float tempY = Mathf.Abs((Math.Abs(m_gridPanel.clipOffset.y)) / Mathf.Abs(m_gridPanelTopY - m_gridPanelBottomPos.y) * (-56)) + additionalY;

            m_MoveModel.localPosition = new Vector3(0, m_orgTowerPos.y - tempY, 0);
        }
    }

    bool m_bIsSetPos = false;
    Transform m_FakeModel;
    Transform m_MoveModel;
    /// <summary>
    /// Runs only once because of the flag. It takes x and z from the fake-object row and fixes y at
    /// -9. If the row is missing, the flag is still set and m_orgTowerPos keeps its zero default.
    /// </summary>
    void SetTowerOrgPos(int nFakeObjId)
    {
        if (!m_bIsSetPos)
        {
            m_bIsSetPos = true;
            FB_FakeObject fb_FakeObject = FB_FakeObjectProvider.Instance.GetDataById(nFakeObjId);
            if (fb_FakeObject != null)
            {
                m_orgTowerPos = new Vector3(fb_FakeObject.XOffSet, -9, fb_FakeObject.ZOffset);
            }
        }
    }

    /// <summary>
    /// The constant top y is used by Awake for the first top limit and by Update as the scroll span
    /// for the model height. It does not follow the later top limit set by FillLeftScrollView.
    /// </summary>
    const float m_gridPanelTopY = -953;//-953
    const float m_towerBottomY = -9;//-9
    const float m_towerTopY = -65;//-65

    /// <summary>
    /// Maps the last raycast hit into the widget's local space and shifts the origin by half its
    /// width and height, minus a fixed vertical offset. OnContainerClick compares the resulting y
    /// against ±60.
    /// </summary>
    Vector2 GetTouchPoint(UIWidget vWidget)
    {
        Vector3 localPoint = vWidget.transform.worldToLocalMatrix.MultiplyPoint(UICamera.lastHit.point);
        return new Vector2(localPoint.x + vWidget.width / 2f, localPoint.y + vWidget.height / 2f - 201f);
    }

    /// <summary>
    /// A tap at least 60 above the reference line selects the floor above the current one, and a
    /// tap at or below -60 selects the floor below. Anything in between reselects the current
    /// floor.
    /// </summary>
    public void OnContainerClick()
    {

        Vector2 weightPos = GetTouchPoint(m_container);
        int nCurrentFloorIndex = m_currentSelectedItem.FloorIndex;
        if (weightPos.y >= 60f)
        {
            nCurrentFloorIndex = m_currentSelectedItem.FloorIndex + 1;
        }
        if (weightPos.y <= -60f)
        {
            nCurrentFloorIndex = m_currentSelectedItem.FloorIndex - 1;
        }

        // Floors 0 and 9 are caps without tower data, so taps that would land on them are ignored.
        if (nCurrentFloorIndex == 0 || nCurrentFloorIndex == 9)
        {
            return;
        }

        // Converts the floor number into a list index, because the list runs top-down. For
        // example, floor 5 of 10 is list[4].
        TowerGateTableItem temTowerGateItem = m_towerGateItemList[m_towerGateItemList.Count - nCurrentFloorIndex - 1];
        if (temTowerGateItem.Locked)
        {
            MessageTipManager.ShowTips(8501);
            return;
        }
        // Floor n is centered at panel index n-1, the same mapping that
        // SetCurrentItemCenterByIndex uses. The spring then animates there with strength 3.
        nCurrentFloorIndex--;
        Vector3 vTargetPos = GetPosByIndex(nCurrentFloorIndex);
        GateTableItemSound(temTowerGateItem.gameObject);
        SpringPanel.Begin(m_gridPanel.gameObject, vTargetPos, 3f);

    }

    /// <summary>
    /// There is no bounds check; nIndex must be 0 to 8 to stay inside m_floorYArr.
    /// </summary>
    Vector3 GetPosByIndex(int nIndex)
    {
        Vector3 pos = new Vector3(m_gridPanel.transform.localPosition.x, m_floorYArr[nIndex], m_gridPanel.transform.localPosition.z);
        return pos;
    }

    /// <summary>
    /// Marks the item as current and snaps the panel so that the floor is centered. Floor 4 uses
    /// panel index 3, which is y -691. The second-to-last floor uses its own index instead of index
    /// minus one.
    /// </summary>
    void SetCurrentItemCenterByIndex(TowerGateTableItem vTowerGateTableItem)
    {
        int nIndex = vTowerGateTableItem.FloorIndex;
        vTowerGateTableItem.IsCurrent = true;
        // Floors 0 and 1 and the top floor leave the panel where it is, so the model texture is
        // simply shown right away.
        if (nIndex <= 1 || nIndex == m_towerGateItemList.Count - 1)
        {
            m_texFakeObj.gameObject.SetActive(true);
            return;
        }
        int tempIndex = 0;
        if (nIndex == m_towerGateItemList.Count - 2)
        {
            tempIndex = nIndex;
        }
        else
        {
            tempIndex = nIndex - 1;
        }
        if (tempIndex < 0)
        {
            tempIndex = 0;
        }
        Vector3 vTargetPos = GetPosByIndex(tempIndex);
        SetGridPanelPos(vTargetPos);
    }

    /// <summary>
    /// Moving the panel by some amount and shifting clipOffset by the opposite amount keeps the
    /// visible clip region fixed on screen while the content scrolls. Update reads that offset to
    /// move the model.
    /// </summary>
    void SetGridPanelPos(Vector3 vTargetPos)
    {
        m_gridPanel.transform.localPosition = vTargetPos;
        m_gridPanel.clipOffset = new Vector2(0, -vTargetPos.y + m_gridPanelBottomPos.y);
        // The first scroll reveals the model texture only after a short wait, so it never shows
        // before it is positioned.
        if (!m_texFakeObj.gameObject.activeSelf)
        {
            AddAndProcessCoroutine(Delay());
        }
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.5f);
        m_texFakeObj.gameObject.SetActive(true);
    }
    /// <summary>
    /// 拖拽Item层数
    /// </summary>
    Vector2 m_mouseDownPos;
    Vector3 m_orgTowerPos;
    /// <summary>
    /// Records where the touch began. CommonDragMove later measures movement from this point and
    /// resets it after every step.
    /// </summary>
    public void OnDragStart()
    {
        m_mouseDownPos = UICamera.currentTouch.pos;
        m_springPanel.enabled = false;
    }

    Vector3 m_gridPanelBottomPos;
    Vector3 m_gridPanelTopPos;
    /// <summary>
    /// Snaps a panel y to the level at the upper end of its band. For example, y -600 lies between
    /// -519 and -691, so it returns index 2 at y -519. Anything at or above -200 returns index 0.
    /// </summary>
    Vector3 GetNearPos(Vector3 vCurrentPos, out int nFloorIndex)
    {
        if (vCurrentPos.y >= m_floorYArr[0])
        {
            nFloorIndex = 0;
            return new Vector3(vCurrentPos.x, m_floorYArr[nFloorIndex], vCurrentPos.z);
        }
        int tempIndex = 0;
        for (; tempIndex < m_floorYArr.Length - 1; ++tempIndex)
        {
            if (vCurrentPos.y <= m_floorYArr[tempIndex] && vCurrentPos.y > m_floorYArr[tempIndex + 1])
            {
                nFloorIndex = tempIndex;
                return new Vector3(vCurrentPos.x, m_floorYArr[tempIndex], vCurrentPos.z);
            }
        }
        // Values below every band fall through to the last index, 8. The band between the two
        // equal final entries is empty.
        nFloorIndex = tempIndex;
        return new Vector3(vCurrentPos.x, m_floorYArr[tempIndex], vCurrentPos.z);
    }
    public void OnDragMove()
    {
        CommonDragMove(false);
    }
    public void OnDragEnd()
    {
        CommonDragMove(true);
    }
    /// <summary>
    /// Moves the panel by the vertical distance since the last touch position, clamped between the
    /// bottom and top limits. On release it also snaps to a floor and selects that floor.
    /// </summary>
    void CommonDragMove(bool bIsOnDragEnd)
    {
        Vector2 diffPos = UICamera.currentTouch.pos - m_mouseDownPos;
        Vector3 targetPos = m_gridPanel.transform.localPosition + new Vector3(0, diffPos.y);

        // The bottom limit is the largest y and the top limit is the smallest, so a drag can never
        // expose rows above the highest unlocked floor.
        if (targetPos.y > m_gridPanelBottomPos.y)
        {
            targetPos = new Vector3(m_gridPanel.transform.localPosition.x, m_gridPanelBottomPos.y);
        }

        if (targetPos.y < m_gridPanelTopPos.y)
        {
            targetPos = new Vector3(m_gridPanel.transform.localPosition.x, m_gridPanelTopPos.y);
        }

        // Panel index k centers floor k+1, so the floor above the snap index is selected. Near the
        // top the index is kept as it is, and the top cap floor is never selected.
        if (bIsOnDragEnd)
        {
            int nCurrentFloorIndex;
            Vector3 vNearPos = GetNearPos(targetPos, out nCurrentFloorIndex);
            int nNextFloorIndex = 0;
            if (nCurrentFloorIndex < m_towerGateItemList.Count - 2)
            {
                nNextFloorIndex = nCurrentFloorIndex + 1;
            }
            else
            {
                nNextFloorIndex = nCurrentFloorIndex;
            }
            if (nNextFloorIndex < m_towerGateItemList.Count - 1)
            {
                TowerGateTableItem temTowerGateItem = m_towerGateItemList[m_towerGateItemList.Count - nNextFloorIndex - 1];
                GateTableItemSound(temTowerGateItem.gameObject);
            }
            // Snap index 0 is set directly, with no spring animation. Any other index springs to
            // its level with strength 5.
            if (nCurrentFloorIndex != 0)
            {
                SpringPanel.Begin(m_gridPanel.gameObject, vNearPos, 5f);
            }
            else
            {
                SetGridPanelPos(targetPos);
            }
        }
        else
        {
            SetGridPanelPos(targetPos);
        }

        SetGridPanelPos(targetPos);

        // Resetting the start point makes each step move only by the newest delta, so movement
        // does not build up.
        m_mouseDownPos = UICamera.currentTouch.pos;
    }

    /// <summary>
    /// Returns GetNextTowerId unchanged. As a side effect it caches the first copy-scene limit row
    /// of type 1 in the static field, or null when there is none.
    /// </summary>
    public static int GetBigTowerId()
    {
        int tempTowerId = GetNextTowerId();

        List<FB_CopySceneLimit> vTowerIds = GetTowerSceneLimitList();
        if (vTowerIds.Count == 0)
        {
            m_copySceneLimit = null;
            return tempTowerId;
        }

        m_copySceneLimit = vTowerIds[0];
        return tempTowerId;
    }

    /// <summary>
    /// Adds one to the tower mission value. A value of 0 maps to 101. A remainder above 8 rolls
    /// into the next hundred: 108 becomes 109, which then becomes 201.
    /// </summary>
    public static int GetNextTowerId()
    {
        int nCurTowerId = GetMissionMD(EMissionDataId.EMissionDataId_Tower) + 1;
        if (nCurTowerId == 1)
        {
            nCurTowerId = 101;
        }

        if (nCurTowerId % 100 > 8)
        {
            nCurTowerId = (nCurTowerId / 100 + 1) * 100 + 1;
        }

        return nCurTowerId;
    }
    /// <summary>
    /// Returns the raw mission value, without the +1 and the roll-over that GetNextTowerId applies.
    /// </summary>
    public int GetCurTowerId()
    {
        int nCurTowerId = GetMissionMD(EMissionDataId.EMissionDataId_Tower);
        return nCurTowerId;
    }
    private static int GetMissionMD(Shark.EMissionDataId eMissionDataId)
    {
        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(eMissionDataId);
    }

    /// <summary>
    /// Set in Init when the next tower id passes MAX_LEVEL. In that case every floor counts as
    /// cleared and entering is blocked.
    /// </summary>
    bool m_bIsAllGetThough;

    /// <summary>
    /// Builds 10 entries. Entries 0 and 9 are -1 for the caps. A middle floor i is 1 when i is at
    /// most the id's floor minus one, otherwise 0. For id 304, that gives -1,1,1,1,0,0,0,0,0,-1.
    /// All middle entries are 1 when bIsAllGetThough is set.
    /// </summary>
    public static List<int> GetTowerData(int nCurBigTowerId, bool bIsAllGetThough)
    {
        List<int> towerData = new List<int>();

        int nCurrentTowerIndex = nCurBigTowerId % 100 - 1;
        for (int i = 0; i < 10; ++i)
        {
            if (i == 0)
            {
                towerData.Add(-1);
            }
            else if (i == 9)
            {
                towerData.Add(-1);
            }
            else if (bIsAllGetThough)
            {
                towerData.Add(1);
            }
            else
            {
                if (i <= nCurrentTowerIndex)
                {
                    towerData.Add(1);
                }
                else
                {
                    towerData.Add(0);
                }
            }
        }
        return towerData;
    }

    public const int MAX_LEVEL = 1508;

    /// <summary>
    /// Ids above MAX_LEVEL set the all-cleared flag and are clamped. For example, mission value
    /// 1508 gives next id 1601, which shows tower 1508 with every floor cleared.
    /// </summary>
    void Init(int nBigTowerId)
    {
        m_curBigTowerId = nBigTowerId;
        m_bIsAllGetThough = nBigTowerId > MAX_LEVEL;
        if (m_curBigTowerId > MAX_LEVEL)
        {
            m_curBigTowerId = MAX_LEVEL;
        }

        m_towerData = GetTowerData(m_curBigTowerId, m_bIsAllGetThough);
        FB_CopySceneTower vDataById = FB_CopySceneTowerProvider.Instance.GetDataById(m_curBigTowerId);
        m_towerNameSprite.text = vDataById.TowerName;
        FillLeftScrollView(m_curBigTowerId, m_towerData);
        InitBossRewardInfo(itemRoot02, false, m_curBigTowerId, m_towerData, m_bossRewardContainer, m_bossRewardTipsLabel, m_bossLevelRewardTitleLabel,
                    m_prfbSkillItem, m_bossRewardGrid, m_bossRewardScrollView);
    }

    /// <summary>
    /// Loads the skill row keyed by the id's hundreds group, for example 3 for 304. If that row is
    /// missing, it returns without touching the grid. The skills are then shown as icons through
    /// NewFillReward's skill mode.
    /// </summary>
    public static void InitBossRewardInfo(GameObject itemRoot, bool bIsStage, int nCurBigTowerId, List<int> lstTowerData, GameObject vBossRewardContainer,
        UILabel vBossRewardTipsLabel, UILabel vBossLevelRewardTitleLabel, GameObject vPrfbSkillItem, UIGrid vGrid, UIScrollView vScrollView)
    {

        int nNextBossTowerId = nCurBigTowerId / 100;
        FB_CopySceneTowerSkill vFB_CopySceneTowerSkill = FB_CopySceneTowerSkillProvider.Instance.GetDataById(nNextBossTowerId);
        if (vFB_CopySceneTowerSkill == null)
        {
            return;
        }
        List<int> lstSkillIds = new List<int>();
        // MenPai divided by 10 picks one of four skill lists. Any other value leaves the list
        // empty, so the grid is simply cleared.
        int curMenpari = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10;
        switch (curMenpari)
        {
            case 1://剑客
                lstSkillIds.AddRange(hotfix.FB.FBTools.GetListInt(vFB_CopySceneTowerSkill.GetKZSkillIdList, vFB_CopySceneTowerSkill.KZSkillIdListLength));
                break;
            case 2://狂炼
                lstSkillIds.AddRange(hotfix.FB.FBTools.GetListInt(vFB_CopySceneTowerSkill.GetHLSkillIdList, vFB_CopySceneTowerSkill.HLSkillIdListLength));
                break;
            case 3://仓客
                lstSkillIds.AddRange(hotfix.FB.FBTools.GetListInt(vFB_CopySceneTowerSkill.GetCKSkillIdList, vFB_CopySceneTowerSkill.CKSkillIdListLength));
                break;
            case 4://妖姬
                lstSkillIds.AddRange(hotfix.FB.FBTools.GetListInt(vFB_CopySceneTowerSkill.GetYJSkillIdList, vFB_CopySceneTowerSkill.YJSkillIdListLength));
                break;
        }
        // Skill mode ignores counts, but NewFillReward still takes a list, so each skill gets a
        // count of 1.
        List<int> list = new List<int>();
        for (int i = 0; i < lstSkillIds.Count; ++i)
        {
            list.Add(1);
        }
        NewFillReward(itemRoot, bIsStage, vPrfbSkillItem, lstSkillIds, list, true, vGrid, vScrollView);
    }

    /// <summary>
    /// Scans the uncleared middle floors of the id's group from the bottom. It returns the first
    /// row that is id 101, unlocks runes, or ends in 8. A row equal to nCurrBossTowerId is skipped.
    /// The result is -1 when no such row exists.
    /// </summary>
    public static int GetNextBossTowerId(int nCurBigTowerId, List<int> lstTowerData, int nCurrBossTowerId = -1)
    {
        int nFirstTowerId = (nCurBigTowerId / 100) * 100;
        FB_CopySceneTower vFB_CopySceneTower = null;
        for (int i = 1; i < lstTowerData.Count - 1; ++i)
        {
            if (lstTowerData[i] == 0)
            {
                vFB_CopySceneTower = FB_CopySceneTowerProvider.Instance.GetDataById(nFirstTowerId + i);
                if (vFB_CopySceneTower != null)
                {
                    if (vFB_CopySceneTower.Id == 101 || vFB_CopySceneTower.IsUnlockRune || vFB_CopySceneTower.Id % 10 == 8)
                    {
                        if (nCurrBossTowerId != -1)
                        {
                            if (nCurrBossTowerId != vFB_CopySceneTower.Id)
                            {
                                return vFB_CopySceneTower.Id;
                            }
                        }
                        else
                        {
                            return vFB_CopySceneTower.Id;
                        }
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Appends to the caller's ref lists. It adds a -1 marker to lstInLay when the tower unlocks
    /// runes, and adds the ids of rune rows ending in 5 whose unlock field matches the tower. The
    /// result joins lstInLay, then new types, then double props, including anything the lists held
    /// before. A missing tower row returns an empty list and leaves the ref lists untouched.
    /// </summary>
    public static List<int> GetUnLockFuWenList(int nTowerId, ref List<int> lstDoubleProp, ref List<int> lstNewFuWenType, ref List<int> lstInLay)
    {
        List<int> result = new List<int>();

        FB_CopySceneTower datasById = FB_CopySceneTowerProvider.Instance.GetDataById(nTowerId);
        if (datasById == null)
        {
            return result;
        }
        if (datasById.IsUnlockRune)
        {
            lstInLay.Add(-1);
        }

        List<FB_RuneAttr> listData = FB_RuneAttrProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].LevelupType != -1)
            {
                if (listData[i].UnlockTowID != -1 && listData[i].UnlockTowID == nTowerId && listData[i].ID % 10 == 5)
                {
                    lstNewFuWenType.Add(listData[i].ID);
                }
                if (listData[i].UnLockTowerId != -1 && listData[i].UnLockTowerId == nTowerId && listData[i].ID % 10 == 5)
                {
                    lstDoubleProp.Add(listData[i].ID);
                }
            }
        }

        result.AddRange(lstInLay);
        result.AddRange(lstNewFuWenType);
        result.AddRange(lstDoubleProp);
        return result;
    }

    /// <summary>
    /// Keeps only limit rows of copy-scene type 1, in table order. GetBigTowerId uses the first of
    /// them.
    /// </summary>
    private static List<FB_CopySceneLimit> GetTowerSceneLimitList()
    {
        List<FB_CopySceneLimit> vCopySceneList = new List<FB_CopySceneLimit>();
        var temTowerList = FB_CopySceneLimitProvider.Instance.ListData;
        for (int i = 0; i < temTowerList.Count; i++)
        {
            if (temTowerList[i].CopySceneType == 1)
            {
                vCopySceneList.Add(temTowerList[i]);
            }
        }
        return vCopySceneList;
    }

    /// <summary>
    /// Rebuilds the floor items from the grid. It resets each item's flags, marks the caps -1,
    /// attaches a tower row to each middle floor and copies that floor's state. It then selects the
    /// lowest uncleared floor, locks every floor above that floor, and recomputes the top scroll
    /// limit.
    /// </summary>
    private void FillLeftScrollView(int bigTowerId, List<int> towerData)
    {
        m_towerGateItemList.Clear();

        GameObject tempObj;
        TowerGateTableItem cellTowerGateItem = null;

        FB_CopySceneTower temCst;
        int tempDataId;
        bool bIsCurrentSelected = false;
        // The group base, for example 300 for 304. Floor i uses row base+i, so floor 4 is 304.
        int tempBigTowerId = (m_curBigTowerId / 100) * 100;//101
        int vItemCount = m_leftGrid.transform.childCount;
        for (int i = vItemCount - 1; i >= 0; i--)
        {
            tempObj = m_leftGrid.transform.Find((i).ToString()).gameObject;
            tempObj.SetActive(true);
            cellTowerGateItem = CheckAndAddComp<TowerGateTableItem>(tempObj);
            cellTowerGateItem.InitAttr();
            cellTowerGateItem.Locked = false;
            cellTowerGateItem.IsCurrent = false;
            cellTowerGateItem.Selected = false;
            cellTowerGateItem.GridIndex = vItemCount - i - 1;
            cellTowerGateItem.FloorIndex = i;
            cellTowerGateItem.SetFloorName(arrFloorName[i]);
            m_towerGateItemList.Add(cellTowerGateItem);
            // The first and last children are caps: they get DataState -1 and no tower row.
            if (i == 0 || i == vItemCount - 1)
            {
                cellTowerGateItem.DataState = -1;
                continue;
            }
            tempDataId = tempBigTowerId + i;
            temCst = FB_CopySceneTowerProvider.Instance.GetDataById(tempDataId);
            if (temCst != null)
            {
                cellTowerGateItem.m_cst = temCst;
                cellTowerGateItem.DataState = towerData[cellTowerGateItem.FloorIndex];
            }
        }

        {
            // Walks from the bottom floor upward, so the first entry of 0 found is the lowest
            // uncleared floor. That floor becomes selected and centered.
            for (int i = m_towerGateItemList.Count - 1; i >= 0; --i)
            {
                cellTowerGateItem = m_towerGateItemList[i];
                if (cellTowerGateItem != null)
                {
                    if (towerData[cellTowerGateItem.FloorIndex] == 0 && !bIsCurrentSelected)
                    {
                        bIsCurrentSelected = true;
                        cellTowerGateItem.Selected = true;
                        GateTableItemOnClick(cellTowerGateItem.gameObject);
                        SetCurrentItemCenterByIndex(cellTowerGateItem);
                    }
                }
            }
        }

        // When every floor is cleared, there is no 0 to find, so list[1], the second-highest
        // floor, is selected instead.
        if (m_bIsAllGetThough)
        {
            cellTowerGateItem = m_towerGateItemList[1];
        }
        //Selected
        if (!bIsCurrentSelected)
        {
            if (cellTowerGateItem != null)
            {
                cellTowerGateItem.Selected = true;
                GateTableItemSound(cellTowerGateItem.gameObject);
                SetCurrentItemCenterByIndex(cellTowerGateItem);
            }
        }
        //Locked
        if (!m_bIsAllGetThough)
        {
            // A floor locks when the floor directly beneath it still has state 0. For id 304,
            // floor 4 stays open and floors 5 to 8 lock.
            for (int i = 0; i < m_towerGateItemList.Count; ++i)
            {
                cellTowerGateItem = m_towerGateItemList[i];
                if (!IsLastFloorExperienced(i))
                {
                    cellTowerGateItem.Locked = true;
                }
            }
        }

        // The top scroll limit depends on the locked flags just set, so it has to be computed
        // after the locking loop.
        m_gridPanelTopPos = GetTopPosByIndex(GetTopIndex());
    }

    float m_cellHeight = 0;

    /// <summary>
    /// Finds the lowest locked floor by walking from the bottom, or floor 9 when every floor is
    /// cleared. If nothing is found it uses list[0]. Results below 2 are raised to 2. For id 304 it
    /// returns 5.
    /// </summary>
    private int GetTopIndex()
    {
        int nIndex = 0;
        bool bIsMatch = false;
        for (int i = m_towerGateItemList.Count - 1; i >= 0; --i)
        {
            if (m_bIsAllGetThough)
            {
                if (i != 0)
                {
                    continue;
                }
                nIndex = m_towerGateItemList[i].FloorIndex;
                bIsMatch = true;
                break;
            }
            else
            {
                if (m_towerGateItemList[i].Locked)
                {
                    nIndex = m_towerGateItemList[i].FloorIndex;
                    bIsMatch = true;
                    break;
                }
            }
        }
        if (!bIsMatch)
        {
            nIndex = m_towerGateItemList[0].FloorIndex;
        }
        if (nIndex < 2)
        {
            nIndex = 2;
        }
        return nIndex;
    }

    /// <summary>
    /// Waits 0.2 seconds. If an auto-select helper is set and the selected floor is below 5, it
    /// centers with an offset chosen by floor, then clears the helper so this happens only once.
    /// </summary>
    IEnumerator delay()
    {
        yield return new WaitForSeconds(0.2f);

        if (m_autoSelectItem != null)
        {
            if (m_currentSelectedItem != null)
            {
                if (m_currentSelectedItem.FloorIndex < 5)
                {
                    if (m_currentSelectedItem.FloorIndex == 0)
                    {
                        m_autoSelectItem.MoveToCenter(-230);
                    }
                    else if (m_currentSelectedItem.FloorIndex == 1)
                    {

                        m_autoSelectItem.MoveToCenter(-130);
                    }
                    else
                    {

                        m_autoSelectItem.MoveToCenter(-100);
                    }
                    m_autoSelectItem = null;
                }
            }
        }
    }

    /// <summary>
    /// Takes a list index, not a floor number. It returns false only when the next list entry, the
    /// floor below, has state 0. Both cap entries always count as experienced.
    /// </summary>
    bool IsLastFloorExperienced(int curFloorIndex)
    {
        if (curFloorIndex == m_towerGateItemList.Count - 1)
        {
            return true;
        }

        if (curFloorIndex == 0)
        {
            return true;
        }

        if (m_towerGateItemList[curFloorIndex + 1].DataState == 0)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// Locked floors only show a tip. Reselecting the current item does nothing. Otherwise the
    /// previous item and its model arrow are turned off, the new item is selected with its arrow
    /// on, and the right panel is refreshed.
    /// </summary>
    void GateTableItemOnClick(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        TowerGateTableItem gateTableItem = CheckAndAddComp<TowerGateTableItem>(go);
        if (gateTableItem == null)
        {
            return;
        }

        if (gateTableItem.Locked)
        {
            MessageTipManager.ShowTips(8501);
            return;
        }
        if (m_currentSelectedItem != null)
        {
            if (m_currentSelectedItem.gameObject == go)
            {
                return;
            }
            m_currentSelectedItem.Selected = false;
            SetTowerFakeObjFloorSelected(false, m_currentSelectedItem.FloorIndex);
        }
        m_currentSelectedItem = gateTableItem;
        m_currentSelectedItem.Selected = true;
        SetTowerFakeObjFloorSelected(true, m_currentSelectedItem.FloorIndex);
        SetRightPanelInfo(m_currentSelectedItem);
    }

    /// <summary>
    /// Plays the selection sound before the click. The sound still plays when the click is refused
    /// because the floor is locked.
    /// </summary>
    void GateTableItemSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        GateTableItemOnClick(go);
    }

    /// <summary>
    /// Finds the floor node under the first child of the model's animation transform, named by
    /// floor index. It returns null until the animation exists.
    /// </summary>
    Transform GetTowerFakeObjFloorContainer(int nFloorIndex)
    {
        if (m_towerShow != null)
        {

            if (m_towerShow.ObjAnim == null)
            {
                return null;
            }
            return m_towerShow.ObjAnim.AnimLogic.Animation.transform.GetChild(0).Find(nFloorIndex.ToString());
        }

        return null;
    }
    void SetTowerFakeObjFloorSelected(bool bSelected, int nFloorIndex)
    {
        if (m_towerShow != null)
        {
            Transform temFloorContainer = GetTowerFakeObjFloorContainer(nFloorIndex);
            if (temFloorContainer != null)
            {
                temFloorContainer.Find("SelectArrow").gameObject.SetActive(bSelected);
            }
        }
    }

    /// <summary>
    /// Each effect name doubles as its group name, so OnDisable can remove every instance of it at
    /// once.
    /// </summary>
    const string EFFECT_NAME_COMPLETE = "WS_UI_tongtianta_01";
    const string EFFECT_NAME_CURRENT = "WS_UI_tongtianta_02";
    const string EFFECT_NAME_LOCK = "WS_UI_tongtianta_03";
    /// <summary>
    /// 刷新中间塔信息
    /// </summary>
    void SetRightPanelInfo(TowerGateTableItem tgti)
    {
        // Cap floors have no tower row, so selecting one leaves the right panel unchanged.
        if (tgti.m_cst == null)
        {
            return;
        }

        if (m_bIsAllGetThough)
        {
            SetEnterBtnEnable(false);
            m_finishedSign.SetActive(true);
        }
        else
        {
            // Entering is allowed only on the floor whose row id equals the current tower id.
            // Lower floors show the finished sign.
            SetEnterBtnEnable(tgti.m_cst.Id == m_curBigTowerId);
            m_finishedSign.SetActive(tgti.m_cst.Id < m_curBigTowerId);
        }
        // The monster model and name come from the first monster id of the floor's row.
        FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(tgti.m_cst.GetMonsterIDList(0));
        if (charModel != null)
        {
            m_monsterModel.ShowUIModel(charModel.ResPath, charModel.Id);
        }

        m_recommendPowerLabel.text = StrDictionary.GetClientDictionaryString(2012200, tgti.m_cst.Name, tgti.m_cst.RecommendPower);
        if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= tgti.m_cst.RecommendPower)
        {
            UIManager.SetLabelColor(m_recommendPowerLabel, "[5FFFB9FF]");
        }
        else
        {
            UIManager.SetLabelColor(m_recommendPowerLabel, "[ff5d6bFF]");
        }

        // Limits above 350 are shown as a dictionary prefix plus the excess. For example, 380 is
        // shown as that prefix followed by 30.
        if (tgti.m_cst.LevelLimit > 350)
        {
            m_levelLimitLabel.text = StrDictionary.GetClientDictionaryString(4955, tgti.m_cst.TowerNumString, (StrDictionary.GetClientDictionaryString(60000036) + (tgti.m_cst.LevelLimit - 350).ToString()));
        }
        else
        {
            m_levelLimitLabel.text = StrDictionary.GetClientDictionaryString(4955, tgti.m_cst.TowerNumString, tgti.m_cst.LevelLimit);
        }
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= tgti.m_cst.LevelLimit)
        {
            UIManager.SetLabelColor(m_levelLimitLabel, "[5FFFB9FF]");
        }
        else
        {
            UIManager.SetLabelColor(m_levelLimitLabel, "[ff5d6bFF]");
        }

        m_levelRewardTipsLabel.text = StrDictionary.GetClientDictionaryString(8534, tgti.GetFloorName());
        InitMonster(tgti.m_cst.GetMonsterIDList(0));

        List<int> lstAwardIds = new List<int>();
        List<int> lstAwardCounts = new List<int>();

        // The first reward is picked by MenPai divided by 10, minus one, with count 1. Item
        // entries of -1 are skipped, and the remaining items keep their counts.
        lstAwardIds.Add(tgti.m_cst.GetRewardJobIDList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1));
        lstAwardCounts.Add(1);
        for (int i = 0; i < tgti.m_cst.RewardItemIDListLength; i++)
        {
            if (tgti.m_cst.GetRewardItemIDList(i) != -1)
            {
                lstAwardIds.Add(tgti.m_cst.GetRewardItemIDList(i));
                lstAwardCounts.Add(tgti.m_cst.GetRewardItemCountList(i));
            }
        }

        NewFillReward(itemRoot01, false, m_prfbRwardItem, lstAwardIds, lstAwardCounts, false, m_levelRewardGrid, m_levelRewardScrollView);
    }

    /// <summary>
    /// Item mode needs arrRewardCounts to be at least as long as the ids. Skill mode skips ids of
    /// -1 and ids without a skill row, and names each icon with its id for the tip click. Either
    /// way, all pooled children are hidden first, then the grid is repositioned and the scroll view
    /// reset.
    /// </summary>
    public static void NewFillReward(GameObject itemRoot, bool bIsStage, GameObject vPrfbRewardItem, List<int> arrRewardIds, List<int> arrRewardCounts, bool bTotalReward, UIGrid vGrid, UIScrollView vScrollView, int nCellWidth = 0)
    {
        CItem tempItem = new CItem();
        NGUITools.HideChildren(vGrid, itemRoot);
        GameObject itemGrid;
        int nSkillTypeConut = 0;
        if (!bTotalReward)
        {
            for (int i = 0; i < arrRewardIds.Count; ++i)
            {
                itemGrid = NGUITools.GetChild(vGrid.gameObject, itemRoot, vPrfbRewardItem);
                itemGrid.SetActive(true);

                tempItem = new CItem();
                tempItem.ItemId = arrRewardIds[i];
                tempItem.ItemCount = arrRewardCounts[i];
                tempItem.ItemShowGetPath = false;
                if (arrRewardCounts[i] > 1)
                {
                    tempItem.ItemCount = arrRewardCounts[i];
                }
                // The item control lives on a child of the pooled item, and the inlay icon on that
                // item is always hidden here.
                UIItemCtrl tempItemCtrl = ComponentFactory.Inst.CheckAndCreateComponent<UIItemCtrl>(itemGrid.transform.Find("SquareItemBig").gameObject);
                tempItemCtrl.gameObject.SetActive(true);
                //这里不需要符文
                itemGrid.transform.Find("InlayIcon").gameObject.SetActive(false);
                tempItemCtrl.ChangeItem(tempItem, m_BitNum);
                tempItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
        else
        {
            for (int i = 0; i < arrRewardIds.Count; ++i)
            {

                if (arrRewardIds[i] != -1)
                {
                    FB_SkillEx temFbSkillEx = FB_SkillExProvider.Instance.GetDataById(arrRewardIds[i]);
                    if (temFbSkillEx == null)
                    {
                        continue;
                    }

                    itemGrid = NGUITools.GetChild(vGrid.gameObject, itemRoot, vPrfbRewardItem);

                    nSkillTypeConut++;
                    UISprite tempTexIcon = itemGrid.transform.Find("Icon").GetComponent<UISprite>();
                    UIManager.SetSkillIcon(tempTexIcon, temFbSkillEx.Icon);
                    itemGrid.SetActive(true);
                    // SkillBtnOnClick reads the skill id back from this name, so the name must
                    // stay a plain integer.
                    itemGrid.name = arrRewardIds[i].ToString();
                    UIEventListener.Get(itemGrid.gameObject).onClick = SkillBtnOnClick;
                }

            }
        }

        // More than four skill icons are left-aligned so the row scrolls from its start. Fewer
        // icons, or item mode, are centered.
        if (bTotalReward && nSkillTypeConut > 4)
        {
            vScrollView.contentPivot = UIWidget.Pivot.Left;
        }
        else
        {
            vScrollView.contentPivot = UIWidget.Pivot.Center;
        }
        vGrid.Reposition();
        vScrollView.ResetPosition();
    }

    /// <summary>
    /// Parses the skill id from the icon's name and returns quietly if it is not an integer. The
    /// tip is then placed at the icon's position in the first UI root's space.
    /// </summary>
    static void SkillBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int nSkillDataId = -1;
        if (!int.TryParse(go.name, out nSkillDataId))
        {
            return;
        }
        Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.ShenTongSkill, vPos, nSkillDataId);
    }
    /// <summary>
    /// Picks a unit by size and formats with the matching Utils format. Values of 1e8 and above are
    /// divided by 1e8, values from 1e7 by 1e7, and values from 1e4 by 1e4. For example, 123456
    /// becomes 12.3456 in the Wan format. Smaller values are written as they are.
    /// </summary>
    static string GetExpString(long nExp)
    {
        StringBuilder tempsb = new StringBuilder();
        tempsb.Remove(0, tempsb.Length);
        if (nExp >= 100000000)
        {
            float nYi = nExp / 100000000f;
            tempsb.AppendFormat(Utils.Yi, nYi);
        }
        else if (nExp >= 10000000 && nExp < 100000000)
        {
            float nDorveraWan = nExp / 10000000f;
            tempsb.AppendFormat(Utils.DorveraWan, nDorveraWan);
        }
        else if (nExp >= 10000 && nExp < 10000000)
        {
            float nWan = nExp / 10000f;
            tempsb.AppendFormat(Utils.Wan, nWan);
        }
        else
        {
            tempsb.Append(nExp);
        }
        return tempsb.ToString();
    }

    /// <summary>
    /// Disabling both the button and its scale component stops clicks and the press animation. The
    /// child objects only swap the visuals.
    /// </summary>
    void SetEnterBtnEnable(bool bEnable)
    {
        m_enterBtn.transform.Find("Enable").gameObject.SetActive(bEnable);
        m_enterBtn.transform.Find("Disable").gameObject.SetActive(!bEnable);
        m_enterBtn.GetComponent<UIButton>().enabled = bEnable;
        m_enterBtn.GetComponent<UIButtonScale>().enabled = bEnable;
    }

    public void CloseBtnOnClick()
    {
        ChangeShader();
    }
    /// <summary>
    /// Also called through the change-shader event. It hides the monster model, the tower texture
    /// and the fake object.
    /// </summary>
    void ChangeShader()
    {
        m_monsterModel.gameObject.SetActive(false);
        m_texFakeObj.gameObject.SetActive(false);
        m_towerShow.HideFakeObj(true);
    }

    /// <summary>
    /// Checks run in order. First comes the all-cleared tip. Then comes a tip for a missing limit
    /// row, missing selection or missing row data. Then comes a tip for a level that is too low.
    /// Only after that is the request sent with the selected row id.
    /// </summary>
    public void EnterCopySceneBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (m_bIsAllGetThough)
        {
            MessageTipManager.ShowTips(2003149);
            return;
        }
        if (
            m_copySceneLimit == null ||
            m_currentSelectedItem == null ||
            m_curBigTowerId == -1 ||
            m_currentSelectedItem.m_cst == null)
        {
            MessageTipManager.ShowTips(8505);
            return;
        }
        else if (m_currentSelectedItem.m_cst.LevelLimit > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            MessageTipManager.ShowTips(4958);
            return;
        }

        CG_RequestTower vMsg = new CG_RequestTower();
        vMsg.TowerId = m_currentSelectedItem.m_cst.Id;

        NetworkSystem.Instance.SendMessage(vMsg);
        // Stores the raw mission value, not the next id, in the player data pool.
        GameManager.gameManager.PlayerDataPool.CurTowerId = GetCurTowerId();


    }


    void LeaveTeamAndGoCopyScene()
    {
        GameManager.gameManager.TeamManager.RequestQuitTeam(Singleton<ObjManager>.Instance.MainPlayer.GUID);
    }
    /// <summary>
    /// Sets team matching to the limit row's pass index with a fixed level range. It then opens one
    /// UI, refreshes team info in its load callback and closes another. m_copySceneLimit must not
    /// be null.
    /// </summary>
    private void JumpTeamUI()
    {
        GameManager.gameManager.TeamManager.AutoMatchTargetId = m_copySceneLimit.PassIndex;
        GameManager.gameManager.TeamManager.MinLimit = 70;
        GameManager.gameManager.TeamManager.MaxLimit = 600;

        UIManager.ShowUI(125, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamInfo);
        });
        UIManager.CloseUI(314);
    }
    public void RankBtnOnClick()
    {
    }
    public void MaskOnClick()
    {
    }

    public void PopupListBtnOnClick()
    {
    }

    /// <summary>
    /// Linear search for the limit row whose Name matches. It returns the row's position in
    /// m_bigTowerIdsList, or -1.
    /// </summary>
    int GetIndexByPopupListName(string name)
    {
        FB_CopySceneLimit vCSDL = null;
        for (int i = 0; i < m_bigTowerIdsList.Count; ++i)
        {
            vCSDL = FB_CopySceneLimitProvider.Instance.GetDataById(m_bigTowerIdsList[i]);
            if (vCSDL != null && vCSDL.Name == name)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Replaces the local tower and reward data with the server's lists before rebuilding the floor
    /// list.
    /// </summary>
    void UpdateTowerData(GC_RetTowerData vMsg)
    {
        m_isRequestSuccess = true;
        if (m_selectedBigTowerId != -1)
        {
            m_towerData = vMsg.TowerData;
            m_rewardData = vMsg.TowerReward;
            FillLeftScrollView(m_selectedBigTowerId, m_towerData);
        }
    }

    void UpdateSmallRankInfo(int nRankType, int nGroupId, List<SMDRankUnit> vList)
    {
    }

    /// <summary>
    /// Returns the position of the first row with this id, or -1 when the list is empty or no row
    /// matches.
    /// </summary>
    private int GetFloorIndexByTowerId(int id)
    {
        if (m_copySceneData == null || m_copySceneData.Count == 0)
        {
            return -1;
        }

        for (int i = m_copySceneData.Count, j = 0; j < i; ++j)
        {
            if (m_copySceneData[j] != null && m_copySceneData[j].Id == id)
            {
                return j;
            }
        }

        return -1;

    }

    /// <summary>
    /// Shows one panel together with the button for the other panel, and replays that panel's fade
    /// from its start.
    /// </summary>
    void SwitchShow(bool bIsRewardPanel)
    {
        m_bossDetailBtn.SetActive(bIsRewardPanel);
        m_levelRewardBtn.SetActive(!bIsRewardPanel);

        m_bossDetailPanel.SetActive(!bIsRewardPanel);
        m_rewardPanel.SetActive(bIsRewardPanel);
        if (bIsRewardPanel)
        {
            m_rewardPanelTweenAlpha.ResetToBeginning();
            m_rewardPanelTweenAlpha.PlayForward();
        }
        else
        {
            m_bossPanelTweenAlpha.ResetToBeginning();
            m_bossPanelTweenAlpha.PlayForward();
        }

    }

    /// <summary>
    /// Toggles: while the reward panel is showing, the boss panel is shown instead, and the
    /// reverse.
    /// </summary>
    public void RewardDetailBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_rewardPanel.activeSelf)
        {
            SwitchShow(false);
        }
        else
        {
            SwitchShow(true);
        }
    }

    public void BossDetailBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_bossDetailPanel.activeSelf)
        {
            SwitchShow(true);
        }
        else
        {
            SwitchShow(false);
        }
    }

    /// <summary>
    /// Label format is the name, then the level followed by Utils.Ji inside brackets. Unknown
    /// monster ids leave the label as it was.
    /// </summary>
    private void InitMonster(int nMonsterId)
    {
        FB_RoleBaseAttr tempRoleBaseAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(nMonsterId);
        if (tempRoleBaseAttr == null)
        {
            return;
        }
        StringBuilder tempSb = new StringBuilder();
        tempSb.Append(tempRoleBaseAttr.Name).Append("[").Append(tempRoleBaseAttr.Level).Append(Utils.Ji).Append("]");
        m_monsterNameLabel.text = tempSb.ToString();
    }

    public void HelpBtnOnClick()
    {
        // Dictionary text holds literal backslash-n sequences, which are turned into real line
        // breaks before display.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(8533).Replace(@"\n", "\n"), StrDictionary.GetClientDictionaryString(8532), NGUIText.Alignment.Left);
    }

    private static int m_BitNum;
    private static int m_BitNum2;

    /// <summary>
    /// On first open, the model tween starts after a delay and fog is added. TextureTweenOver then
    /// places the effects. Otherwise the named clip is removed from the animation and the floor
    /// effects are placed right away.
    /// </summary>
    private void FakeObjLoadOver(int nFakeObjId)
    {
        if (IsFirstFunOpen())
        {
            AddAndProcessCoroutine(DelayToTweenMove());
            NGUITools.GetChild(m_fogEffectRoot, itemRoot03, m_YanwuEffect);

        }
        else
        {
            Animation temAnimation = m_towerShow.ObjAnim.AnimLogic.Animation;
            if (temAnimation != null)
            {
                temAnimation.RemoveClip("WS_UI_tongtianta_ta");
            }
            DelayToSetSelect();
        }
    }

    /// <summary>
    /// Four 9-entry tables indexed by the tower mission value's last digit, after OnEnable maps 8
    /// to 0. The first two give upper height limits; the last two give lower limits for the change
    /// animation.
    /// </summary>
    private List<int> m_DengLongYObjPosArr = new List<int>() { 23, 35, 50, 65, 75, 90, 100, 110, 125 };
    private List<int> m_DengLongYObjPosArr2 = new List<int>() { 0, 24, 38, 51, 66, 81, 96, 111, 126 };

    private List<float> m_LightYWorldPosArr = new List<float>() { 20, 35, 50, 65, 80, 95, 110, 125, 140 };
    private List<float> m_LightYWorldPosArr2 = new List<float>() { 0, 21, 38, 51, 66, 81, 96, 111, 126 };

    private string[] arrFloorName;

    void SetEffectScale(GameObject effect)
    {
        effect.transform.localScale = Utils.GetAdapterScale();
    }

    /// <summary>
    /// Waits two seconds before playing the position tween. TextureTweenOver runs when the tween
    /// finishes.
    /// </summary>
    IEnumerator DelayToTweenMove()
    {
        yield return new WaitForSeconds(2f);
        m_tweenPos.enabled = true;
        m_tweenPos.PlayForward();
    }

    /// <summary>
    /// Ends the first-open sequence: it shows the info panel again, fires the guide event with
    /// true, and places the floor effects.
    /// </summary>
    void TextureTweenOver()
    {
        m_wholeInfoPanel.SetActive(true);
        CEventManager.Instance.FireEvent(EEventType.Event_SetGuideBeautyVisible, true);
        DelayToSetSelect();
    }

    /// <summary>
    /// Sets the first-open flag that FakeObjLoadOver checks. It rewinds the tween, hooks
    /// TextureTweenOver to its end, and hides the info panel until then.
    /// </summary>
    void FirstFunOpen()
    {
        m_bFirstFunOpen = true;
        m_tweenPos.ResetToBeginning();
        m_tweenPos.SetOnFinished(TextureTweenOver);
        m_wholeInfoPanel.SetActive(false);
    }

    /// <summary>
    /// Clears the tower red point and asks for an immediate red-point recheck. Every registration
    /// here must match the unregistration in OnDisable.
    /// </summary>
    public override void OnEnable()
    {
        GameManager.gameManager.PlayerDataPool.IsTowerRedPoint = false;
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
        CEventManager.Instance.RegisterEvent(EEventType.Event_FirstFunOpenTower, FirstFunOpen);
        CEventManager.Instance.RegisterEvent<GC_RetTowerData>(EEventType.Event_UpdateTowerData, UpdateTowerData);
        CEventManager.Instance.RegisterEvent<int, int, List<SMDRankUnit>>(EEventType.Event_UpdateTowerSmallRankingList, UpdateSmallRankInfo);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_FakeObjLoadOver, FakeObjLoadOver);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeShader, ChangeShader);


        // Uses the last digit of the mission value, with 8 mapped to 0. For example, 305 gives
        // index 5, so the height limits are 90 and 95.
        int nCurrBossTowerId = GetCurTowerId() % 10;
        if (nCurrBossTowerId == 8)
        {//打塔成功
            nCurrBossTowerId = 0;
        }
        SetDengLongHeightLimit(nCurrBossTowerId);
        // After a success, the OFF keyword is set while DengLongChange animates. In every other
        // case the ON keyword is set at once.
        if (GameManager.gameManager.PlayerDataPool.IsTowerSuccess && nCurrBossTowerId < m_DengLongYObjPosArr2.Count)
        {
            Shader.EnableKeyword("DENGLONGCHENGE_OFF");
            Shader.DisableKeyword("DENGLONGCHENGE_ON");
            AddAndProcessCoroutine(DengLongChange(nCurrBossTowerId));
        }
        else
        {
            Shader.EnableKeyword("DENGLONGCHENGE_ON");
            Shader.DisableKeyword("DENGLONGCHENGE_OFF");
        }

    }

    /// <summary>
    /// Also removes the floor-state and other named effect groups, so effects do not pile up when
    /// the panel is reopened.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_FirstFunOpenTower, FirstFunOpen);
        CEventManager.Instance.UnRegisterEvent<GC_RetTowerData>(EEventType.Event_UpdateTowerData, UpdateTowerData);
        CEventManager.Instance.UnRegisterEvent<int, int, List<SMDRankUnit>>(EEventType.Event_UpdateTowerSmallRankingList, UpdateSmallRankInfo);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_FakeObjLoadOver, FakeObjLoadOver);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeShader, ChangeShader);
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_CAN_REDRAW);
        if (m_towerShow != null)
        {
            m_towerShow.HideFakeObj(false);
        }
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_COMPLETE);
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_CURRENT);
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_LOCK);
        EffectManager.Instance.RemoveByGroupName("BG_UI_fuwenta_wu");
        EffectManager.Instance.RemoveByGroupName("BG_ui_tongtianta_yun");
    }
    /// <summary>
    /// Unregisters everything through OnDisable, then hides the fake object with true rather than
    /// false.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        if (m_towerShow != null)
        {
            m_towerShow.HideFakeObj(true);
        }
    }

    #region SetMoveModel

    /// <summary>
    /// Returns quietly until the model exists. The moving part is the first child of the "Model"
    /// node, and Update retries every frame until this finds it.
    /// </summary>
    private void SetMoveModel()
    {
        if (m_towerShow == null)
        {
            return;
        }
        if (m_towerShow.FakeObjModel == null)
        {
            return;
        }

        m_FakeModel = m_towerShow.FakeObjModel.transform.Find("Model");

        if (m_FakeModel != null)
        {
            m_MoveModel = m_FakeModel.GetChild(0);
        }
    }

    /// <summary>
    /// index must be below 9, the length of both tables.
    /// </summary>
    void SetDengLongHeightLimit(int index)
    {
        Shader.SetGlobalFloat("_TowerHeightLimit", m_DengLongYObjPosArr[index]);
        Shader.SetGlobalFloat("_TowerLightHeightLimit", m_LightYWorldPosArr[index]);
    }

    /// <summary>
    /// Sets the lower limits, then raises the factor from 0 to 1 over about two seconds of frame
    /// time. It finishes at exactly 1 with the ON keyword set.
    /// </summary>
    IEnumerator DengLongChange(int index)
    {
        float factor = 0;
        Shader.SetGlobalFloat("_TowerLowLimit", m_DengLongYObjPosArr2[index]);
        Shader.SetGlobalFloat("_TowerLightLowLimit", m_LightYWorldPosArr2[index]);
        while (factor < 2)
        {
            Shader.SetGlobalFloat("_DenglongChangeFactor", factor / 2);
            factor += Time.deltaTime;
            yield return null;
        }
        Shader.SetGlobalFloat("_DenglongChangeFactor", 1);
        Shader.EnableKeyword("DENGLONGCHENGE_ON");
        Shader.DisableKeyword("DENGLONGCHENGE_OFF");

        // Clearing the success flag makes the change animation play only once per success.
        GameManager.gameManager.PlayerDataPool.IsTowerSuccess = false;
    }

    #endregion SetMoveModel

}
