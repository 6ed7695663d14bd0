/*
 * Drives a boss-selection panel. It builds one list entry for each FB_WorldBoss row whose Class
 * divided by 100 is 110, sorts the entries by monster level and selects one automatically. The
 * right side (drop items, preview model, tire count, join count and red point) is then rebuilt for
 * CurSelectId. Selection by click and by SelectMonster both go through OnBossUnitBtnClick. Awake
 * sets everything up and calls OnEnable and Start itself. Update keeps a countdown label in step
 * with a packed mission-data value and replays the preview's show skill; entries carry their boss
 * id as GameObject name, which is how clicks, sorting and selection find their data.
 */
using Shark;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
internal class FreeBossPanelUILogic : ComponentBase
{
    /// <summary>
    /// Order matters here: InitAttribute must run before anything that uses the cached widgets, and
    /// the custom sort must be installed before InitUnitList calls Reposition. OnEnable also runs
    /// once with the default CurSelectId of 1, before Start lets SelectMonster pick the real entry.
    /// </summary>
    public override void Awake()
    {
        m_CDStr1 = StrDictionary.GetClientDictionaryString(2020226);//剩余CD:
        m_CDStr2 = StrDictionary.GetClientDictionaryString(2020224);
        // Attribute name string ids for the boss tips. Their order must match the values
        // InitBossInfoPanel adds to m_AttrNum (MaxHP, PAttack, PMDefense, Hit, Dodge).
        m_StrId.Add(0);
        m_StrId.Add(30);
        m_StrId.Add(31);
        m_StrId.Add(5);
        m_StrId.Add(6);
        InitAttribute();
        InitButton();
        // Only bosses whose Class / 100 equals this value are listed; for example, Class 11003
        // gives 110.
        CurClassId = 110;
        CurSelectId = 1;
        UnitList.sorting = UIGrid.Sorting.Custom;
        UnitList.onCustomSort = OnCustomCompare;
        InitUnitList();
        OnEnable();
        Start();

        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
    /// <summary>
    /// Caches widgets by hierarchy path and by index in the AttributeList. A path that no longer
    /// exists makes Find return null, and the chained GetComponent call then throws.
    /// </summary>
    private void InitAttribute()
    {
        ScrollView = transform.Find("LeftRoot/LeftList/Scroll View").GetComponent<UIScrollView>();
        UnitList = ScrollView.transform.Find("List").GetComponent<UIGrid>();
        CenterOnChild = UnitList.transform.GetComponent<UICenterOnChild>();
        UnitPrefab = UnitList.transform.Find("UnitPrefab").gameObject;
        TireLabel = transform.Find("RightBottomRoot/Tire").GetComponent<UILabel>();
        infoLabel = transform.Find("LeftBottomRoot/Tips").GetComponent<UILabel>();
        DropPanel = transform.Find("RightRoot/DropPanel").gameObject;
        SubPanel2 = DropPanel.transform.Find("SubDropPanel2").gameObject;
        ItemList = transform.Find("RightRoot/DropPanel/SubDropPanel2/SV/Scroll View/DropList");
        m_RedPoint = transform.Find("RightBottomRoot/EnterBtn/RedPoint").gameObject;

        AttributeList list = transform.GetComponent<AttributeList>();
        list.m_lstUIButton[3].onClick.Add(new EventDelegate(GoToFirstRechargeOnClick));
        list.m_lstUIButton[4].onClick.Add(new EventDelegate(OpenShopBtn));
        TireFree = list.m_lstGameObj[1];
        m_ShopRedPoint = list.m_lstGameObj[2];
        cdLabel = list.m_lstLabel[1];
    }
    private void UpdateInfoLabel()
    {
        // Turning off the tips label's collider stops it from receiving clicks.
        infoLabel.GetComponent<BoxCollider>().enabled = false;
    }
    private void GoToFirstRechargeOnClick()
    {
        UIManager.ShowUI(UIInfo.FirstRechargePanel);
    }
    private void InitButton()
    {
        AttributeList list = GetAttrList();
        EventDelegate.Add(list.m_lstUIButton[1].onClick, OnBossInfoBtnClick);
        EventDelegate.Add(list.m_lstUIButton[2].onClick, OnGotoBtnClick);
    }

    private void Start()
    {
        m_ShopRedPoint.SetActive(GameManager.gameManager.UpAndRedPointManager.CheckEquipExchange(false));

        // Caches the last digit of the packed value so the first UpdateTime call does not treat it
        // as a change.
        m_CanAddCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)EMissionDataId.EMisD_WorldBossPersonDayTime) % 10;

