/*
 * Builds a table from main-screen UI slot ids to loader delegates, so each slot's prefab is loaded
 * on demand rather than up front. A loader first passes its id and callback to AddCallBackFunc and
 * stops if that returns true; otherwise it asks UIManager.LoadUIPrefab for a prefab path under a
 * parent root. When the instance arrives, the completion lambda parents it under a region root,
 * resets its local transform, sets its visibility, usually attaches logic components, and
 * registers it in that region's dictionary. InvokeLoadCallBack runs last in every lambda, so a
 * callback can already find the instance in the region dictionary.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public partial class NewMianUIControlLogic : ComponentBase
{
    /// <summary>
    /// Keys are UIGridNode values cast to int. Each loader gets its id back as iUIDId, together
    /// with an optional LoadCallBack. Every loader uses iUIDId, not a literal, as the key when it
    /// adds the loaded instance to a region dictionary.
    /// </summary>
    Dictionary<int, Action<int,LoadCallBack>> mUIDict;

    /// <summary>
    /// A local position 5000 units right of and above the parent's origin, far beyond the 1000-unit
    /// offsets declared below.
    /// </summary>
    Vector3 m_ClosePos = new Vector3(5000, 5000, 0);
    float m_fCacheAlpha = 1.0f;

    /// <summary>
    /// Both start at -1, a value no real screen width or height takes, so they hold no real size
    /// until code assigns them.
    /// </summary>
    private int m_CurScreenHeight = -1;
    private int m_CurScreenWidth = -1;

    bool bFirst = true;

    bool m_bIsTweenEnd = true;

    bool bFirst_Anchor = true;
    /// <summary>
    /// Offsets of 1000 local units: m_LeftOut points along -x, m_TopOut along +y and m_BottomOut
    /// along -y. The Top_LadderTarget and Center_KuaFu loaders move their hidden instances to
    /// m_TopOut, which puts them 1000 units above their parent root's origin.
    /// </summary>
    Vector3 m_LeftOut = new Vector3(-1000, 0, 0);
    Vector3 m_TopOut = new Vector3(0, 1000, 0);
    Vector3 m_RightOut = new Vector3(0, 1000, 0);
    Vector3 m_BottomOut = new Vector3(0, -1000, 0);

    bool m_bIsShow = true;

    int[] m_ShouHuIds = new int[] { 110010043, 110010053, 110010063, 110010073 };

    /// <summary>
    /// Maps an int id to a list of LoadCallBack, so more than one callback can be held under the
    /// same id. mUIDict, by contrast, holds one delegate per id.
    /// </summary>
    Dictionary<int, List<LoadCallBack>> mUIDictFunc = new Dictionary<int, List<LoadCallBack>>();
    /// <summary>
    /// Each completion lambda reads this field when the prefab arrives, not when its loader was
    /// invoked. Changing it between those two moments therefore changes how the new instance
    /// starts. Some loaders override it afterwards with SetActive(false), and the top target
    /// loaders never apply it.
    /// </summary>
    bool defaultVisible = true;

    /// <summary>
    /// Only fills mUIDict and loads nothing. A load starts when a caller looks up an id and invokes
    /// its delegate, and it completes in the lambda passed to UIManager.LoadUIPrefab.
    /// </summary>
    public NewMianUIControlLogic()
    {
        // The collection initializer calls Dictionary.Add for each pair, so two entries with the
        // same UIGridNode value would throw ArgumentException while this object is being
        // constructed. Adding a slot means adding a pair here with a unique enum value and a
        // loader that follows the same register-then-invoke order.
        mUIDict = new Dictionary<int, Action<int, LoadCallBack>>
        {
            //左边
            #region 左边
            {
                (int)UIGridNode.Left_LiaoTianConfig, //197
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        // In this loader a null delfunc skips AddCallBackFunc entirely, so a call
                        // with no callback always goes on to LoadUIPrefab. The other loaders pass
                        // delfunc to AddCallBackFunc even when it is null.
                        if(delfunc != null)
                        {
                            // When AddCallBackFunc returns true, the loader returns without
                            // calling LoadUIPrefab, and delfunc is left with AddCallBackFunc.
                            // Otherwise a new load is requested for this slot.
                            if(AddCallBackFunc(197, delfunc))
                                return;
                        }
                            
                        // LoadUIPrefab receives the prefab path, the completion lambda and the
                        // parent root. The lambda gets the instance as its first argument, and
                        // only that argument is used. The instance exists only inside the lambda,
                        // so everything that touches it must stay there.
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Left\\ChatRoomRoot", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            // Assigning Transform.parent keeps the object's world position,
                            // rotation and scale. The next three lines therefore reset the local
                            // values, which puts the instance exactly on the root's origin with no
                            // rotation and unit scale.
                            trans.parent = m_LeftRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);
                                
                            // Transform.Find returns null when no child named ChatRoom exists, and
                            // the next line dereferences the result without a check. A prefab
                            // without that child ends the lambda there, before the instance is
                            // registered or InvokeLoadCallBack runs.
                            var chatRoom = instGo.transform.Find("ChatRoom");
                            CheckAndAddComp<ChatWindow>(chatRoom.gameObject);

                            // Dictionary.Add throws ArgumentException if iUIDId is already a key
                            // of m_LeftDict, and InvokeLoadCallBack is then skipped. Registering
                            // before the invoke lets any callback look the instance up by id.
                            m_LeftDict.Add(iUIDId, instGo);
                            // Runs only after the instance has been placed, given its visibility,
                            // renamed and registered, so the object it is handed is already in its
                            // final place.
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_LeftRoot);
                    }
            },
            {
                (int)UIGridNode.Left_KillingBoss,//198
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        // A true result returns before LoadUIPrefab, so this call requests no
                        // instance. Here delfunc is passed through as it is, null included.
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;

                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Left\\MissionShortCut", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_LeftRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            // The component is attached before ResetObjName in this loader, while
                            // the chat loader renames first. Nothing in this lambda reads the name
                            // or the component before InvokeLoadCallBack.
                            CheckAndAddComp<MissionCSStage>(instGo);

                            ResetObjName(instGo);

                            // Each left slot registers in m_LeftDict under the id passed in, so
                            // for loaded left slots the keys of m_LeftDict match the keys of
                            // mUIDict.
                            m_LeftDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_LeftRoot);
                    }
            },
            {
                (int)UIGridNode.Left_FreeVip,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;

                        // Loaded from the Left folder and parented to m_LeftRoot, like the other
                        // entries in the left region.
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Left\\FreeVipTipUI", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_LeftRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            CheckAndAddComp<FreeVipTipUI>(instGo);

                            ResetObjName(instGo);

                            m_LeftDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_LeftRoot);
                    }
            },
            {
                (int)UIGridNode.Left_FindExpBall,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;

                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Left\\FindExpBallBtn", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_LeftRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            CheckAndAddComp<FindExpBallBtn>(instGo);

                            ResetObjName(instGo);

                            m_LeftDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_LeftRoot);
                    }
            },
            {
                (int)UIGridNode.Left_XSMSMonthly,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;
                        
                        // The prefab name and the component type differ (XianShiMiaoSha2UI and
                        // XianShiMiaoSha2Enter). The lambda names both explicitly, so the two do
                        // not need to match.
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Left\\XianShiMiaoSha2UI", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_LeftRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            CheckAndAddComp<XianShiMiaoSha2Enter>(instGo);

                            ResetObjName(instGo);

                            m_LeftDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_LeftRoot);
                    }
            },
#endregion
            {
                (int)UIGridNode.Bottom_ChatMsg,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        // The first bottom-region loader. From here on the completion lambdas
                        // parent to m_BottomRoot and register in m_BottomDict instead of the left
                        // root and dictionary.
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;
                        
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Bottom\\ChatUI", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_BottomRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<MainChatUILogic>(instGo);

                            m_BottomDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_BottomRoot);
                    }
            },
            {
                (int)UIGridNode.Bottom_PlayerExp,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;
                        
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Bottom\\PlayerExpRoot", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_BottomRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<PlayerExpLogic>(instGo);

                            m_BottomDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_BottomRoot);
                    }
            },
            {
                (int)UIGridNode.Bottom_SystemNotice,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;
                        
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Bottom\\SystemNoticeUI", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_BottomRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            CheckAndAddComp<SystemNoticeLogic>(instGo);

                            ResetObjName(instGo);

                            m_BottomDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_BottomRoot);
                }
            },
            {
                (int)UIGridNode.Bottom_AutoFindWay,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;

                        // The prefab comes from the Top folder, yet the lambda parents it under
                        // m_BottomRoot and registers it in m_BottomDict. The region is decided by
                        // the parent and dictionary used, not by the folder in the path.
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Top\\AutoFindWayUI", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_BottomRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            // The instance is first set to defaultVisible and hidden only after
                            // CheckAndAddComp. When defaultVisible is true, any component that
                            // call adds is added to an active object, where Unity runs its Awake
                            // and OnEnable at once.
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<AutoFindWayLogic>(instGo);
                            // The instance ends inactive whatever defaultVisible is, so callbacks
                            // for this slot always receive a hidden object.
                            instGo.SetActive(false);

                            m_BottomDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_BottomRoot);
                    }
            },
            {
                (int)UIGridNode.Bottom_ShowExp,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                    if(AddCallBackFunc(iUIDId, delfunc))
                        return;

                    // AutoCambatPanel comes from the Center folder but is treated as a bottom
                    // slot, with ShowExpLogic attached to it.
                    UIManager.LoadUIPrefab("UI\\MainUIControl\\Center\\AutoCambatPanel", (instGo, b, c, d) =>
                    {
                        var go = instGo;
                        var trans = go.transform;
                        trans.parent = m_BottomRoot.transform;
                        trans.localPosition = Vector3.zero;
                        trans.localRotation = Quaternion.identity;
                        trans.localScale = Vector3.one;
                        go.SetActive(defaultVisible);

                        ResetObjName(instGo);

                        CheckAndAddComp<ShowExpLogic>(instGo);

                        m_BottomDict.Add(iUIDId, instGo);
                        InvokeLoadCallBack(iUIDId, instGo);
                    }, m_BottomRoot);
                }
            },
            {
                (int)UIGridNode.BOTTOM_LIMITACTIVITY,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;
                        
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Bottom\\LimitActivityRoot", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_BottomRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            // Three logic components go onto the same root object, in this order.
                            // Each CheckAndAddComp call receives the instance itself, not a child.
                            CheckAndAddComp<GuildZhaoJiLogic>(instGo);

                            CheckAndAddComp<LimitActivityLogic>(instGo);

                            CheckAndAddComp<BossFirstKillLike>(instGo);

                            ResetObjName(instGo);

                            m_BottomDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_BottomRoot);
                    }
            },
            {
                (int)UIGridNode.Bottom_LoverInvite,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                    if(AddCallBackFunc(iUIDId, delfunc))
                        return;
                        // The only loader in this table whose prefab comes from the Marry folder.
                        // It is still parented to m_BottomRoot and kept in m_BottomDict.
                        UIManager.LoadUIPrefab("UI\\Marry\\CenterMarryUI", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_BottomRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            CheckAndAddComp<CenterMarryUI>(instGo);

                            ResetObjName(instGo);

                            m_BottomDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_BottomRoot);
                    }
            },
            {
                (int)UIGridNode.BottomLeft_Ride,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                    if(AddCallBackFunc(iUIDId, delfunc))
                        return;
                    
                    // BottomLeft loaders parent to m_BottomLeftRoot and register in
                    // m_BottomLeftDict.
                    UIManager.LoadUIPrefab("UI\\MainUIControl\\BottomLeft\\Ride", (instGo, b, c, d) =>
                    {
                        var go = instGo;
                        var trans = go.transform;
                        trans.parent = m_BottomLeftRoot.transform;
                        trans.localPosition = Vector3.zero;
                        trans.localRotation = Quaternion.identity;
                        trans.localScale = Vector3.one;
                        go.SetActive(defaultVisible);

                        ResetObjName(instGo);

                        CheckAndAddComp<RideUILogic>(instGo);

                        m_BottomLeftDict.Add(iUIDId, instGo);
                        InvokeLoadCallBack(iUIDId, instGo);
                    }, m_BottomLeftRoot);
                }
            },
            {
                (int)UIGridNode.BottomLeft_FlyTakeOff,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                     if(AddCallBackFunc(iUIDId, delfunc))
                        return;
                    
                    UIManager.LoadUIPrefab("UI\\MainUIControl\\BottomLeft\\FlyTakeOff", (instGo, b, c, d) =>
                    {
                        var go = instGo;
                        var trans = go.transform;
                        trans.parent = m_BottomLeftRoot.transform;
                        trans.localPosition = Vector3.zero;
                        trans.localRotation = Quaternion.identity;
                        trans.localScale = Vector3.one;
                        go.SetActive(defaultVisible);

                        ResetObjName(instGo);

                        CheckAndAddComp<FlyTakeOffLogic>(instGo);

                        m_BottomLeftDict.Add(iUIDId, instGo);
                        InvokeLoadCallBack(iUIDId, instGo);
                    }, m_BottomLeftRoot);
                }
            },
            {
                (int)UIGridNode.BottomLeft_PhoneInfo,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                     if(AddCallBackFunc(iUIDId, delfunc))
                        return;

                        // Taken from the TopLeft folder, but parented under m_BottomLeftRoot and
                        // kept in m_BottomLeftDict.
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\TopLeft\\PhoneInfo", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_BottomLeftRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<PhoneInfoLogic>(instGo);

                            m_BottomLeftDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_BottomLeftRoot);
                }
            },
            {
                (int)UIGridNode.BottomLeft_ZhuJue,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                     if(AddCallBackFunc(iUIDId, delfunc))
                        return;

                        // Unlike the other loaders, this one neither calls ResetObjName nor
                        // attaches a component. The joystick instance is only placed, set to
                        // defaultVisible and registered, so it keeps whatever name and components
                        // it arrives with.
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\BottomLeft\\JoyStickRoot", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_BottomLeftRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);
                            
                            m_BottomLeftDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_BottomLeftRoot);
                }
            },
            //右下=======================================
            {
                (int)UIGridNode.BottomRight_Fly,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                     if(AddCallBackFunc(iUIDId, delfunc))
                        return;

                        // BottomRight loaders parent to m_BottomRightRoot and register in
                        // m_BottomRightDict.
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\BottomRight\\FlyRoot", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_BottomRightRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<FlyRootLogic>(instGo);

                            m_BottomRightDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_BottomRightRoot);
                }
            },
            {
                (int)UIGridNode.BottomRight_Skill,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                     if(AddCallBackFunc(iUIDId, delfunc))
                        return;
                    
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\BottomRight\\SkillRoot", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_BottomRightRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<SkillBarLogic>(instGo);

                            m_BottomRightDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_BottomRightRoot);
                }
            },
            {
                (int)UIGridNode.BottomRight_Notice,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                     if(AddCallBackFunc(iUIDId, delfunc))
                        return;

                        UIManager.LoadUIPrefab("UI\\MainUIControl\\BottomRight\\NoticeUI", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_BottomRightRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            // The parent is registered before its children are looked up. It
                            // therefore stays in m_BottomRightDict even if one of the child steps
                            // below throws.
                            m_BottomRightDict.Add(iUIDId, instGo);

                            //右下角自动装备提示
                            var autoEquipUI = instGo.transform.Find("AutoEquipUI");
                            // Each child step runs only when that child exists. A prefab without
                            // AutoEquipUI or BossAttentionUI still loads and registers; only the
                            // missing child's entry is left out.
                            if(autoEquipUI != null)
                            {
                                CheckAndAddComp<AutoEquipLogic>(autoEquipUI.gameObject);

                                // The child is registered in m_BottomRightDict under a WindowID
                                // value rather than a UIGridNode value, so that dictionary mixes
                                // both kinds of id. If the WindowID value equals a key already
                                // present, Add throws and InvokeLoadCallBack for the parent is
                                // skipped.
                                m_BottomRightDict.Add((int)WindowID.WINDOW_AUTOEQUIPREMIND, autoEquipUI.gameObject);

                                // The child is hidden right after its component is attached and it
                                // is registered, while the parent keeps its defaultVisible state.
                                autoEquipUI.gameObject.SetActive(false);
                            }

                            //右下角世界Boss进度提示
                            var worldBossAttution = instGo.transform.Find("BossAttentionUI");
                            if(worldBossAttution != null)
                            {
                                CheckAndAddComp<WorldBossAttentionUILogic>(worldBossAttution.gameObject);

                                m_BottomRightDict.Add((int)WindowID.WINDOW_WORLDBOSSATTENTION, worldBossAttution.gameObject);

                                // Like the auto-equip child, this one starts hidden, and both are
                                // hidden before InvokeLoadCallBack runs.
                                worldBossAttution.gameObject.SetActive(false);
                            }

                            // Runs after both children are handled, so a callback for this id also
                            // finds the children's WindowID entries when those children existed.
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_BottomRightRoot);
                }
            },
            {
                (int)UIGridNode.Top_TargetPram,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                     if(AddCallBackFunc(iUIDId, delfunc))
                        return;

                        // The top target loaders never apply defaultVisible. The prefab keeps its
                        // own active state until the SetActive(false) below.
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Top\\Target_Player", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_TopRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;

                            ResetObjName(instGo);

                            CheckAndAddComp<TargetInfoBoardLogic_Other>(instGo);

                            m_TopDict.Add(iUIDId, instGo);

                            // Hidden after registration and before InvokeLoadCallBack, so
                            // callbacks receive an inactive instance.
                            instGo.SetActive(false);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_TopRoot);
                }
            },
            {
                (int)UIGridNode.Top_TargetBoss,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;


                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Top\\Target_Boss", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_TopRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            // The component is attached before ResetObjName, while the object is
                            // in whatever active state the prefab arrived with.
                            CheckAndAddComp<TargerInfoBossLogic>(instGo);

                            ResetObjName(instGo);

                            m_TopDict.Add(iUIDId, instGo);

                            instGo.SetActive(false);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_TopRoot);
                    }
            },
            {
                (int)UIGridNode.Top_OfflineCompetition,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;
                        // Loaded from the OfflineCompetition folder but handled as a top slot in
                        // m_TopDict.
                        UIManager.LoadUIPrefab("UI\\OfflineCompetition\\Target_OfflineCompetition", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_TopRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            CheckAndAddComp<OfflineCompetitionTargetUILogic>(instGo);

                            ResetObjName(instGo);

                            m_TopDict.Add(iUIDId, instGo);

                            instGo.SetActive(false);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_TopRoot);
                    }
            },
            {
                (int)UIGridNode.Top_LadderTarget,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;
                        UIManager.LoadUIPrefab("UI\\LadderRank\\Target_Ladder", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_TopRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;

                            ResetObjName(instGo);

                            CheckAndAddComp<LadderTargetUILogic>(instGo);

                            m_TopDict.Add(iUIDId, instGo);

                            // The instance is hidden first and then moved off the root's origin
                            // set above.
                            instGo.SetActive(false);

                            // The move goes from (0, 0, 0) to m_TopOut, (0, 1000, 0), so the
                            // inactive instance sits 1000 units above m_TopRoot's origin.
                            instGo.transform.localPosition = m_TopOut;
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_TopRoot);
                    }
            },
            {
                (int)UIGridNode.TopLeft_PlayerInfo,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                     if(AddCallBackFunc(iUIDId, delfunc))
                        return;

                        // The TopLeft slot parents to m_TopLeftRoot and registers in
                        // m_TopLeftDict.
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\TopLeft\\PlayerInfoBoard", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_TopLeftRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<PlayerInfoBoardLogic>(instGo);

                            m_TopLeftDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_TopLeftRoot);
                }

            },
            {
                (int)UIGridNode.TopRight_Minimap,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                    if (AddCallBackFunc(iUIDId, delfunc))
                        return;
                       // The TopRight slot parents to m_TopRightRoot and registers in
                       // m_TopRightDict.
                       UIManager.LoadUIPrefab("UI\\MainUIControl\\TopRight\\MiniMapRoot", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_TopRightRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<MiniMapControlLogic>(instGo);

                            m_TopRightDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_TopRightRoot);
                }
            },
            //------------中间的信息-------
            {
                (int)UIGridNode.Center_GroupCollect,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;
                        
                        // Center loaders parent to m_CenterRoot and register in m_CenterDict.
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Center\\CollectItemIcon", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_CenterRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<GroupPointCollectLogic>(instGo);

                            m_CenterDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_CenterRoot);
                    }
            },
            {
                (int)UIGridNode.Center_GMEventQue,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;
                        
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Center\\EventQueue", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_CenterRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<EventQueueUILogic>(instGo);

                            m_CenterDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_CenterRoot);
                    }
            },
            {
                (int)UIGridNode.Center_Progress,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;

                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Center\\ProgressBar", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_CenterRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<ProgressBarLogic>(instGo);

                            m_CenterDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_CenterRoot);
                    }
            },
            {
                //MainUIControl/Bottom/MissionBottomDesc
                (int)UIGridNode.Center_MissionBottomDesc,
                delegate(int iUIDId, LoadCallBack delfunc)
                {
                     if(AddCallBackFunc(iUIDId, delfunc))
                        return;

                        // The path points to the Bottom folder, but this slot is parented under
                        // m_CenterRoot and stored in m_CenterDict.
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Bottom\\MissionBottomDesc", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_CenterRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<MissionBottomDesc>(instGo);

                            m_CenterDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_CenterRoot);
                }
            },
            {
                (int)UIGridNode.Center_NpcBubble,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;

                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Center\\StoryPaoPao", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_CenterRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<StroyPaoPaoLogic>(instGo);

                            m_CenterDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_CenterRoot);
                    }
            },
            {
                (int)UIGridNode.PassiveSkillPanel,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;

                        // PassiveSkillPanel has no region prefix in its enum name, but its lambda
                        // still treats it as a center slot.
                        UIManager.LoadUIPrefab("UI\\PassiveSkillPanel\\PassiveSkillPanelRoot", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_CenterRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            go.SetActive(defaultVisible);

                            ResetObjName(instGo);

                            CheckAndAddComp<PassiveSkillPanelLogic>(instGo);

                            m_CenterDict.Add(iUIDId, instGo);
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_CenterRoot);
                    }
            },
            {
                (int)UIGridNode.Center_KuaFu,
                    delegate(int iUIDId, LoadCallBack delfunc)
                    {
                        if(AddCallBackFunc(iUIDId, delfunc))
                            return;
                        
                        UIManager.LoadUIPrefab("UI\\MainUIControl\\Center\\KuaFuActivityUI", (instGo, b, c, d) =>
                        {
                            var go = instGo;
                            var trans = go.transform;
                            trans.parent = m_CenterRoot.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            trans.localScale = Vector3.one;
                            // KuaFuActivityUILogic is attached before the rename and before the
                            // object is hidden. At that point the object has the prefab's own
                            // active state, since defaultVisible is not applied here.
                            CheckAndAddComp<KuaFuActivityUILogic>(instGo);

                            ResetObjName(instGo);

                            // Registered before the tween lookups below. If any of the four Find
                            // paths is missing, the instance stays in m_CenterDict but
                            // InvokeLoadCallBack never runs.
                            m_CenterDict.Add(iUIDId, instGo);
                            
                            instGo.SetActive(false);
                            // Moves the hidden instance 1000 units above m_CenterRoot's origin,
                            // using the same m_TopOut offset as the ladder target.
                            instGo.transform.localPosition = m_TopOut;


                            // Each path names a Tween child under a Left, TopRight, Bottom or
                            // BottomRight child. Find returns null for a missing path, and
                            // GetComponent on that null then throws, ending the lambda at that
                            // line. The four TweenPosition references are stored in fields, so
                            // they outlive this lambda.
                            m_KuaFuActivityLeftTween = instGo.transform.Find("Left/Tween").GetComponent<TweenPosition>();
                            m_KuaFuActivityTopRightTween = instGo.transform.Find("TopRight/Tween").GetComponent<TweenPosition>();
                            m_KuaFuActivityBottomTween = instGo.transform.Find("Bottom/Tween").GetComponent<TweenPosition>();
                            m_KuaFuActivityBottomRightTween = instGo.transform.Find("BottomRight/Tween").GetComponent<TweenPosition>();                            


                            // Each tween starts at zero and ends at an offset of 640 units
                            // horizontally or 360 units vertically: Left goes to (-640, 0, 0),
                            // TopRight to (0, 360, 0), Bottom to (0, -360, 0) and BottomRight to
                            // (640, 0, 0). TweenPosition interpolates linearly between from and
                            // to, so halfway through the Left tween its child sits at (-320, 0,
                            // 0).
                            m_KuaFuActivityLeftTween.from = new Vector3(0, 0, 0);
                            m_KuaFuActivityLeftTween.to = new Vector3(-640.0f, 0, 0);
                            
                            // TopRight moves only along +y, not diagonally, despite its name.
                            m_KuaFuActivityTopRightTween.from = new Vector3(0, 0, 0);
                            m_KuaFuActivityTopRightTween.to = new Vector3(0, 360, 0);
                            
                            m_KuaFuActivityBottomTween.from = new Vector3(0, 0, 0);
                            m_KuaFuActivityBottomTween.to = new Vector3(0, -360, 0);                            

                            m_KuaFuActivityBottomRightTween.from = new Vector3(0, 0, 0);
                            m_KuaFuActivityBottomRightTween.to = new Vector3(640, 0, 0);


                            // Runs only after all four tweens have their from and to values, so a
                            // callback sees the tween fields already configured.
                            InvokeLoadCallBack(iUIDId, instGo);
                        }, m_CenterRoot);
                    }
            },
            //中间

        };
    }
}
