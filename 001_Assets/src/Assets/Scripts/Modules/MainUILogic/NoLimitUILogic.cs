/*
 * Builds a set of fixed overlay widgets on Awake by instantiating prefabs from the component's
 * attribute list under its Top, Center and Bottom children and attaching a logic component to each
 * copy. InitAttr runs first because the other init steps read the fields it fills. The center
 * group is built inside a coroutine that keeps its root far off-screen for four seconds before
 * moving it back to the origin.
 */
using Common.Base;
using Common.ResMgr;
using GameLogicModule;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NoLimitUILogic : ComponentBase
{
    /// <summary>
    /// Region roots, found by child name in InitAttr.
    /// </summary>
    private GameObject m_TopRoot;
    private GameObject m_BottomRoot;
    private GameObject m_CenterRoot;
    /// <summary>
    /// Prefab templates taken from the attribute list; the init methods instantiate copies of them
    /// and never parent the templates themselves.
    /// </summary>
    private GameObject m_Top_ShoutMessageUI;
    private GameObject m_Top_SystemShoutMessageUI;
    private GameObject m_Top_EquipMessageTips;
    private GameObject m_Top_MiniMapTip;
    private GameObject m_Top_PlayMethodMessageUI;
    private GameObject m_Center_MessageTipUI;
    private GameObject m_Center_CombatPowerUI;
    private GameObject m_Center_JuHuaZhuanZhuanZhuan;
    private GameObject m_Bottom_PropertyChangeUI;
    private GameObject m_Bottom_BagEffectUI;
    private GameObject m_Bottom_ItemFlyUI;
    private GameObject m_Bottom_SpecialMessageTips;
    /// <summary>
    /// The instantiated center message-tip widget, exposed publicly; it stays null until InitCenter
    /// has created it.
    /// </summary>
    public GameObject m_MessageTipUI;
    public override void Awake()
    {
        InitMainUI();
    }
    /// <summary>
    /// Only drops cached references; the instantiated children are not destroyed here.
    /// </summary>
    public override void OnDestroy()
    {
        m_TopRoot = null;
        m_BottomRoot = null;
        m_CenterRoot = null;
        m_Top_ShoutMessageUI = null;
        m_Top_SystemShoutMessageUI = null;
        m_Top_EquipMessageTips = null;
        m_Top_MiniMapTip = null;
        m_Top_PlayMethodMessageUI = null;
        m_Center_MessageTipUI = null;
        m_Center_CombatPowerUI = null;
        m_Center_JuHuaZhuanZhuanZhuan = null;
        m_Bottom_PropertyChangeUI = null;
        m_Bottom_BagEffectUI = null;
        m_Bottom_ItemFlyUI = null;
        m_Bottom_SpecialMessageTips = null;
    }
    private void InitMainUI()
    {
        InitAttr();
        InitTop();
        // InitCenter is a coroutine, so it is passed to AddAndProcessCoroutine rather than called
        // directly, and InitBottom does not wait for its four-second delay.
        AddAndProcessCoroutine(InitCenter());
        InitBottom();
    }
    private void InitAttr()
    {
        m_TopRoot = transform.Find("Top").gameObject;
        m_BottomRoot = transform.Find("Bottom").gameObject;
        m_CenterRoot = transform.Find("Center").gameObject;
        // Relies on a fixed order of at least twelve entries: fewer throws
        // ArgumentOutOfRangeException, and reordering the list changes which prefab receives which
        // component.
        List<GameObject> attrList = GetAttrList().m_lstGameObj;
        m_Top_ShoutMessageUI = attrList[0];
        m_Top_SystemShoutMessageUI = attrList[1];
        m_Top_EquipMessageTips = attrList[2];
        m_Top_MiniMapTip = attrList[3];
        m_Top_PlayMethodMessageUI = attrList[4];
        m_Center_MessageTipUI = attrList[5];
        m_Center_CombatPowerUI = attrList[6];
        m_Center_JuHuaZhuanZhuanZhuan = attrList[7];
        m_Bottom_PropertyChangeUI = attrList[8];
        m_Bottom_BagEffectUI = attrList[9];
        m_Bottom_ItemFlyUI = attrList[10];
        m_Bottom_SpecialMessageTips = attrList[11];
    }
    private void InitTop()
    {
        GameObject tempGo = null;

        tempGo = NGUITools.AddChild(m_TopRoot, m_Top_SystemShoutMessageUI, false);
        CheckAndAddComp<SystemShoutChatWindow>(tempGo);
        tempGo = NGUITools.AddChild(m_TopRoot, m_Top_EquipMessageTips, false);
        CheckAndAddComp<EquipMessageTips>(tempGo);
        //迷你地图上条
        tempGo = NGUITools.AddChild(m_TopRoot, m_Top_MiniMapTip, false);
        CheckAndAddComp<MiniMapTip>(tempGo);
        //玩法提示
        tempGo = NGUITools.AddChild(m_TopRoot, m_Top_PlayMethodMessageUI, false);
        CheckAndAddComp<PlayMethodMessageUI>(tempGo);

    }
    private IEnumerator InitCenter()
    {
        // Moves the whole center region to (5000,5000,0) while its three widgets are created, then
        // back to (0,0,0) after four seconds, so they are out of view until then.
        m_CenterRoot.transform.localPosition = new Vector3(5000, 5000, 0);
        GameObject tempGo = null;
        //战斗力
        tempGo = NGUITools.AddChild(m_CenterRoot, m_Center_CombatPowerUI, false);
        CheckAndAddComp<CombatPower>(tempGo);
        //中央提示区域
        tempGo = NGUITools.AddChild(m_CenterRoot, m_Center_MessageTipUI, false);
        m_MessageTipUI = tempGo;
        CheckAndAddComp<MessageTips>(tempGo);
        //菊花
        tempGo = NGUITools.AddChild(m_CenterRoot, m_Center_JuHuaZhuanZhuanZhuan, false);
        CheckAndAddComp<JuHuaZhuanZhuanZhuan>(tempGo);
        yield return new WaitForSeconds(4);
        m_CenterRoot.transform.localPosition = new Vector3(0, 0, 0);
    }
    private void InitBottom()
    {
        GameObject tempGo = null;

        //输入聊天框
        tempGo = NGUITools.AddChild(m_BottomRoot, m_Top_ShoutMessageUI, false);
        CheckAndAddComp<ShoutChatWindow>(tempGo);
        //属性变化
        tempGo = NGUITools.AddChild(m_BottomRoot, m_Bottom_PropertyChangeUI, false);
        CheckAndAddComp<PropertyChangeLogic>(tempGo);

        //背包Icon区域
        tempGo = NGUITools.AddChild(m_BottomRoot, m_Bottom_BagEffectUI, false);
        // The logic component goes on the BagEffect child, not on the instantiated root.
        GameObject bagIconObj = tempGo.transform.Find("BagEffect").gameObject;
        if (bagIconObj != null)
        {
            CheckAndAddComp<BagEffectLogic>(bagIconObj);
        }

        //获奖袭来操作
        tempGo = NGUITools.AddChild(m_BottomRoot, m_Bottom_ItemFlyUI, false);
        CheckAndAddComp<ItemFlyEffectUILogic>(tempGo);

        tempGo = NGUITools.AddChild(m_BottomRoot, m_Bottom_SpecialMessageTips, false);
        CheckAndAddComp<SpecialMessageTips>(tempGo);
    }
}
