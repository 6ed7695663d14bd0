/*
 * Shows the personal boss panel. The left list holds FB_WorldBoss rows whose Class divided by 100
 * equals CurClassId, and the grid sorts them by the role level of their FB_RoleBaseAttr. Picking
 * an entry stores its id in CurSelectId and rebuilds the right side from that id: drop lists,
 * model, remaining tire count, VIP label and red point. Awake calls OnEnable and Start itself, and
 * Start selects the last entry in child order that the player's level allows. Update replays the
 * boss's show skill on a timer. The enter button requests travel to the selected boss.
 */
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using Shark;
using Games.LogicObj;
using Games.GlobeDefine;
using Games.ShopMall;
using Games.Item;
using GCGame;
using System.Linq;
using Games.Mission;

class PersonBossPanelUILogic : ComponentBase
{
    public UITexture FakeObjTexture;
    GameObject UnitPrefab;
    UIGrid UnitList;
    UIScrollView ScrollView;
    UICenterOnChild CenterOnChild;
    UILabel TireLabel;
    GameObject DropPanel;
    GameObject SubPanel1;
    GameObject SubPanel2;
    UIGrid SureItemList;
    UISprite SureItemListBg;
    Transform ItemList;
    UILabel VipSp;
    UILabel m_BtnLabel;
    GameObject m_RedPoint;

    /// <summary>
    /// Both stay -1 until Awake sets them. CurSelectId is the FB_WorldBoss id that every right
    /// panel refresh reads.
    /// </summary>
    int CurClassId = -1;
    int CurSelectId = -1;
    /// <summary>
    /// Suppresses the click sound for the first selection, which SelectMonster triggers from code
    /// during Awake.
    /// </summary>
    bool IsFirst = true;

    /// <summary>
    /// m_StrId and m_AttrNum are parallel lists for ShowBossAttrTips: entry i of one pairs with
    /// entry i of the other.
    /// </summary>
    private List<int> m_StrId = new List<int>();
    private List<long> m_AttrNum = new List<long>();
    private Vector3 m_AttrTipPos = new Vector3(-58, -48, 0);

    Games.FakeObject.FakeObject FakeObj;

    /// <summary>
    /// Time.time value before which UpdateAnima does nothing.
    /// </summary>
    float AnimaTime;

    /// <summary>
    /// Animation logic cached from the fake object. It is cleared whenever a different model is
    /// loaded, so it gets fetched again.
    /// </summary>
    Games.Animation_Modle.AnimationLogic AnimaLogic;
    private WorldBossData BossData
    {
        get { return GameManager.gameManager.PlayerDataPool.WorldBossData; }
    }

