/*
 * Drives the team panel's applicant view: it shows up to three pending join requests in fixed UI
 * slots, each with a 3D model rendered through the team fake-object camera into a texture.
 * ShowApplicantUser is the one refresh path: it asks TeamManager to update its applicant list,
 * sorts it, fills or hides each slot and toggles the model display. The refresh runs on enable, on
 * the add-applicant and join-team events, and after every agree, refuse or clear click. Awake must
 * finish InitAttr and create the fake object and the slot unit array before its OnEnable call,
 * because the first refresh already uses all of them.
 */
using UnityEngine;
using System;
using Games.LogicObj;
using Games.FakeObject;
using Shark;

public class TeamApplicantUILogic : ComponentBase {
    /// <summary>
    /// Three slot roots, taken from the first three AttributeList objects; each slot's Agree and
    /// Refuse buttons sit directly under its root.
    /// </summary>
    private Transform[] ApplicantList; //UI obj pool
    private GameObject NoMen; 
    private GameObject BigBg;
    private UILabel ApplicantDesc;
    private UITexture ShowTexture;
    private GameObject ClearBtn;
    private GameObject NoTeam;
    private GameObject[] MemberListBg; //队伍列表背景
    private GameObject DianFengLevelPrefab;  
    private GameObject ListObj;
    private GameObject CombatPrefab;

    private TeamFakeObject TeamFakeObj;
    /// <summary>
    /// One cached unit per slot, created on first use by ShowMemberModel and reused when the slot
    /// gets another applicant.
    /// </summary>
    private TeamMemberUnit[] ApplicantUnitList;

    private TeamManager TeamManager { get { return GameManager.gameManager.TeamManager; } }
    private Obj_MainPlayer vMainPlayer { get { return Singleton<ObjManager>.Instance.MainPlayer; } }

