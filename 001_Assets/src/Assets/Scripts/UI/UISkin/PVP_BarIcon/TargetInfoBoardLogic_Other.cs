/*
 * Fills a target info board for the currently selected character with its HP bar and HP text,
 * name, level, head icon, head decoration and, for non-players, a number label. SetUpInfo fills
 * the whole board from a select-target message and caches the ids, guid, sex and MenPai. Later
 * level and HP events are applied only when their object id matches the cached server id. OnClick
 * uses the cached guid and object id to ask for the other player's details. InitInspector binds
 * the widgets by index and must run before any handler touches them, so Awake and SetUpInfo both
 * call it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using Games.Item;
using Common.Structs;
using Common.Utils;
using Shark;

public class TargetInfoBoardLogic_Other : ComponentBase
{
    //other player
    private UISprite m_booldProgressBar;
    private UILabel m_nameLabel;
    private UILabel m_LevelLabel;
    private UISprite m_HeadIcon;
    private OtherPlayerImpactUILogic m_ImpactUI;
    private Animation m_HpAnimation;
    private UILabel m_HpLabel;

    /// <summary>
    /// Server id of the target shown now, or -1 before the first SetUpInfo; UpdateHp,
    /// UpdateLevelLabel, AddImpact and DeleteImpact ignore events carrying any other id.
    /// </summary>
    private int m_OtherPlayerId = -1;
    private int m_OtherPlayerLevel = -1;
    private string m_OtherPlayerName = "";
    /// <summary>
    /// Guid from the select-target message; OnClick does nothing while it is still negative.
    /// </summary>
    private long m_Guid = -1;
    private UILabel m_ScenePoint;
    private GameObject m_DianFengLvl;

    private UISprite m_HeadpeiShi;

    /// <summary>
    /// 只能有一个Inspector
    /// </summary>
    private void InitInspector()
    {
        // The attribute list must hold at least ten objects in this exact order plus one button;
        // assigning onClick with = replaces the earlier handler, so repeated calls do not stack
        // clicks.
        AttributeList list = GetAttrList();
        List<GameObject> go = list.m_lstGameObj;
        m_booldProgressBar = go[0].GetComponent<UISprite>();
        m_nameLabel = go[1].GetComponent<UILabel>();
        m_LevelLabel = go[2].GetComponent<UILabel>();
        m_HeadIcon = go[3].GetComponent<UISprite>();
        m_ImpactUI = this.CheckAndAddComp<OtherPlayerImpactUILogic>(go[4]);
        m_HpAnimation = go[5].GetComponent<Animation>();
        m_HpLabel = go[6].GetComponent<UILabel>();
        m_ScenePoint = go[7].GetComponent<UILabel>();
        m_DianFengLvl = go[8];
        m_HeadpeiShi = go[9].GetComponent<UISprite>();
        UIEventListener.Get(list.m_lstUIButton[0].gameObject).onClick = OnClick;
    }

    public override void Awake()
    {
        // Widgets are bound first so the events registered next never reach unbound fields.
        InitInspector();
        OnEnable();
    }

    public override void OnEnable()
    {
        // Each event is paired with its handler here and must be unregistered with the same type
        // arguments in OnDisable, or the handler stays attached.
        CEventManager.Instance.RegisterEvent<Obj_Character, GC_SelectTarget_Ret, bool>(EEventType.Event_UpdateTargetInfo_Other, SetUpInfo);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_UpdateTargetLevel, UpdateLevelLabel);
        CEventManager.Instance.RegisterEvent<int, long, long>(EEventType.Event_UpdateTargetHp_Other, UpdateHp);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Obj_Character, GC_SelectTarget_Ret, bool>(EEventType.Event_UpdateTargetInfo_Other, SetUpInfo);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_UpdateTargetLevel, UpdateLevelLabel);
        CEventManager.Instance.UnRegisterEvent<int, long, long>(EEventType.Event_UpdateTargetHp_Other, UpdateHp);
    }

    public override void OnDestroy()
    {
        // Unregistering on destroy as well keeps the event manager from calling into a destroyed
        // board.
        OnDisable();
    }
    /// <summary>
    /// Cached from the last SetUpInfo; SetOHeadIcon picks the icon from them and OnClick uses
    /// m_ObjId and m_bIsPlayer.
    /// </summary>
    bool m_bIsPlayer;
    int m_Sex;
    int m_MenPai;
    int m_ObjId;
    void SetUpInfo(Obj_Character vObj, GC_SelectTarget_Ret vMsg,bool bIsPlayer)
    {
        InitInspector();
        m_bIsPlayer = bIsPlayer;
        m_OtherPlayerId = vObj.ServerID;
        m_OtherPlayerLevel = vObj.BaseAttr.Level;
        m_OtherPlayerName = vObj.BaseAttr.RoleName;
        m_Guid = vMsg.Guid;
        // The bar fill is current over max HP, e.g. 750 / 1000 gives 0.75.
        m_booldProgressBar.fillAmount = (float)vMsg.CurHp / (float)vMsg.HpMax;
        m_HpLabel.text = Utils.GetHpString(vMsg.CurHp) + "/" + Utils.GetHpString(vMsg.HpMax);
        m_nameLabel.text = m_OtherPlayerName;
        m_Sex = vMsg.Sex;
        m_MenPai = vMsg.MenPai;
        m_ObjId = vMsg.ObjId;
        // Players above level 350 show only the excess, e.g. 360 shows "10", with both anchors
        // moved 18 right and m_DianFengLvl shown; everyone else shows "Lv.N" at offsets 12/138
        // with that object hidden.
        if (m_bIsPlayer)
        {
            //调整玩家名称位置
            //判断是否是大于350级
            int dianfenglvl = 350;
            if (m_OtherPlayerLevel > dianfenglvl)
            {
                int subLvl = m_OtherPlayerLevel - dianfenglvl;
                m_LevelLabel.text = subLvl.ToString();
                m_LevelLabel.leftAnchor.Set(1, 30);
                m_LevelLabel.rightAnchor.Set(1, 156);
                if (!m_DianFengLvl.activeSelf)
                {
                    m_DianFengLvl.SetActive(true);
                }
            }
            else
            {
                m_LevelLabel.text = "Lv." + m_OtherPlayerLevel;
                m_LevelLabel.leftAnchor.Set(1, 12);
                m_LevelLabel.rightAnchor.Set(1, 138);
                if (m_DianFengLvl.activeSelf)
                {
                    m_DianFengLvl.SetActive(false);
                }
            }
            
        }
        else
        {
            m_LevelLabel.text = "Lv." + m_OtherPlayerLevel;
            m_LevelLabel.leftAnchor.Set(1, 12);
            m_LevelLabel.rightAnchor.Set(1, 138);
            if (m_DianFengLvl.activeSelf)
            {
                m_DianFengLvl.SetActive(false);
            }
        }
        // Runs after the fields above are set because SetOHeadIcon reads m_bIsPlayer, m_MenPai,
        // m_Sex and m_OtherPlayerId.
        SetOHeadIcon();
        if (m_HeadpeiShi != null)
        {
            PeiShiDatacs.SetPeiShi_Head(m_HeadpeiShi, vMsg.HeadPeiShiId);
        }
    }
    private void SetOHeadIcon()
    {
        // Hidden first so a number from the previous target never stays; only the non-player
        // branch turns it back on.
        if (m_ScenePoint.gameObject.activeSelf)
        {
            m_ScenePoint.gameObject.SetActive(false);
        }
        Obj_Character objchar = ObjManager.GetInstance().FindObjCharacterInScene(m_OtherPlayerId);
        if (m_bIsPlayer)
        {
            // A player with positive MenPai and Sex gets the GameManager head icon; otherwise the
            // head picture comes from the character model of the role's base attribute entry. If
            // neither applies, the previous sprite is kept.
            if (m_MenPai > 0 && m_Sex>0)
            {
                GameManager.Instance.SetHeadIcon(m_HeadIcon, m_MenPai, m_Sex);
                m_HeadIcon.transform.localPosition = new Vector3(-124, -47, 0);
                return;
            }
            //取得roleattr
            FB_RoleBaseAttr roleattr = FB_RoleBaseAttrProvider.Instance.GetDataById(objchar.BaseAttr.RoleBaseID);
            if (roleattr != null)
            {
                if (roleattr.CharModelID != -1)
                {
                    FB_CharModel model = FB_CharModelProvider.Instance.GetDataById(roleattr.CharModelID);
                    m_HeadIcon.spriteName = model.HeadPic;
                    m_HeadIcon.transform.localPosition = new Vector3(-124, -47, 0);
                    return;
                }
            }
        }
        else
        {
            //根据光环判定主角关系获得show_Head
            Reputation.REPUTATION_TYPE type = Reputation.GetReputationType(objchar);
            m_HeadIcon.spriteName = type == Reputation.REPUTATION_TYPE.RT_FRIENDLY ? "npc_01" : "moster_01";
            m_HeadIcon.transform.localPosition = new Vector3(-124, -47, 0);
            FB_RoleBaseAttr roleattr = FB_RoleBaseAttrProvider.Instance.GetDataById(objchar.BaseAttr.RoleBaseID);
            // The number label appears only when the role's ScenePoint is above zero.
            if (roleattr != null && roleattr.ScenePoint>0)
            {
                if (!m_ScenePoint.gameObject.activeSelf)
                {
                    m_ScenePoint.gameObject.SetActive(true);
                }
                UIManager.SetLabel(m_ScenePoint, roleattr.ScenePoint.ToString());
            }
        }
    }

    void UpdateLevelLabel(int nObjId, int level)
    {
        m_OtherPlayerLevel = level;
        // Applies the same level layout as SetUpInfo, but only when the event's object id matches
        // the shown target.
        if (nObjId == m_OtherPlayerId)
        {
            if (m_bIsPlayer)
            {
                //调整玩家名称位置
                //判断是否是大于350级
                int dianfenglvl = 350;
                if (level > dianfenglvl)
                {
                    int subLvl = m_OtherPlayerLevel - dianfenglvl;
                    m_LevelLabel.text = subLvl.ToString();
                    m_LevelLabel.leftAnchor.Set(1, 30);
                    m_LevelLabel.rightAnchor.Set(1, 156);
                    if (!m_DianFengLvl.activeSelf)
                    {
                        m_DianFengLvl.SetActive(true);
                    }
                }
                else
                {
                    m_LevelLabel.text = "Lv." + m_OtherPlayerLevel;
                    m_LevelLabel.leftAnchor.Set(1, 12);
                    m_LevelLabel.rightAnchor.Set(1, 138);
                    if (m_DianFengLvl.activeSelf)
                    {
                        m_DianFengLvl.SetActive(false);
                    }
                }
                
            }
            else
            {
                m_LevelLabel.text = "Lv." + m_OtherPlayerLevel;
                m_LevelLabel.leftAnchor.Set(1, 12);
                m_LevelLabel.rightAnchor.Set(1, 138);
                if (m_DianFengLvl.activeSelf)
                {
                    m_DianFengLvl.SetActive(false);
                }
            }
            
        }
    }

    void UpdateHp(int nObjId, long lCurHp, long lHpMax)
    {
        if (m_OtherPlayerId != nObjId)
        {
            return;
        }
        m_HpLabel.text = Utils.GetHpString(lCurHp) + "/" + Utils.GetHpString(lHpMax);
        // Text and bar take the same current and max values so they stay in step.
        m_booldProgressBar.fillAmount = (float)lCurHp / (float)lHpMax;
    }

    /// <summary>
    /// Impact changes are forwarded to m_ImpactUI only for the shown target.
    /// </summary>
    void AddImpact(int nObjId, SMDImpactData data)
    {
        if (m_OtherPlayerId != nObjId)
        {
            return;
        }
        m_ImpactUI.AddImpact(data);
    }
    void DeleteImpact(int nObjId, int nImpactId)
    {
        if (m_OtherPlayerId != nObjId)
        {
            return;
        }
        m_ImpactUI.DeleteImpact(nImpactId);
    }
    /// <summary>
    /// 这个作为客户端逻辑点击响应
    /// </summary>
    public void OnClick(GameObject go)
    {
        if (m_Guid < 0)
        {
            return;
        }
        // Clicks are ignored in the PiDao scene class and in the SCENE_TYPE_QINFULUANSHIJIE scene
        // type.
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == (int)ProtoTable.SceneTemplateTable.eSceneClassID.PiDao)
        {
            return;
        }
        if (GameManager.gameManager.RunningScene == (int)ProtoTable.SceneTemplateTable.eSceneType.SCENE_TYPE_QINFULUANSHIJIE)
        {
            return;
        }
        // Looks up by the message's object id; an NPC with a positive RobotId gets no response.
        Obj_Character objchar = ObjManager.Instance.FindObjCharacterInScene(m_ObjId);
        if (objchar != null)
        {
            Obj_NPC npc = objchar as Obj_NPC;
            if ((npc != null) && (npc.RobotId > 0))
            {
                //巡游镖师不需要响应
                return;
            }
        }
        if (m_bIsPlayer)
        {
            // Only player targets trigger a request, sent with the cached guid.
            CG_CheckOtherPlayerInfo req = new CG_CheckOtherPlayerInfo();
            req.Guid = m_Guid;
            NetworkSystem.Instance.SendMessage(req);
            // TransformPoint(Vector3.zero) gives the head icon's world origin, and
            // InverseTransformPoint turns it into the first UIRoot's local space before it is
            // stored in ChatUrlPosition.
            Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(m_HeadIcon.cachedTransform.TransformPoint(Vector3.zero));//数据池里设置需要发送个队伍聊天信息的位置
            GameManager.gameManager.PlayerDataPool.ChatUrlPosition = pos;
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        }
    }
}