    public override void Awake()
    {
        // The order matters: these five ids pair by index with MaxHP, PAttack, PMDefense, Hit and
        // Dodge added in InitBossInfoPanel.
        m_StrId.Add(0);
        m_StrId.Add(30);
        m_StrId.Add(31);
        m_StrId.Add(5);
        m_StrId.Add(6);

        // The order matters. The controls must be found before sorting is set and the list is
        // built. CurSelectId must be set before OnEnable, because OnEnable calls InitRightPanel.
        // Start must come after InitUnitList, since SelectMonster walks the built children.
        InitAttribute();
        InitButton();
        CurClassId = 3;
        CurSelectId = 1;
        // With custom sorting, UnitList.Reposition orders entries through OnCustomCompare.
        UnitList.sorting = UIGrid.Sorting.Custom;
        UnitList.onCustomSort = OnCustomCompare;
        InitUnitList();
        OnEnable();
        Start();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    void InitAttribute()
    {
        ScrollView = transform.Find("LeftRoot/LeftList/Scroll View").GetComponent<UIScrollView>();
        UnitList = ScrollView.transform.Find("List").GetComponent<UIGrid>();
        CenterOnChild = UnitList.transform.GetComponent<UICenterOnChild>();
        UnitPrefab = UnitList.transform.Find("UnitPrefab").gameObject;
        TireLabel = transform.Find("RightBottomRoot/Tire").GetComponent<UILabel>();
        DropPanel = transform.Find("RightRoot/DropPanel").gameObject;
        SubPanel1 = DropPanel.transform.Find("SubDropPanel1").gameObject;
        SubPanel2 = DropPanel.transform.Find("SubDropPanel2").gameObject;
        SureItemList = transform.Find("RightRoot/DropPanel/SubDropPanel1/SureDropList").GetComponent<UIGrid>();
        SureItemListBg = transform.Find("RightRoot/DropPanel/SubDropPanel1/Bg").GetComponent<UISprite>();
        ItemList = transform.Find("RightRoot/DropPanel/SubDropPanel2/SV/Scroll View/DropList");
        VipSp = transform.Find("RightBottomRoot/EnterBtn/VIP").GetComponent<UILabel>();
        m_RedPoint = transform.Find("RightBottomRoot/EnterBtn/RedPoint").gameObject;
        m_BtnLabel = transform.Find("RightBottomRoot/EnterBtn/Label").gameObject.GetComponent<UILabel>();

        // 点击购买首充
        var buyBtn = transform.GetComponent<AttributeList>().m_lstUIButton[3];
        buyBtn.onClick.Add(new EventDelegate(GoToFirstRechargeOnClick));
    }

    void GoToFirstRechargeOnClick()
    {
        // 打开首充面板
        UIManager.ShowUI((int)eUIName.RechargeGiftPanel);
    }

    void InitButton()
    {
        AttributeList AttrList = GetAttrList();
        EventDelegate.Add(AttrList.m_lstUIButton[1].onClick, OnBossInfoBtnClick);
        EventDelegate.Add(AttrList.m_lstUIButton[2].onClick, OnGotoBtnClick);

        // 如果没有首充过,就显示一键购买
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_FistChargeFlag) > 0)
        {
             m_BtnLabel.text = StrDictionary.GetClientDictionaryString(2012001);   // 挑战
        }
        else
        {
            // 一键购买
            m_BtnLabel.text = StrDictionary.GetClientDictionaryString(2020030);   
        }
    }

    void Start()
    {
        SelectMonster();
    }

    public override void OnEnable()
    {
        UIAnimationUtil.Animation_7(SubPanel1, 124, 0.2f);
        UIAnimationUtil.Animation_7(SubPanel2, 40, 0.15f);
        // FakeObj exists only once InitModel has run, so on the first enable the model is created
        // by InitRightPanel instead.
        if (FakeObj != null)
        {
            FakeObj.ShowFakeObj();
        }
        InitRightPanel();
        UIManager.AddCacheUIInfo((int)eUIName.PersonBossPanelUI);
        // Registered in OnEnable and removed in OnDisable, so item updates refresh the red point
        // only while the panel is active.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateRedPoint);
    }

    public override void Update()
    {
        // 动画
        UpdateAnima();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateRedPoint);
    }

    public override void OnDestroy()
    {
        if (FakeObj != null)
        {
            FakeObj.HideFakeObj();
        }        
        
    }

    public void OnBossUnitBtnClick(GameObject go)
    {
        // Entries are named with their FB_WorldBoss id, while hidden spares are named "-1". The
        // parse and the negative check reject spares and any unnamed child.
        int ID = -1;
        if (!int.TryParse(go.name, out ID))
        {
            return;
        }
        if (ID < 0)
        {
            return;
        }
        FB_WorldBoss d1 = FB_WorldBossProvider.Instance.GetDataById(ID);
        if (d1 == null)
        {
            return;
        }
        // 点击音效
        if (!IsFirst)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect((int)EFuncSound.Common_Click);
        }
        IsFirst = false;
        // Clears every entry, then marks this one. Marking disables its UIButton, so the selected
        // entry cannot be clicked again.
        ClearAllButton();
        SetButtonSelect(go.transform, true);
        CurSelectId = ID;
        InitRightPanel();
        CenterOnChild.CenterOn(go.transform);
        // Delays the next show skill play in UpdateAnima until 2 seconds after the selection.
        AnimaTime = Time.time + 2f;
    }

    public void OnBossInfoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EFuncSound.Common_Click); //通用弹出音效
        InitBossInfoPanel();
    }

    public void OnGotoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EFuncSound.Common_YesorOK); //确认音效
        BossData.RequestGotoWorldBoss(CurSelectId);
    }


    void EnterAutoCombar(params object[] param)
    {
        Singleton<ObjManager>.Instance.MainPlayer.EnterAutoCombat();
    }

    /// <summary>
    /// Reuses the grid's existing children by index and instantiates from UnitPrefab only when
    /// matching bosses outnumber children. UnitPrefab is itself a child of UnitList, so it is among
    /// the children reused here.
    /// </summary>
    void InitUnitList()
    {
        int UnitId = 0;
        List<FB_WorldBoss> datas = FB_WorldBossProvider.Instance.ListData;

        for (int i = 0; i < datas.Count; ++i)
        {
            // Integer division: a Class of 312 gives 3 and matches CurClassId 3, while 299 gives 2
            // and is skipped.
            if ((datas[i].Class / 100) != CurClassId)
            {
                continue;
            }            
            GameObject go = null;
            if (UnitId < UnitList.transform.childCount)
            {
                go = UnitList.transform.GetChild(UnitId).gameObject;
                go.SetActive(true);
            }
            if (go == null)
            {
                //不够, 生成 
                go = GameObject.Instantiate(UnitPrefab) as GameObject;
                go.transform.parent = UnitList.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
            }
            // Assignment replaces any earlier handler, so a reused entry never ends up with two.
            UIEventListener.Get(go).onClick = OnBossUnitBtnClick;
            // The name carries the boss id, which OnBossUnitBtnClick, SelectMonster and
            // OnCustomCompare parse back.
            go.name = datas[i].Id.ToString();
            ResetUnit(go.transform, datas[i]);
            ++UnitId;
        }
        //多余的都隐藏
        for (int i = UnitId; i < UnitList.transform.childCount; ++i)
        {
            Transform t = UnitList.transform.GetChild(i);
            t.gameObject.SetActive(false);
            t.name = "-1";
        }
        // Applies the custom sort and lays out only the active entries.
        UnitList.Reposition();
    }

    void ResetUnit(Transform trans, FB_WorldBoss vData)
    {
        if (vData == null)
        {
            return;
        }
        // vData.Param is the FB_RoleBaseAttr id whose Name and Level label the entry. If it is
        // missing, the entry keeps whatever a previous fill left on it.
        FB_RoleBaseAttr data = FB_RoleBaseAttrProvider.Instance.GetDataById(vData.Param);
        if (data == null)
        {
            return;
        }
        SetButtonSelect(trans, false);

        // True when the player's level is below the boss's LevelLimit; it sets the color of the
        // level label and hides "Normal".
        bool bLevelLimit = vData.LevelLimit > (int)GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
        string strLevelColor = (bLevelLimit ? "[FF5D6BFF]" : "[FFEAC5FF]");

        UILabel ShowLabel = null;
        Transform tChild = null;

        tChild = trans.Find("Normal");
        if (tChild != null)
        {
            tChild.gameObject.SetActive(!bLevelLimit);
            if (!bLevelLimit)
            {
                tChild = trans.Find("Alive");  // 添加生死控制
            }
        }
        tChild = trans.Find("Danger");
        if (tChild != null)
        {
            tChild.gameObject.SetActive(false);
        }
		tChild = trans.Find("Alive");
        if (tChild != null)
        {
            tChild = tChild.Find("Name");
            if (tChild != null)
            {
                ShowLabel = tChild.GetComponent<UILabel>();
                // Produces text such as name followed by "Lv.50". The fixed color applies whether
                // or not the level limit is met.
                UIManager.SetLabel(ShowLabel, data.Name + "Lv." + data.Level);
                UIManager.SetLabelColor(ShowLabel, "[FFEAC5FF]"); // 颜色统一
            }
        }
        tChild = trans.Find("Icon");
        if (tChild != null)
        {
            UIManager.SetSprite(tChild.GetComponent<UISprite>(), vData.Icon);
        }
        
         
        tChild = trans.Find("Type");
        if (tChild != null)
        {
            tChild.gameObject.SetActive(false);
        }
        tChild = trans.Find("Type2");
        if (tChild != null)
        {
            tChild.gameObject.SetActive(false);
        }
        tChild = trans.Find("BossLevel");
        if (tChild != null)
        {
            ShowLabel = tChild.GetComponent<UILabel>();
            Transform temp = tChild.Find("Chaofan");
            GameObject goTemp = temp.gameObject;
            int wLevel = vData.LevelLimit;
            // Above 350, the Chaofan child is shown and the number is offset by 350 after extra
            // spacing: a limit of 370 shows 20, while 120 shows 120.
            goTemp.SetActive(wLevel > 350);
            if (wLevel > 350)
            {
                wLevel = wLevel - 350;
                ShowLabel.text = StrDictionary.GetClientDictionaryString(2012000) + "     " + wLevel.ToString();
            }
            else
            {
                ShowLabel.text = StrDictionary.GetClientDictionaryString(2012000) + wLevel.ToString();
            }
            UIManager.SetLabelColor(ShowLabel, strLevelColor);
        }
    }

    /// <summary>
    /// Selecting disables the UIButton, shows Bg/Select and ButtonSelect, and hides Bg/UnSelect;
    /// deselecting does the reverse. Missing children are skipped.
    /// </summary>
    void SetButtonSelect(Transform trans, bool bSelect)
    {
        UIButton UB = trans.GetComponent<UIButton>();
        if (UB != null)
        {
            UB.isEnabled = !bSelect;
        }
        Transform select = trans.Find("Bg");
        if (select != null)
        {
            Transform temp = select.Find("Select");
            if (temp != null)
            {
                temp.gameObject.SetActive(bSelect);
            }
            temp = select.Find("UnSelect");
            if (temp != null)
            {
                temp.gameObject.SetActive(!bSelect);
            }
        }
        select = trans.Find("ButtonSelect");
        if (select != null)
        {
            select.gameObject.SetActive(bSelect);
        }
    }

    /// <summary>
    /// Every part reads CurSelectId, so it must be set before this is called.
    /// </summary>
    void InitRightPanel()
    {
        InitDropPanel();
        InitModel();
        InitTirelabel();
        UpdateRedPoint();
    }

    void InitTirelabel()
    {
        FB_WorldBoss Boss = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (Boss != null)
        {
            int Max = 0;
            // Returns the used count and puts the maximum in Max. Max 5 with 2 used shows "3/5". A
            // remaining count of 0 or less is colored, so 5 used of 5 shows a colored "0".
            int Current = BossData.GetWorldBossTireCount(Boss.Tired, out Max);
            int LeftTire = Max - Current;
            string strMax = null;
            if (LeftTire <= 0)
            {
                strMax = ChatTool.SetTextColor("[FF5D6B]", LeftTire.ToString());
            }
            else
            {
                strMax = LeftTire.ToString();            
			}            
            // The builder comes from a pool and is recycled right after ToString, so it must not
            // be used after Recycle.
            StringBuilder sb = MyStrBuilder.Get();            
            sb.Append(strMax);
            sb.Append("/");
            sb.Append(Max);
            string str = sb.ToString();
            MyStrBuilder.Recycle(sb);
            UIManager.SetLabel(TireLabel, ChatTool.SetTextColor("[FBFFFF]", str));
            VipSp.text = "V" + Boss.VIPLimit;
        }
	}

    void InitModel()
    {
        FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (data == null)
        {
            return;
        }
        if (FakeObj == null)
        {
            FakeObj = new Games.FakeObject.FakeObject();
        }
        // The model is rebuilt only when none is loaded or the boss needs a different FakeObjID.
        // Clearing AnimaLogic makes UpdateAnima fetch it from the new model.
        if (FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != data.FakeObjID)
        {
            AnimaLogic = null;
            FakeObj.initFakeObject(data.FakeObjID, GameManager.gameManager.ActiveScene.FakeObjTrans
            , Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer);
        }
    }

    void InitDropPanel()
    {
        FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);

        if (data == null)
        {
            return;
        }
        CItem mFakeItem;

        // BossKillTitle (ItemList)
        for (int i = 0; i < ItemList.childCount; ++i)
        {
            UIItemCtrl temp = CheckAndAddComp<UIItemCtrl>(ItemList.GetChild(i).gameObject);
            if (temp != null)
            {
                mFakeItem = temp.Item;
                // Reuses the control's existing CItem when there is one. CleanUp resets it before
                // the new id is set.
                if (mFakeItem == null)
                {
                    mFakeItem = new CItem();                    
                }
                mFakeItem.CleanUp();
                mFakeItem.ItemId = data.GetShowItemIDList(i);
                temp.ChangeItem(mFakeItem, Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.EIS_WorldBossInfoPanel));
                temp.SetBtnOnClickNoneBtnAndNoneGetPath();
                temp.SetShowGetWay(false);
            }
        }

        // SureDropItem1 (SureItemList)
        int BeShowItemNum = 0;
        // Bounded by both the data length and the child count of SureItemList. A negative id hides
        // its slot.
        for (int i = 0; i < data.SureDropItemIDListLength; ++i)
        {
            if (i >= SureItemList.transform.childCount)
            {
                break;
            }
            GameObject checkGoTemp = SureItemList.transform.GetChild(i).gameObject;
            if (data.GetSureDropItemIDList(i) < 0)
            {
                checkGoTemp.SetActive(false);
            }
            else
            {
                checkGoTemp.SetActive(true);

                // SureDropItem1 'btn_item' UIItemCtrl
                GameObject goBtnBag = checkGoTemp.transform.GetChild(0).gameObject;
                UIItemCtrl temp = CheckAndAddComp<UIItemCtrl>(goBtnBag);
                if (temp != null)
                {
                    mFakeItem = temp.Item;
                    if (mFakeItem == null)
                    {
                        mFakeItem = new CItem();
                    }
                    mFakeItem.CleanUp();
                    mFakeItem.ItemId = data.GetSureDropItemIDList(i);
                    temp.ChangeItem(mFakeItem, Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.EIS_WorldBossInfoPanel));
                    temp.SetBtnOnClickNoneBtnAndNoneGetPath();
                    // Counts only the slots that are shown and have a UIItemCtrl; that count sizes
                    // the background.
                    BeShowItemNum++;
                }
            }
        }
        // The background height equals cellHeight times the shown count, for example 3 items with
        // a cellHeight of 80 give 240.
        SureItemListBg.height = (int)SureItemList.cellHeight * BeShowItemNum;
        SureItemList.Reposition();
    }

    void InitBossInfoPanel()
    {
        FB_WorldBoss FWBdata = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (FWBdata == null)
        {
            return;
        }

        // Cleared before refilling so the five values stay aligned by index with m_StrId.
        m_AttrNum.Clear();
        m_AttrNum.Add(FWBdata.MaxHP);
        m_AttrNum.Add(FWBdata.PAttack);
        m_AttrNum.Add(FWBdata.PMDefense);
        m_AttrNum.Add(FWBdata.Hit);
        m_AttrNum.Add(FWBdata.Dodge);

        Singleton<TipsManager>.Instance.ShowBossAttrTips(m_AttrTipPos, m_StrId, m_AttrNum, StrDictionary.GetClientDictionaryString(2050000));
    }

    void ClearAllButton()
    {
        for (int j = 0; j < UnitList.transform.childCount; ++j)
        {
            Transform trans = UnitList.transform.GetChild(j);
            SetButtonSelect(trans, false);
        }
    }

    /// <summary>
    /// Walks the active entries in child order and keeps the last one whose LevelLimit is at most
    /// the player's level, stopping at the first one above it. With limits 10, 30 and 60 and a
    /// player at level 40, the entry with 30 is chosen.
    /// </summary>
    void SelectMonster()
    {
        GameObject Boss = null;
        float y = 0;
        int CurLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
        for (int i = 0; i < UnitList.transform.childCount; i++)
        {
            Transform t = UnitList.transform.GetChild(i);
            if (!t.gameObject.activeSelf)
            {
                continue;
            }
            int bossID = 0;
            if (!int.TryParse(t.name, out bossID))
            {
                continue;
            }
            FB_WorldBoss bossa = FB_WorldBossProvider.Instance.GetDataById(bossID);
            if (bossa != null)
            {
                if (bossa.LevelLimit > CurLevel)
                {
                    break;
                }
                Boss = t.gameObject;
                y = t.localPosition.y;
            }
        }
        // If nothing qualified, for example when the first valid entry is already above the
        // player's level, it falls back to child 0 with no scroll offset.
        if (Boss == null)
        {
            y = 0;
            Boss = UnitList.transform.GetChild(0).gameObject;
        }
        // Scrolls by the chosen entry's negative local y, then clamps the view within its bounds.
        UIManager.SetScrollViewOffset(ScrollView, -y);
        ScrollView.RestrictWithinBounds(true);
        // Calls the click handler directly; IsFirst is still true at this point, so no sound
        // plays.
        OnBossUnitBtnClick(Boss);
    }

    /// <summary>
    /// Orders entries by ascending FB_RoleBaseAttr Level, reached through the name, then the
    /// FB_WorldBoss row, then Param. Any failed parse or lookup returns -1.
    /// </summary>
    int OnCustomCompare(Transform a, Transform b)
    {
        int aId = -1;
        if (!int.TryParse(a.name, out aId))
        {
            return -1;
        }
        int bId = -1;
        if (!int.TryParse(b.name, out bId))
        {
            return -1;
        }
        FB_WorldBoss aData = FB_WorldBossProvider.Instance.GetDataById(aId);
        if (aData == null)
        {
            return -1;
        }
        FB_WorldBoss bData = FB_WorldBossProvider.Instance.GetDataById(bId);
        if (bData == null)
        {
            return -1;
        }
        FB_RoleBaseAttr aData2 = FB_RoleBaseAttrProvider.Instance.GetDataById(aData.Param);
        if (aData2 == null)
        {
            return -1;
        }
        FB_RoleBaseAttr bData2 = FB_RoleBaseAttrProvider.Instance.GetDataById(bData.Param);
        if (bData2 == null)
        {
            return -1;
        }
		
		if (aData2.Level < bData2.Level) 
		{
			return -1;
		}
		else if (aData2.Level == bData2.Level)
		{
			return 0;
		}
		return 1;
    }

    void UpdateAnima()
    {
        // Nothing happens until AnimaTime has passed.
        if (AnimaTime >= Time.time)
        {
            return;
        }
        if (AnimaLogic == null)
        {
            if (FakeObj != null)
            {
                if (FakeObj.ObjAnim != null)
                {
                    if (FakeObj.ObjAnim.AnimLogic != null)
                    {
                        AnimaLogic = FakeObj.ObjAnim.AnimLogic;
                    }
                }
            }
        }
        // If AnimaLogic is still null, AnimaTime stays unchanged, so the lookup is retried on
        // every Update until the model provides one.
        if (AnimaLogic != null)
        {
            FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
            if (data != null)
            {
                FB_SkillEx data2 = FB_SkillExProvider.Instance.GetDataById(data.ShowSkill);
                if (data2 != null)
                {
                    AnimaLogic.Play(data2.SatrtMotionId, false);
                }
            }
            // After a play, the next show skill play waits 8 seconds.
            AnimaTime = Time.time + 8f;
        }
    }

    private void UpdateRedPoint()
    {
        // Shows the red point when BossData.CanShowRedPoint returns true. It runs on each right
        // panel refresh and on each item update while the panel is enabled.
        m_RedPoint.SetActive(BossData.CanShowRedPoint());
    }
    
}