    /// <summary>
    /// Pulls references from the inspector-filled AttributeList by fixed index, so the indices must
    /// match the prefab's list order (entry 15 is the big background, entries 13 and 14 are extra
    /// list backgrounds).
    /// </summary>
    private void InitAttr()
    {
        ApplicantList = new Transform[3];
        AttributeList attrList = gameObject.GetComponent<AttributeList>();

        ApplicantList[0] = attrList.m_lstGameObj[0].transform; 
        ApplicantList[1] = attrList.m_lstGameObj[1].transform; 
        ApplicantList[2] = attrList.m_lstGameObj[2].transform; 
        NoMen = attrList.m_lstGameObj[3];
        BigBg = attrList.m_lstGameObj[15];
        ClearBtn = attrList.m_lstGameObj[4];
        NoTeam = attrList.m_lstGameObj[5];
        MemberListBg = new GameObject[]{
            attrList.m_lstGameObj[6],
            attrList.m_lstGameObj[7],
            attrList.m_lstGameObj[8],
            attrList.m_lstGameObj[9],
            attrList.m_lstGameObj[13],
            attrList.m_lstGameObj[14],
        };

        DianFengLevelPrefab = attrList.m_lstGameObj[10];
        ListObj = attrList.m_lstGameObj[11];
        CombatPrefab = attrList.m_lstGameObj[12];

        ApplicantDesc = attrList.m_lstLabel[0];
        ShowTexture = attrList.m_lstTexture[0];

        // The Agree and Refuse buttons use UIEventListener, which passes the clicked object, so
        // the click handlers can find which slot was pressed from the button's parent.
        Transform tmpBtn;
        Transform item;
        for (int i = 0; i < ApplicantList.Length; i++)
        {
            item = ApplicantList[i];

            tmpBtn = item.Find("AgreeBtn");
            if (tmpBtn != null)
            {
                UIEventListener.Get(tmpBtn.gameObject).onClick = OnAgreeBtnClick;
            }

            tmpBtn = item.Find("RefuseBtn");
            if (tmpBtn != null)
            {
                UIEventListener.Get(tmpBtn.gameObject).onClick = OnRefuseBtnClick;
            }
        }

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClearBtnClick));
    }
    
    public override void Awake() 
    {
        InitAttr();

        // Created before OnEnable runs below, because the first refresh builds models through it.
        TeamFakeObj = new TeamFakeObject();
        TeamFakeObj.InitTeamFakeObject(GameManager.gameManager.ActiveScene.TeamFakeObjTrans);

        // The fake-object root camera renders into a render texture, and that texture is what
        // ShowTexture displays.
        Camera nCamera = GameManager.gameManager.ActiveScene.TeamFakeObjRoot.GetComponent<Camera>();
        ShowTexture.mainTexture = nCamera.targetTexture;

        // Sized to match the three slots; ShowMemberModel ignores any position outside it.
        ApplicantUnitList = new TeamMemberUnit[3];

        OnEnable();
    }

    public override void OnEnable() 
    {
        ListObj.SetActive(true);
        CEventManager.Instance.RegisterEvent(EEventType.Event_AddApplicant, ShowApplicantUser);
        CEventManager.Instance.RegisterEvent(EEventType.Event_JointTeam, ShowApplicantUser);
        SetFakeObj(true);
        // Refreshes the list before InitButton so the slots are filled as soon as the panel opens.
        ShowApplicantUser();
        InitButton();
    }

    public override void OnDisable() 
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddApplicant, ShowApplicantUser);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JointTeam, ShowApplicantUser);
        SetFakeObj(false);
    }

    public override void OnDestroy() 
    {
        // Unregisters the event handlers and hides the models before they are deleted for good.
        OnDisable();
        DeleteFakeObj();
    }

    /// <summary>
    /// 申请者列表同意申请按钮点击事件
    /// </summary>
    /// <param name="go"></param>
    public void OnAgreeBtnClick(GameObject go)
    {
        if (vMainPlayer == null)
            return;
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }
        // The slot's parent object name must be an integer index into TeamManager.LstApplicant,
        // which ShowApplicantUser keeps sorted to match slot order; any other name makes the click
        // do nothing.
        int i_index = -1;
        if (!int.TryParse(go.transform.parent.name, out i_index))
        {
            return;
        }
        // An expired request is only dropped from view by the refresh; no reply goes out.
        if (TeamManager.IsApplicantTimeOut(i_index))
        {
            ShowApplicantUser();
            return;
        }
        // The guid is read before the entry is removed, because after removal that index points at
        // another applicant or at nothing. The entry is removed even when the guid is negative,
        // and then nothing is sent.
        long lUserGuid = TeamManager.GetApplicantUserGuid(i_index);
        TeamManager.RemoveApplicantList(i_index);
        if (lUserGuid < 0)
        {
            ShowApplicantUser();
            return;
        }
        // The view is refreshed before the reply goes out, so the slot empties at once whatever
        // the server answers.
        ShowApplicantUser();
        TeamManager.ReturnRequestJoin(lUserGuid, false);
    }

    /// <summary>
    /// 申请者列表拒绝申请按钮点击事件
    /// </summary>
    /// <param name="go"></param>
    public void OnRefuseBtnClick(GameObject go)
    {
        if (vMainPlayer == null)
            return;
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }
        int i_index = -1;
        if (!int.TryParse(go.transform.parent.name, out i_index))
        {
            return;
        }
        // Same checks and order as OnAgreeBtnClick; the only difference is the flag passed to
        // ReturnRequestJoin.
        if (TeamManager.IsApplicantTimeOut(i_index))
        {
            ShowApplicantUser();
            return;
        }
        long lUserGuid = TeamManager.GetApplicantUserGuid(i_index);
        TeamManager.RemoveApplicantList(i_index);
        if (lUserGuid < 0)
        {
            ShowApplicantUser();
            return;
        }
        ShowApplicantUser();
        TeamManager.ReturnRequestJoin(lUserGuid, true);
    }
    /// <summary>
    /// 清空按钮点击事件
    /// </summary>
    public void OnClearBtnClick()
    {
        if (vMainPlayer == null)
            return;
        if (!vMainPlayer.IsTeamLeader())
        {
            return;
        }
        // Does nothing on an empty list, so no clear message is sent when there is nothing to
        // clear.
        if (TeamManager.LstApplicant.Count > 0)
        {
            // The local list is emptied first and the server is told afterwards, so the refresh
            // below shows the empty state without waiting for a reply.
            TeamManager.CleanUpApplicant();
            CG_ClearApplicant pro = new CG_ClearApplicant();
            NetworkSystem.Instance.SendMessage(pro);

            ShowApplicantUser();
        }
    }

    private void InitButton()
    {
        // Empties any onClick list on the slot roots themselves, so clicking a slot's background
        // does nothing; the Agree and Refuse listeners set in InitAttr are not affected.
        for (int i = 0; i < ApplicantList.Length; i++)
        {
            UIButton tmp = ApplicantList[i].GetComponent<UIButton>();
            if (tmp != null)
            {
                tmp.onClick.Clear();
            }
        }
    }

    /// <summary>
    /// 显示申请者
    /// </summary>
    private void ShowApplicantUser()
    {
        // The count is taken before UpdateApplicantList so the code can tell whether the update
        // emptied a list that had entries. For example, going from 2 to 0 shows tip 1038, but a
        // list that was already empty shows nothing.
        int iListCount = TeamManager.LstApplicant.Count;
        //更新列表
        TeamManager.UpdateApplicantList();
        int iNewListCount = TeamManager.LstApplicant.Count;
        if (iListCount > 0 && iNewListCount == 0)
        {
            MessageTipManager.ShowTips(1038, new object[] { });
        }

        bool bApplicant = TeamManager.LstApplicant.Count > 0;

        //是否已在队伍中
        bool bMyTeam = vMainPlayer.IsInTeam();

        NoMen.SetActive(!bApplicant);
        BigBg.SetActive(bApplicant);
        ClearBtn.SetActive(bApplicant);
        // The no-team hint appears only when there are no applicants and the player is not in a
        // team.
        NoTeam.SetActive(!bApplicant && !bMyTeam);

        for (int i = 0; i < ApplicantList.Length; i++)
        {
            ApplicantList[i].gameObject.SetActive(bApplicant);
        }
        SetListBg(bApplicant);

        if (!bApplicant)
        {
            //设置描述文字
            UIManager.SetLabel(ApplicantDesc, StrDictionary.GetClientDictionaryString(bMyTeam == true ? 2000001 : 2000000));
        }
        else
        {
            //排序
            TeamManager.LstApplicant.Sort(SortApplicantList);

            //设置申请者的信息
            for (int i = 0; i < ApplicantList.Length; i++)
            {
                //如果此时该位置没有申请者，则隐藏这个方块
                if (i >= TeamManager.LstApplicant.Count)
                {
                    // When fewer than three applicants remain, the extra slots are emptied and
                    // their models deleted, so a model from an earlier refresh does not linger.
                    SetApplicantItem(ApplicantList[i], null);
                    DeleteMemberModel(i);
                }
                else
                {
                    SetApplicantItem(ApplicantList[i], TeamManager.LstApplicant[i]);
                    ShowMemberModel(i, TeamManager.LstApplicant[i]);
                }
            }
        }

        // Shows the models and texture only while there is at least one applicant.
        SetFakeObj(bApplicant);
    }

    //设置队伍成员列表背景图
    private void SetListBg(bool bActive)
    {
        foreach (GameObject obj in MemberListBg)
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// Orders by combat power (highest first), then level (highest first), then RequestTime (lowest
    /// first). For example, two applicants with combat 5000 at levels 60 and 70 put the level-70
    /// one first; equal combat and level puts the smaller RequestTime first.
    /// </summary>
    private int SortApplicantList(TeamMemberInfo a, TeamMemberInfo b)
    {
        if (a.CombatPower != b.CombatPower)
        {
            if (a.CombatPower > b.CombatPower)
                return -1;
            else
                return 1;
        }
        if (a.Level != b.Level)
        {
            if (a.Level > b.Level)
                return -1;
            else
                return 1;
        }
        if (a.RequestTime != b.RequestTime)
        {
            if (a.RequestTime > b.RequestTime)
                return 1;
            else
                return -1;
        }
        return 0;
    }

    /// <summary>
    /// A null info hides all children of the slot and disables its button; otherwise it fills the
    /// name, level, VIP, realm, sect and combat widgets and turns off the team-member-only markers.
    /// </summary>
    private void SetApplicantItem(Transform nTrans, TeamMemberInfo nInfo)
    {
        if (nInfo == null)
        {
            SetTransChildrenActive(nTrans, false, nInfo);
            return;
        }
        SetTransChildrenActive(nTrans, true, nInfo);

        Transform t = null;
        t = nTrans.Find("Name");
        if (t != null)
        {
            UIManager.SetLabel(t.GetComponent<UILabel>(), nInfo.UserName);
        }
        t = nTrans.Find("Level");
        if (t != null)
        {
            GameObject prefab = null;
            // The level widget is created from the prefab once, on first fill, and its first child
            // is reused after that, so repeated refreshes do not stack copies.
            if (t.childCount <= 0)
            {
                prefab = GameObject.Instantiate(DianFengLevelPrefab, t);
            }
            else
            {
                prefab = t.GetChild(0).gameObject;
            }
            DianFengLevelLogic tmpScript = CheckAndAddComp<DianFengLevelLogic>(prefab);
            if (tmpScript != null)
            {
                tmpScript.SetLevel(nInfo.Level);
            }

        }
        t = nTrans.Find("VIP");
        if (t != null)
        {
            UIManager.SetLabel(t.GetComponent<UILabel>(), "V" + nInfo.VipLvl.ToString());
            // The label reads "V" plus the level, but it is shown only when VipLvl is above 0.
            t.gameObject.SetActive(nInfo.VipLvl > 0);
        }
        t = nTrans.Find("Realm");
        if (t != null)
        {
            UIManager.SetSprite(t.GetComponent<UISprite>(), UITool.GetJingJieSprite(nInfo.Realm));
        }
        t.gameObject.SetActive(false);
        t = nTrans.Find("MenPai");
        if (t != null)
        {
            UIManager.SetSprite(t.GetComponent<UISprite>(), Utils.GetTeamMemPaiSprite(nInfo.MenPai));
        }
        t.gameObject.SetActive(false);

        // Like Level, the combat widget is added only when CombatRoot has no child yet and is
        // reused later.
        t = nTrans.Find("CombatRoot");
        if (t != null)
        {
            GameObject prefab = null;
            if (t.childCount <= 0)
            {
                prefab = NGUITools.AddChild(t.gameObject, CombatPrefab);
            }
            else
            {
                prefab = t.GetChild(0).gameObject;
            }
            CombatShow tmpScript = CheckAndAddComp<CombatShow>(prefab);
            tmpScript.SetCombat(nInfo.CombatPower);
        }

        // Of the shared slot layout's action children, only Agree and Refuse are shown in an
        // applicant slot; the leader, state, kick and add markers are all hidden.
        t = nTrans.Find("AgreeBtn");
        if (t != null)
        {
            t.gameObject.SetActive(true);
        }
        t = nTrans.Find("RefuseBtn");
        if (t != null)
        {
            t.gameObject.SetActive(true);
        }
        t = nTrans.Find("LeaderMark");
        if (t != null)
        {
            t.gameObject.SetActive(false);
        }
        t = nTrans.Find("Mask");
        if (t != null)
        {
            t.gameObject.SetActive(false);
        }
        t = nTrans.Find("Add");
        if (t != null)
        {
            t.gameObject.SetActive(false);
        }
        t = nTrans.Find("OutLine");
        if (t != null)
        {
            t.gameObject.SetActive(false);
        }
        t = nTrans.Find("SameScene");
        if (t != null)
        {
            t.gameObject.SetActive(false);
        }
        t = nTrans.Find("OtherScene");
        if (t != null)
        {
            t.gameObject.SetActive(false);
        }
        t = nTrans.Find("Quit");
        if (t != null)
        {
            t.gameObject.SetActive(false);
        }
        t = nTrans.Find("Kick");
        if (t != null)
        {
            t.gameObject.SetActive(false);
        }
        t = nTrans.Find("AddMember");
        if (t != null)
        {
            t.gameObject.SetActive(false);
        }
        t = nTrans.Find("AutoMatch");
        if (t != null)
        {
            t.gameObject.SetActive(false);
        }
    }

    #region 队伍成员模型相关辅助方法

    //创建一个模型
    private void ShowMemberModel(int nPos, TeamMemberInfo nInfo)
    {
        // Out-of-range positions are ignored, so only slots 0 to 2 can hold a model.
        if (nPos < 0 || nPos >= ApplicantUnitList.Length)
        {
            return;
        }
        if (ApplicantUnitList[nPos] == null)
        {
            ApplicantUnitList[nPos] = new TeamMemberUnit();
        }
        ApplicantUnitList[nPos].InitInfo(nInfo);
        TeamFakeObj.InitTeamMemberModel(nPos, ApplicantUnitList[nPos]);
    }
    //删除一个模型
    private void DeleteMemberModel(int nPos)
    {
        TeamFakeObj.DeleteTeamMemberModel(nPos);
    }

    private void SetFakeObj(bool nActive)
    {
        if (nActive)
        {
            GameManager.gameManager.ActiveScene.ShowTeamFakeObj();
            ShowTexture.gameObject.SetActive(true);
            TeamFakeObj.SetAllModel(true);
        }
        else
        {
            GameManager.gameManager.ActiveScene.HideTeamFakeObj();
            ShowTexture.gameObject.SetActive(false);
            TeamFakeObj.SetAllModel(false);
        }
    }

    private void DeleteFakeObj()
    {
        SetFakeObj(false);
        TeamFakeObj.DeleteAllModel();
    }

    #endregion 队伍成员模型相关辅助方法

    /// <summary>
    /// When unit is null, RobatMark keeps whatever state the child loop just gave it; with a unit
    /// it shows only for robot applicants.
    /// </summary>
    private void SetTransChildrenActive(Transform t, bool bActive, TeamMemberInfo unit)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            t.GetChild(i).gameObject.SetActive(bActive);
        }

        UIButton btn = t.GetComponent<UIButton>();
        if (null != btn)
        {
            btn.isEnabled = bActive;
        }

        if (unit != null)
        {
            if (t.transform.Find("RobatMark") != null)
                t.transform.Find("RobatMark").gameObject.SetActive(unit.IsRobot);
        }
    }
 }
