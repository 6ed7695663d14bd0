/*
 * Builds the main-screen HUD panels on demand by loading one prefab per Open method through
 * UIManager.LoadUIPrefab. Each method first hands its callback to Instance.AddCallBackFunc with an
 * integer id, and a true result stops it before any load starts. Otherwise the load delegate
 * parents the new object under one of Instance's region roots, zeroes its local transform, applies
 * Instance.defaultVisible and attaches a logic component. It then stores the object in that
 * region's dictionary under the same id and calls InvokeLoadCallBack with that id. Within each
 * method these three ids must stay equal.
 */
using UnityEngine;
using UnityEngine.UI;


public partial class NewMianUIControlLogic : ComponentBase
{
    #region 左侧面板

    #region 聊天室
    /// <summary>
    /// Unlike every other Open method here, this one skips AddCallBackFunc when the callback is
    /// null, so a call with null goes straight on to load a new prefab.
    /// </summary>
    public void OpenChatRoom(LoadCallBack delfunc)
    {
        if (delfunc != null)
        {
            // A true result for id 197 ends the call here, with no prefab load started.
            if (Instance.AddCallBackFunc(197, delfunc))
            {
                return;
            }
        }

        // The delegate's last three parameters are unused. The third argument to LoadUIPrefab is
        // the same left root that the instance is parented to below.
        UIManager.LoadUIPrefab("UI\\MainUIControl\\Left\\ChatRoomRoot", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            // Assigning Transform.parent keeps the world position, so the three local resets that
            // follow are what place the panel at the root's origin with no rotation and unit
            // scale.
            ins_transform.parent = Instance.m_LeftRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            // Visibility comes from the shared defaultVisible flag, not from the active state
            // saved in the prefab.
            instGo.SetActive(Instance.defaultVisible);

            Instance.ResetObjName(instGo);

            // ChatWindow goes on the child named ChatRoom, not on the loaded root. The root itself
            // gets no logic component.
            Transform transChatWnd = instGo.transform.Find("ChatRoom");
            Instance.CheckAndAddComp<ChatWindow>(transChatWnd.gameObject, true);
            // Storing the object before InvokeLoadCallBack means the dictionary already holds it
            // under 197 when the callbacks for that id run.
            Instance.m_LeftDict.Add(197, instGo);
            Instance.InvokeLoadCallBack(197, instGo);
        }, Instance.m_LeftRoot);
    }
    #endregion

    #region 活动追踪栏
    public void OpenMissionShortCutUI(LoadCallBack delfunc)
    {
        // Here the callback is passed even when null, so the id-198 check always runs. Every
        // method below follows this form.
        if (Instance.AddCallBackFunc(198, delfunc))
        {
            return;
        }

        UIManager.LoadUIPrefab("UI\\MainUIControl\\Left\\MissionShortCut", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_LeftRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            // MissionCSStage is attached to the loaded root itself, unlike the chat room, whose
            // component sits on a child.
            Instance.CheckAndAddComp<MissionCSStage>(instGo, true);
            Instance.ResetObjName(instGo);

            // All left-side panels share m_LeftDict, so each one needs its own distinct id as the
            // key.
            Instance.m_LeftDict.Add(198, instGo);
            Instance.InvokeLoadCallBack(198, instGo);
        }, Instance.m_LeftRoot);
    }
    #endregion

    //免费特权悬浮ui
    public void OpenFreeVipTip(LoadCallBack delfunc)
    {
        // Same left-root flow as the mission tracker, using 486 for the check, the dictionary key
        // and the callback invocation.
        if (Instance.AddCallBackFunc(486, delfunc))
        {
            return;
        }
        UIManager.LoadUIPrefab("UI\\MainUIControl\\Left\\FreeVipTipUI", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_LeftRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.CheckAndAddComp<FreeVipTipUI>(instGo, true);
            Instance.ResetObjName(instGo);
            Instance.m_LeftDict.Add(486, instGo);
            Instance.InvokeLoadCallBack(486, instGo);
        }, Instance.m_LeftRoot);
    }

    //寻找经验球按钮
    public void OpenXianXiuJieJingTipUI(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(570, delfunc))
        {
            return;
        }
        // The prefab loaded is FindExpBallBtn and its component is FindExpBallBtn, both registered
        // under id 570.
        UIManager.LoadUIPrefab("UI\\MainUIControl\\Left\\FindExpBallBtn", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_LeftRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.CheckAndAddComp<FindExpBallBtn>(instGo, true);
            Instance.ResetObjName(instGo);
            Instance.m_LeftDict.Add(570, instGo);
            Instance.InvokeLoadCallBack(570, instGo);
        }, Instance.m_LeftRoot);
    }

    //限时秒杀按钮
    public void OpenXianShiMiaoShaBtnUI(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(818, delfunc))
        {
            return;
        }
        // Loads XianShiMiaoSha2UI and drives it with XianShiMiaoSha2Enter, keyed by 818.
        UIManager.LoadUIPrefab("UI\\MainUIControl\\Left\\XianShiMiaoSha2UI", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_LeftRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.CheckAndAddComp<XianShiMiaoSha2Enter>(instGo, true);
            Instance.ResetObjName(instGo);
            Instance.m_LeftDict.Add(818, instGo);
            Instance.InvokeLoadCallBack(818, instGo);
        }, Instance.m_LeftRoot);
    }
    #endregion

    #region 底部面板

    #region 聊天界面
    /// <summary>
    /// Bottom-region panels follow the same steps as the left ones, but they parent to m_BottomRoot
    /// and register in m_BottomDict.
    /// </summary>
    public void OpenChatUI(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(184, delfunc))
        {
            return;
        }
        UIManager.LoadUIPrefab("UI\\MainUIControl\\Bottom\\ChatUI", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.ResetObjName(instGo);
            Instance.CheckAndAddComp<MainChatUILogic>(instGo, true);

            Instance.m_BottomDict.Add(184, instGo);
            Instance.InvokeLoadCallBack(184, instGo);
        }, Instance.m_BottomRoot);
    }
    #endregion

    #region 主角经验栏
    /// <summary>
    /// Loads the experience bar under id 185 and attaches PlayerExpLogic after ResetObjName.
    /// </summary>
    public void OpenPlayerExpUI(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(185, delfunc))
        {
            return;
        }
        UIManager.LoadUIPrefab("UI\\MainUIControl\\Bottom\\PlayerExpRoot", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.ResetObjName(instGo);
            Instance.CheckAndAddComp<PlayerExpLogic>(instGo, true);

            Instance.m_BottomDict.Add(185, instGo);
            Instance.InvokeLoadCallBack(185, instGo);
        }, Instance.m_BottomRoot);
    }
    #endregion

    #region 走马灯界面
    /// <summary>
    /// Loads the scrolling notice panel under id 186. SystemNoticeLogic is attached before
    /// ResetObjName here.
    /// </summary>
    public void OpenSystemNoticeUI(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(186, delfunc))
        {
            return;
        }
        UIManager.LoadUIPrefab("UI\\MainUIControl\\Bottom\\SystemNoticeUI", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.CheckAndAddComp<SystemNoticeLogic>(instGo, true);
            Instance.ResetObjName(instGo);
            Instance.m_BottomDict.Add(186, instGo);
            Instance.InvokeLoadCallBack(186, instGo);
        }, Instance.m_BottomRoot);
    }
    #endregion

    #region 自动寻路界面
    public void OpenAutoFindWayUI(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(199, delfunc))
        {
            return;
        }
        // The prefab comes from the Top folder, yet it is parented, passed as the load root and
        // registered as a bottom panel.
        UIManager.LoadUIPrefab("UI\\MainUIControl\\Top\\AutoFindWayUI", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            // The defaultVisible state is applied first, and the component is added while that
            // state holds.
            instGo.SetActive(Instance.defaultVisible);
            Instance.ResetObjName(instGo);
            Instance.CheckAndAddComp<AutoFindWayLogic>(instGo, true);
            // The panel always ends up hidden whatever defaultVisible is, so showing it is left to
            // code outside this method, such as a load callback for 199.
            instGo.SetActive(false);

            Instance.m_BottomDict.Add(199, instGo);
            Instance.InvokeLoadCallBack(199, instGo);
        }, Instance.m_BottomRoot);
    }
    #endregion
    #region 挂机按钮（游戏中定义为挂机经验）
    public void OpenAutoCambatPanelUI(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(324, delfunc))
        {
            return;
        }
        // Loaded from the Center folder but handled as a bottom panel under id 324 and driven by
        // ShowExpLogic.
        UIManager.LoadUIPrefab("UI\\MainUIControl\\Center\\AutoCambatPanel", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.ResetObjName(instGo);
            Instance.CheckAndAddComp<ShowExpLogic>(instGo, true);

            Instance.m_BottomDict.Add(324, instGo);
            Instance.InvokeLoadCallBack(324, instGo);
        }, Instance.m_BottomRoot);
    }
    #endregion



    #region 限时活动面板
    public void OpenLimitActivityUI(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(359, delfunc))
        {
            return;
        }
        UIManager.LoadUIPrefab("UI\\MainUIControl\\Bottom\\LimitActivityRoot", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            // Three logic components share this one object. They are added in this order, all
            // before ResetObjName.
            Instance.CheckAndAddComp<GuildZhaoJiLogic>(instGo, true);
            Instance.CheckAndAddComp<LimitActivityLogic>(instGo, true);
            Instance.CheckAndAddComp<BossFirstKillLike>(instGo, true);
            Instance.ResetObjName(instGo);

            Instance.m_BottomDict.Add(359, instGo);
            Instance.InvokeLoadCallBack(359, instGo);
        }, Instance.m_BottomRoot);
    }
    #endregion

    #region 结婚按钮
    public void OpenCenterMarryUI(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(402, delfunc))
        {
            return;
        }
        // The path lies outside the MainUIControl folder, yet the object is placed and stored like
        // any other bottom panel under id 402.
        UIManager.LoadUIPrefab("UI\\Marry\\CenterMarryUI", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.CheckAndAddComp<CenterMarryUI>(instGo, true);
            Instance.ResetObjName(instGo);

            Instance.m_BottomDict.Add(402, instGo);
            Instance.InvokeLoadCallBack(402, instGo);
        }, Instance.m_BottomRoot);
    }
    #endregion
    #endregion

    #region 底部左侧面板
    #region 骑乘界面
    /// <summary>
    /// Bottom-left panels parent to m_BottomLeftRoot and register in m_BottomLeftDict, under ids
    /// distinct from the other regions' ids.
    /// </summary>
    public void OpenRideUI(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(188, delfunc))
        {
            return;
        }
        UIManager.LoadUIPrefab("UI\\MainUIControl\\BottomLeft\\Ride", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomLeftRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.ResetObjName(instGo);
            Instance.CheckAndAddComp<RideUILogic>(instGo, true);

            Instance.m_BottomLeftDict.Add(188, instGo);
            Instance.InvokeLoadCallBack(188, instGo);
        }, Instance.m_BottomLeftRoot);
    }
    #endregion

    #region 起飞界面
    /// <summary>
    /// Loads the take-off panel under id 215 and attaches FlyTakeOffLogic after ResetObjName.
    /// </summary>
    public void OpenFlyTakeOffLogic(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(215, delfunc))
        {
            return;
        }
        UIManager.LoadUIPrefab("UI\\MainUIControl\\BottomLeft\\FlyTakeOff", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomLeftRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.ResetObjName(instGo);
            Instance.CheckAndAddComp<FlyTakeOffLogic>(instGo, true);

            Instance.m_BottomLeftDict.Add(215, instGo);
            Instance.InvokeLoadCallBack(215, instGo);
        }, Instance.m_BottomLeftRoot);
    }
    #endregion
    #endregion


    #region 顶部左侧面板
    #region 手机信息
    public void OpenPhoneInfoUI(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(205, delfunc))
        {
            return;
        }
        // Loaded from the TopLeft folder, but parented, passed as the load root and stored exactly
        // like the bottom-left panels, under id 205.
        UIManager.LoadUIPrefab("UI\\MainUIControl\\TopLeft\\PhoneInfo", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomLeftRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.ResetObjName(instGo);
            Instance.CheckAndAddComp<PhoneInfoLogic>(instGo, true);

            Instance.m_BottomLeftDict.Add(205, instGo);
            Instance.InvokeLoadCallBack(205, instGo);
        }, Instance.m_BottomLeftRoot);
    }
    #endregion
    #endregion

    #region 底部左侧面板
    #region 摇杆按钮
    public void OpenJoyStickRoot(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(187, delfunc))
        {
            return;
        }
        // Only placement and visibility are applied here. There is no ResetObjName and no
        // CheckAndAddComp, so nothing in this method adds behaviour to the joystick object.
        UIManager.LoadUIPrefab("UI\\MainUIControl\\BottomLeft\\JoyStickRoot", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomLeftRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);

            // The joystick is still stored under 187 before the callbacks run, so it can be looked
            // up like the other bottom-left panels.
            Instance.m_BottomLeftDict.Add(187, instGo);
            Instance.InvokeLoadCallBack(187, instGo);
        }, Instance.m_BottomLeftRoot);
    }
    #endregion
    #endregion

    #region 底部右侧面板
    #region fly按钮
    /// <summary>
    /// Bottom-right panels parent to m_BottomRightRoot and register in m_BottomRightDict.
    /// </summary>
    public void OpenFlyRoot(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(189, delfunc))
        {
            return;
        }
        UIManager.LoadUIPrefab("UI\\MainUIControl\\BottomRight\\FlyRoot", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomRightRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.ResetObjName(instGo);
            Instance.CheckAndAddComp<FlyRootLogic>(instGo, true);

            Instance.m_BottomRightDict.Add(189, instGo);
            Instance.InvokeLoadCallBack(189, instGo);
        }, Instance.m_BottomRightRoot);
    }
    #endregion
    #region 技能栏
    /// <summary>
    /// Loads the skill bar under id 190 and attaches SkillBarLogic to the loaded root.
    /// </summary>
    public void OpenSkillRoot(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(190, delfunc))
        {
            return;
        }
        UIManager.LoadUIPrefab("UI\\MainUIControl\\BottomRight\\SkillRoot", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomRightRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.ResetObjName(instGo);
            Instance.CheckAndAddComp<SkillBarLogic>(instGo, true);

            Instance.m_BottomRightDict.Add(190, instGo);
            Instance.InvokeLoadCallBack(190, instGo);
        }, Instance.m_BottomRightRoot);
    }
    #endregion

    #region 底部右侧自动装备界面
    public void OpenNoticeUI(LoadCallBack delfunc)
    {
        if (Instance.AddCallBackFunc(583, delfunc))
        {
            return;
        }

        // One prefab feeds up to three dictionary entries: the container under 583 and, when
        // present, two child panels under their own ids.
        UIManager.LoadUIPrefab("UI\\MainUIControl\\BottomRight\\NoticeUI", delegate (GameObject instGo, object b, object c, object d)
        {
            Transform ins_transform = instGo.transform;
            ins_transform.parent = Instance.m_BottomRightRoot.transform;
            ins_transform.localPosition = Vector3.zero;
            ins_transform.localRotation = Quaternion.identity;
            ins_transform.localScale = Vector3.one;
            instGo.SetActive(Instance.defaultVisible);
            Instance.ResetObjName(instGo);

            // The container is stored before its children are looked up, so 583 is registered even
            // if neither child exists in the prefab.
            Instance.m_BottomRightDict.Add(583, instGo);

            // 自动装备
            Transform transAutoEquip = instGo.transform.Find("AutoEquipUI");
            // If the AutoEquipUI child is missing, this step is skipped and id 91 is not added.
            if (transAutoEquip != null)
            {
                Instance.CheckAndAddComp<AutoEquipLogic>(transAutoEquip.gameObject, true);
                // The child is stored under 91 in the same bottom-right dictionary, so it can be
                // found by that id without a load of its own.
                Instance.m_BottomRightDict.Add(91, transAutoEquip.gameObject);
                // The child starts hidden whatever defaultVisible is. Only the container follows
                // that flag.
                transAutoEquip.gameObject.SetActive(false);
            }
            // 世界BOSS关注
            Transform transBossAttentionUI = instGo.transform.Find("BossAttentionUI");
            // If BossAttentionUI is missing, only id 240 is left out, and the auto-equip entry
            // above is unaffected.
            if (transBossAttentionUI != null)
            {
                Instance.CheckAndAddComp<WorldBossAttentionUILogic>(transBossAttentionUI.gameObject, true);
                // Stored under 240 and hidden, the same handling as the auto-equip child.
                Instance.m_BottomRightDict.Add(240, transBossAttentionUI.gameObject);
                transBossAttentionUI.gameObject.SetActive(false);
            }


            // InvokeLoadCallBack runs only for 583. Nothing in this method invokes callbacks for
            // 91 or 240.
            Instance.InvokeLoadCallBack(583, instGo);
        }, Instance.m_BottomRightRoot);
    }
    #endregion
    #endregion
}