        SelectMonster();
        UpdateInfoLabel();
    }
    public override void OnEnable()
    {
        // Refreshes the right panel for the current selection. The item-update event registered
        // here is removed again in OnDisable.
        UIAnimationUtil.Animation_7(SubPanel2, 40f, 0.15F);
        if (FakeObj != null)
        {
            FakeObj.ShowFakeObj();
        }
        InitRightPanel();
        UIManager.AddCacheUIInfo(UIInfo.FreeBossPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateRedPoint);
    }
    public override void Update()
    {
        UpdateAnima();
        UpdateTime();
    }
    /// <summary>
    /// The mission value packs two numbers. The last digit is the used count (CountTime), and the
    /// rest is an end moment as DDHHMMSS (Count). For example, 152030452 gives CountTime 2 and
    /// Count 15203045, which is day 15 at 20:30:45. A Count of 0 or less means no countdown is
    /// running.
    /// </summary>
    private void UpdateTime()
    {
        int nVlaue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)EMissionDataId.EMisD_WorldBossPersonDayTime);
        int Count = nVlaue / 10;
        int CountTime = nVlaue % 10;
        // A change in the used count closes any running countdown display and refreshes the info
        // label from the cached join count.
        if (m_CanAddCount != CountTime)
        {
            m_CanAddCount = CountTime;
            if (bTrigger)
            {
                InitInfolabel(true);
                m_CanJoinCount = -1;
                bTrigger = false;
            }
        }
        if (Count <= 0)
        {
            bUpdateCD = false;
            return;
        }
        // The server time is multiplied by 10000 to get DateTime ticks of 100 ns, so it is read as
        // milliseconds. It is then shifted back five hours, and the end time is built in that same
        // shifted frame, taking its year and month from it.
        System.DateTime curTime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000L);
        curTime = curTime.AddHours(-5.0);

        System.DateTime endTime = new System.DateTime(curTime.Year, curTime.Month, Count / 1000000, (Count % 1000000) / 10000, (Count % 10000) / 100, Count % 100);

        // Once the else branch has set bEnd, nothing below resets it, so this countdown branch is
        // not entered again for the lifetime of this component.
        if (endTime >= curTime && !bEnd)
        {
            if (endTime.Day != curTime.Day)
            {
                bEnd = true;
            }
            bUpdateCD = true;
            bEnd = false;
            bTrigger = true;
            // The join count is read once per countdown and cached. When the countdown stops,
            // InitInfolabel shows this value plus one.
            if (m_CanJoinCount == -1)
            {
                m_CanJoinCount = BossData.GetFreeBossCanJoinCount((EMissionDataId)EMissionDataId.EMisD_WorldBossPersonDayCount);
            }

            System.TimeSpan ts = endTime - curTime;
            // The label is rebuilt only when the seconds component changes, so repeated calls
            // within the same second do no string work.
            if (m_lastSecond != ts.Seconds)
            {
                StringBuilder builder = MyStrBuilder.Get();
                // Starts at the largest nonzero unit and always ends with seconds. For example, 1
                // h 0 min 5 s gives hours, minutes and seconds, while 45 s alone gives just
                // seconds.
                if (ts.Days != 0)
                {
                    builder.Append(ts.Days);
                    builder.Append(Utils.Day);
                    builder.Append(ts.Hours);
                    builder.Append(Utils.Hour);
                    builder.Append(ts.Minutes);
                    builder.Append(Utils.Minute);
                    builder.Append(ts.Seconds);
                    builder.Append(Utils.Second);
                }
                else if (ts.Hours != 0)
                {
                    builder.Append(ts.Hours);
                    builder.Append(Utils.Hour);
                    builder.Append(ts.Minutes);
                    builder.Append(Utils.Minute);
                    builder.Append(ts.Seconds);
                    builder.Append(Utils.Second);
                }
                else if (ts.Minutes != 0)
                {
                    builder.Append(ts.Minutes);
                    builder.Append(Utils.Minute);
                    builder.Append(ts.Seconds);
                    builder.Append(Utils.Second);
                }
                else
                {
                    builder.Append(ts.Seconds);
                    builder.Append(Utils.Second);
                }
                m_TimeStr = builder.ToString();
                MyStrBuilder.Recycle(builder);


                m_lastSecond = ts.Seconds;
                // m_CDStr1 takes the colored count as {0} and the time text as {1}.
                cdLabel.text = string.Format(m_CDStr1, GetCounLabel(CountTime), m_TimeStr);
            }
        }
        else
        {
            // The end time has passed, so the countdown state is cleared and the info label is
            // refreshed once if a countdown had been shown.
            bUpdateCD = false;
            bEnd = true;
            if (bTrigger)
            {
                InitInfolabel(true);
                m_CanJoinCount = -1;
                bTrigger = false;
            }
        }
    }
    /// <summary>
    /// Shows the remaining uses out of MaxAddCount as NGUI color markup, with the number red once
    /// the used count reaches the maximum. For example, 1 used gives a green 1/2, and 2 used gives
    /// a red 0/2. The two [-] close the two color tags that were opened.
    /// </summary>
    string GetCounLabel(int nCountTime)
    {

        return
            (nCountTime >= MaxAddCount ? "[FF5D6B]" : "[5FFFB9]") + (MaxAddCount - nCountTime) + "[5FFFB9]/" + MaxAddCount +
            "[-][-]";
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateRedPoint);
    }
    public override void OnDestroy()
    {
        if (FakeObj != null)
        {
            FakeObj.HideFakeObj(true);
        }
    }

    /// <summary>
    /// The entry name holds the boss id, and hidden spare entries are named -1, so the check below
    /// rejects them. IsFirst keeps the first selection, made by SelectMonster, silent. The preview
    /// skill animation then waits two seconds.
    /// </summary>
    public void OnBossUnitBtnClick(GameObject go)
    {
        int iSelectId = -1;
        if (!int.TryParse(go.name, out iSelectId)) return;
        if (iSelectId < 0)
        {
            return;
        }
        if (FB_WorldBossProvider.Instance.GetDataById(iSelectId) == null)
        {
            return;
        }
        if (!IsFirst)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }
        IsFirst = false;
        ClearAllButton();
        SetButtonSelect(go.transform, true);
        CurSelectId = iSelectId;
        InitRightPanel();
        CenterOnChild.CenterOn(go.transform);
        AnimaTime = Time.time + 2;
    }
    public void OnBossInfoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        InitBossInfoPanel();
    }
    public void OnGotoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Sends the go-to request for the selected boss id. This method itself checks neither
        // level nor counts.
        BossData.RequestGotoWorldBoss(CurSelectId);
    }
    private void EnterAutoCombar(params object[] param)
    {
        Singleton<ObjManager>.Instance.MainPlayer.EnterAutoCombat();
    }

    /// <summary>
    /// Reuses existing grid children by index and instantiates UnitPrefab only when there are not
    /// enough. UnitPrefab is itself found under the grid, so it counts among the children that can
    /// be reused and renamed.
    /// </summary>
    private void InitUnitList()
    {
        int iChildCount = 0;
        List<FB_WorldBoss> vList = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < vList.Count; i++)
        {
            if (vList[i].Class / 100 == CurClassId)
            {
                GameObject go = null;
                if (iChildCount < UnitList.transform.childCount)
                {
                    go = UnitList.transform.GetChild(iChildCount).gameObject;
                    go.SetActive(true);
                }
                if (go == null)
                {
                    go = GameObject.Instantiate(UnitPrefab) as GameObject;
                    go.transform.parent = UnitList.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localRotation = Quaternion.identity;
                    go.transform.localScale = Vector3.one;
                }
                UIEventListener.Get(go).onClick = OnBossUnitBtnClick;
                go.name = vList[i].Id.ToString();
                ResetUnit(go.transform, vList[i]);
                iChildCount++;
            }
        }
        // Leftover children are hidden and named -1 so that OnBossUnitBtnClick rejects them by
        // name.
        for (int i = iChildCount; i < UnitList.transform.childCount; i++)
        {
            Transform trans = UnitList.transform.GetChild(i);
            trans.gameObject.SetActive(false);
            trans.name = "-1";
        }
        // Reposition applies OnCustomCompare, which Awake installed, to order the active entries.
        UnitList.Reposition();
    }
    /// <summary>
    /// Fills one list entry from a boss row and its FB_RoleBaseAttr row, looked up by Param. If
    /// either row is missing, the entry is left as it was. Locked entries (LevelLimit above the
    /// player's level) hide Normal and get a red level text.
    /// </summary>
    private void ResetUnit(Transform trans, FB_WorldBoss vData)
    {
        if (vData == null)
        {
            return;
        }
        FB_RoleBaseAttr vMonster = FB_RoleBaseAttrProvider.Instance.GetDataById(vData.Param);
        if (vMonster == null)
        {
            return;
        }

        SetButtonSelect(trans, false);
        bool bLevelLimit = vData.LevelLimit > GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;//等级限制
        string Label_Color = bLevelLimit ? "[FF5D6BFF]" : "[FFEAC5FF]";

        UILabel label = null;
        Transform temp = null;
        Transform trans2 = trans.Find("Normal");
        if (trans2 != null)
        {
            trans2.gameObject.SetActive(!bLevelLimit);
            if (!bLevelLimit)
            {
                temp = trans2;
            }
        }

        trans2 = trans.Find("Danger");
        if (trans2 != null)
        {
            trans2.gameObject.SetActive(false);
        }
        temp = trans.Find("Alive");
        if (temp != null)
        {
            trans2 = temp.Find("Name");
            if (trans2 != null)
            {
                label = trans2.GetComponent<UILabel>();
                StringBuilder sbr = MyStrBuilder.Get();
                sbr.Append(vMonster.Name);
                sbr.Append("Lv.");
                sbr.Append(vMonster.Level);
                string str = sbr.ToString();
                MyStrBuilder.Recycle(sbr);


                UIManager.SetLabel(label, str);
                UIManager.SetLabelColor(label, "[FFEAC5FF]");
            }
        }

        temp = trans.Find("Icon");
        if (temp != null)
        {
            UIManager.SetSprite(temp.GetComponent<UISprite>(), vData.Icon);
        }
        temp = trans.Find("Type");
        if (temp != null)
        {
            temp.gameObject.SetActive(false);
        }

        temp = trans.Find("Type2");
        if (temp != null)
        {
            temp.gameObject.SetActive(false);
        }

        temp = trans.Find("BossLevel");
        if (temp != null)
        {
            label = temp.GetComponent<UILabel>();
            GameObject go = temp.Find("Chaofan").gameObject;

            int iLevelLimit = vData.LevelLimit;
            // Limits above 350 show the Chaofan marker and display the limit minus 350 after five
            // spaces. For example, 380 shows Lv. followed by 30, while 200 shows Lv.200.
            go.SetActive(iLevelLimit > 350);
            if (iLevelLimit > 350)
            {
                iLevelLimit -= 350;
                StringBuilder sbr = MyStrBuilder.Get();
                sbr.Append(StrDictionary.GetClientDictionaryString(2012000));//Lv.
                sbr.Append("     ");
                sbr.Append(iLevelLimit);
                string str = sbr.ToString();
                MyStrBuilder.Recycle(sbr);
                label.text = str;
            }
            else
            {
                label.text = StrDictionary.GetClientDictionaryString(2012000) + iLevelLimit.ToString();
            }
            UIManager.SetLabelColor(label, Label_Color);
        }
    }
    /// <summary>
    /// A selected entry has its UIButton disabled so it cannot be clicked again. The
    /// Select/UnSelect backgrounds and the ButtonSelect marker are toggled to match.
    /// </summary>
    private void SetButtonSelect(Transform trans, bool bSelect)
    {
        UIButton btn = trans.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.isEnabled = !bSelect;
        }
        Transform bgTrans = trans.Find("Bg");
        if (bgTrans != null)
        {
            Transform temp = bgTrans.Find("Select");
            if (temp != null)
            {
                temp.gameObject.SetActive(bSelect);
            }
            temp = bgTrans.Find("UnSelect");
            if (temp != null)
            {
                temp.gameObject.SetActive(!bSelect);
            }
        }

        bgTrans = trans.Find("ButtonSelect");
        if (bgTrans != null)
        {
            bgTrans.gameObject.SetActive(bSelect);
        }
    }
    /// <summary>
    /// Rebuilds every right-side element for CurSelectId; each step looks up the same boss row on
    /// its own.
    /// </summary>
    private void InitRightPanel()
    {
        InitDropPanel();
        InitModel();
        InitTirelabel();
        InitInfolabel();
        UpdateRedPoint();

    }
    /// <summary>
    /// Until the boss's kill flag is set, the tire label is hidden and the TireFree marker is shown
    /// instead. Otherwise the value returned by GetFreeBossSelfTireCount is treated as used and
    /// subtracted from the maximum. Max 5 with 3 returned shows 2/5, and a result of zero or less
    /// shows a red 0.
    /// </summary>
    private void InitTirelabel()
    {
        FB_WorldBoss tData = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (tData != null)
        {
            EMissionFlagId missionid = (EMissionFlagId)tData.WorldBossKillMFid;
            if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(missionid))
            {
                if (TireLabel.gameObject.activeSelf)
                {
                    TireLabel.gameObject.SetActive(false);
                }
                if (!TireLabel.gameObject.activeSelf)
                {
                    TireFree.SetActive(true);
                }
                return;
            }
            int maxTire = 0;
            int leftTire = BossData.GetFreeBossSelfTireCount(tData, out maxTire);
            int nleftTire = maxTire - leftTire;
            string BossTireCount;
            if (nleftTire <= 0)
            {
                nleftTire = 0;
                BossTireCount = ChatTool.SetTextColor("[FF5D6B]", nleftTire.ToString());
            }
            else
            {
                BossTireCount = nleftTire.ToString();
            }
            // From here on the label is active, so TireFree ends up hidden; the two are kept
            // mutually exclusive.
            if (!TireLabel.gameObject.activeSelf)
            {
                TireLabel.gameObject.SetActive(true);
            }
            if (TireLabel.gameObject.activeSelf)
            {
                TireFree.SetActive(false);
            }
            StringBuilder sbr = MyStrBuilder.Get();
            sbr.Append(BossTireCount);
            sbr.Append("/");
            sbr.Append(maxTire);
            string str = sbr.ToString();
            MyStrBuilder.Recycle(sbr);

            UIManager.SetLabel(TireLabel, ChatTool.SetTextColor("[FBFFFF]", str));
        }
    }
    /// <summary>
    /// With bUpdate set, a join count cached during a countdown is shown plus one instead of the
    /// fresh value. The count is green when positive and red at zero or below. When no countdown is
    /// running, cdLabel shows m_CDStr2 with only the remaining-uses text.
    /// </summary>
    void InitInfolabel(bool bUpdate = false)
    {
        FB_WorldBoss tData = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (tData != null)
        {

            int jiaCount = BossData.GetFreeBossCanJoinCount((EMissionDataId)EMissionDataId.EMisD_WorldBossPersonDayCount);
            if (bUpdate && m_CanJoinCount != -1)
            {
                jiaCount = m_CanJoinCount + 1;
            }
            int ntemp = jiaCount;
            string JiaCountStr;
            StringBuilder sbr = MyStrBuilder.Get();
            if (ntemp <= 0)
            {
                sbr.Append("[FF5D6B]");
            }
            else
            {
                sbr.Append("[5fffb9]");
            }
            sbr.Append(ntemp);
            sbr.Append("[-]");
            JiaCountStr = sbr.ToString();
            MyStrBuilder.Recycle(sbr);


            string str = StrDictionary.GetClientDictionaryString(2020220, JiaCountStr, 1, 1);
            UIManager.SetLabel(infoLabel, str);
            if (!bUpdateCD)
            {
                int CountTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)EMissionDataId.EMisD_WorldBossPersonDayTime) % 10;
                cdLabel.text = string.Format(m_CDStr2, GetCounLabel(CountTime));
            }
        }
    }
    /// <summary>
    /// The preview model is reinitialised only when the selected boss uses a different FakeObjID.
    /// AnimaLogic is cleared at that point so UpdateAnima picks up the new model's animation logic.
    /// </summary>
    private void InitModel()
    {
        FB_WorldBoss tData = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (tData == null)
        {
            return;
        }
        if (FakeObj == null)
        {
            FakeObj = new Games.FakeObject.FakeObject();
        }
        if (FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != tData.FakeObjID)
        {
            AnimaLogic = null;
            FakeObj.initFakeObject(tData.FakeObjID, GameManager.gameManager.ActiveScene.FakeObjTrans, Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer,
                                -1, -1, -1, -1, -1, -1, -1, Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow);
        }
    }
    /// <summary>
    /// Each existing child of DropList shows the item at the same index of the boss's show-item
    /// list. The number of slots comes from the hierarchy, not from the config. An existing CItem
    /// on a slot is cleaned and reused.
    /// </summary>
    private void InitDropPanel()
    {
        Shark.FB_WorldBoss config = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (config == null)
        {
            return;
        }
        for (int index = 0; index < ItemList.childCount; ++index)
        {
            UIItemCtrl item_ui = CheckAndAddComp<UIItemCtrl>(ItemList.GetChild(index).gameObject, true);
            if (item_ui != null)
            {
                Games.Item.CItem item = item_ui.Item;
                if (item == null)
                {
                    item = new Games.Item.CItem();
                }
                item.CleanUp();
                item.ItemId = config.GetShowItemIDList(index);

                item_ui.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList(3401));
                item_ui.SetBtnOnClickNoneBtnAndNoneGetPath();
                item_ui.SetShowGetWay(false);

            }
        }
    }
    private void InitBossInfoPanel()
    {
        FB_WorldBoss tData = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (tData != null)
        {
            // m_AttrNum is rebuilt in the same order as m_StrId, so each value lines up with its
            // name id in the tips.
            m_AttrNum.Clear();
            m_AttrNum.Add(tData.MaxHP);
            m_AttrNum.Add(tData.PAttack);
            m_AttrNum.Add(tData.PMDefense);
            m_AttrNum.Add(tData.Hit);
            m_AttrNum.Add(tData.Dodge);
            Singleton<TipsManager>.Instance.ShowBossAttrTips(m_AttrTipPos, m_StrId, m_AttrNum, StrDictionary.GetClientDictionaryString(2050000));
        }
    }
    private void ClearAllButton()
    {
        for (int i = 0; i < UnitList.transform.childCount; i++)
        {
            Transform trans = UnitList.transform.GetChild(i);
            SetButtonSelect(trans, false);
        }
    }
    /// <summary>
    /// Walks the active entries in child order. GotoObj is the first entry whose kill flag is
    /// unset. targetObj is the last entry before the first one above the player's level, where the
    /// walk stops. Either one falls back to child 0. With no join count left the GotoObj entry is
    /// selected, otherwise targetObj, and the scroll view is offset to that entry's local y.
    /// </summary>
    private void SelectMonster()
    {
        GameObject targetObj = null;
        GameObject GotoObj = null;
        float targetY = 0;
        float gotoY = 0;
        int nMainPlayLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
        Transform tempTrans = null;
        for (var i = 0; i < UnitList.transform.childCount; i++)
        {
            tempTrans = UnitList.transform.GetChild(i);
            if (!tempTrans.gameObject.activeSelf)
            {
                continue;
            }
            int index = -1;
            if (!int.TryParse(tempTrans.name, out index))
            {
                continue;
            }
            Shark.FB_WorldBoss tData = FB_WorldBossProvider.Instance.GetDataById(index);
            if (tData == null)
            {
                continue;
            }

            EMissionFlagId missionid = (EMissionFlagId)tData.WorldBossKillMFid;
            // This check comes before the level break, so the first locked entry can still become
            // GotoObj.
            if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(missionid))
            {
                if (GotoObj == null)
                {
                    GotoObj = tempTrans.gameObject;
                    gotoY = tempTrans.localPosition.y;
                }
            }

            if (tData.LevelLimit > nMainPlayLevel)
            {
                break;
            }
            targetObj = tempTrans.gameObject;
            targetY = tempTrans.localPosition.y;
        }
        if (targetObj == null)
        {
            targetY = 0;
            targetObj = UnitList.transform.GetChild(0).gameObject;
        }
        if (GotoObj == null)
        {
            gotoY = 0;
            GotoObj = UnitList.transform.GetChild(0).gameObject;
        }

        if (BossData.GetFreeBossCanJoinCount((EMissionDataId)EMissionDataId.EMisD_WorldBossPersonDayCount) <= 0)
        {
            UIManager.SetScrollViewOffset(ScrollView, -gotoY);
            ScrollView.RestrictWithinBounds(true);
            OnBossUnitBtnClick(GotoObj);
            return;
        }

        UIManager.SetScrollViewOffset(ScrollView, -targetY);
        ScrollView.RestrictWithinBounds(true);
        OnBossUnitBtnClick(targetObj);
    }
    /// <summary>
    /// Orders entries by ascending monster level from FB_RoleBaseAttr. When a name does not parse
    /// or any row is missing, it returns -1, which puts the first argument first.
    /// </summary>
    private int OnCustomCompare(Transform a, Transform b)
    {
        int asel = -1;
        if (!int.TryParse(a.name, out asel))
        {
            return -1;
        }
        int bsel = -1;
        if (!int.TryParse(b.name, out bsel))
        {
            return -1;
        }
        Shark.FB_WorldBoss tdataa = FB_WorldBossProvider.Instance.GetDataById(asel);
        if (tdataa == null)
        {
            return -1;
        }
        Shark.FB_WorldBoss tdatab = FB_WorldBossProvider.Instance.GetDataById(bsel);
        if (tdatab == null)
        {
            return -1;
        }
        Shark.FB_RoleBaseAttr roleA = FB_RoleBaseAttrProvider.Instance.GetDataById(tdataa.Param);
        if (roleA == null)
        {
            return -1;
        }
        Shark.FB_RoleBaseAttr roleB = FB_RoleBaseAttrProvider.Instance.GetDataById(tdatab.Param);
        if (roleB == null)
        {
            return -1;
        }
        if (roleA.Level < roleB.Level)
        {
            return -1;
        }
        else if (roleA.Level == roleB.Level)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// Once AnimaTime has passed, plays the start motion of the boss's ShowSkill on the preview and
    /// then waits eight seconds before the next play. While no animation logic can be taken from
    /// FakeObj, AnimaTime is not advanced and the check repeats on each call.
    /// </summary>
    private void UpdateAnima()
    {
        if (AnimaTime >= Time.time)
        {
            return;
        }
        if (AnimaLogic == null && FakeObj != null && FakeObj.ObjAnim != null && FakeObj.ObjAnim.AnimLogic != null)
        {
            AnimaLogic = FakeObj.ObjAnim.AnimLogic;
        }
        if (AnimaLogic != null)
        {
            FB_WorldBoss monsterDef = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
            if (monsterDef != null)
            {
                FB_SkillEx skill = FB_SkillExProvider.Instance.GetDataById(monsterDef.ShowSkill);
                if (skill != null)
                {
                    AnimaLogic.Play(skill.SatrtMotionId);
                }
            }
            AnimaTime = Time.time + 8.0f;
        }
    }

    /// <summary>
    /// The checks run in this order: the feature bit must be set in FunctionOpen, the boss must be
    /// in class 110, and the player must be at or above its LevelLimit. An unset kill flag alone
    /// shows the point. Otherwise Tired must be positive, the world boss tire count must be below
    /// its maximum, a join count must be left, and the self tire count must be below its own
    /// maximum.
    /// </summary>
    private bool CanShowFreePersonBossRedPoint()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenType.EFunctionOpenType_FreeBoss))
        {
            return false;
        }

        bool bShowRedPoint = false;
        Shark.FB_WorldBoss tData = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (tData == null)
        {
            return bShowRedPoint;
        }
        if (tData.Class / 100 != 110)
        {
            return bShowRedPoint;
        }
        if (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level < tData.LevelLimit)
        {
            return false;
        }
        EMissionFlagId missionid = (EMissionFlagId)tData.WorldBossKillMFid;
        if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(missionid))
        {
            return true;
        }
        if (tData.Tired > 0)
        {
            int maxTire = 0;
            int worldBossCount = BossData.GetWorldBossTireCount(tData.Tired, out maxTire);
            int nJoinCount = BossData.GetFreeBossCanJoinCount((EMissionDataId)EMissionDataId.EMisD_WorldBossPersonDayCount);
            if (worldBossCount < maxTire && nJoinCount > 0)
            {
                int tmp_max = -1;
                if (BossData.GetFreeBossSelfTireCount(tData, out tmp_max) < tmp_max)
                {
                    bShowRedPoint = true;
                }
            }
        }
        return bShowRedPoint;
    }
    private void UpdateRedPoint()
    {
        m_RedPoint.SetActive(CanShowFreePersonBossRedPoint());
    }

    /// <summary>
    /// The first visit sets the player flag and asks m_Logic, if assigned, to refresh its red
    /// point. The shop red point here is hidden on every click.
    /// </summary>
    public void OpenShopBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (!GameManager.gameManager.PlayerDataPool.m_bIsGotoCopySceneShop)
        {
            GameManager.gameManager.PlayerDataPool.m_bIsGotoCopySceneShop = true;
            if (m_Logic != null)
            {
                m_Logic.UpdateRedPoint();
            }
        }
        m_ShopRedPoint.SetActive(false);
        UIManager.ShowUI(UIInfo.ShopPanel);
    }
    private GameObject UnitPrefab;
    private UIGrid UnitList;
    private UIScrollView ScrollView;
    private UICenterOnChild CenterOnChild;
    private UILabel TireLabel;
    private GameObject TireFree;
    private UILabel infoLabel;
    private UILabel cdLabel;
    private GameObject DropPanel;
    private GameObject SubPanel2;
    private Transform ItemList;
    private GameObject m_ShopRedPoint;
    public UITexture FakeObjTexture;
    /// <summary>
    /// 小红点
    /// </summary>
    private GameObject m_RedPoint;


    private int CurClassId = -1;
    /// <summary>
    /// Boss id currently shown on the right; it stays 1 until SelectMonster runs.
    /// </summary>
    private int CurSelectId = -1;
    private bool IsFirst = true;
    List<int> m_StrId = new List<int>();
    List<long> m_AttrNum = new List<long>();
    private Vector3 m_AttrTipPos = new Vector3(-58f, -48f, 0f);
    private Games.FakeObject.FakeObject FakeObj;
    /// <summary>
    /// Time.time after which UpdateAnima may play the preview skill.
    /// </summary>
    private float AnimaTime;
    private Games.Animation_Modle.AnimationLogic AnimaLogic;
    /// <summary>
    /// Seconds component last written to cdLabel; -1 forces the first write.
    /// </summary>
    private int m_lastSecond = -1;
    string m_CDStr1;
    string m_CDStr2;
    /// <summary>
    /// Maximum used count that GetCounLabel measures against.
    /// </summary>
    const int MaxAddCount = 2;

    public WorldBossUILogic m_Logic;

    WorldBossData BossData
    {
        get { return GameManager.gameManager.PlayerDataPool.WorldBossData; }
    }
    /// <summary>
    /// bEnd marks that the countdown has reached its end. bTrigger marks a shown countdown that
    /// still needs a final refresh. bUpdateCD means the countdown owns cdLabel, so InitInfolabel
    /// leaves it alone. m_CanJoinCount is the join count cached during a countdown, or -1 when
    /// there is none. m_CanAddCount is the last used count seen.
    /// </summary>
    bool bEnd = false;
    string m_TimeStr;
    bool bTrigger = false;
    bool bUpdateCD = false;
    int m_CanJoinCount = -1;
    int m_CanAddCount = -1;
}
