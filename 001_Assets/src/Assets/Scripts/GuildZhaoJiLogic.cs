/*
 * Shows a ten-second guild summon popup for another player and lets the local player jump to that
 * player's position. Each Event_InitGuildZhaoJi message goes to InitGuildZhaoJi, which fills the
 * portrait, level, name, VIP and position fields, raises the limited-activity slot of the main
 * chat, and restarts the countdown. Update counts down once per server-clock second and closes the
 * popup when the count runs out. The go button teleports to the message's scene and coordinates,
 * and the close button hides the panel, lowers the chat slot and stops the countdown. bIsChat
 * records whether the slot is currently raised, so repeated messages raise it only once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// 帮会大集合逻辑
/// </summary>
public class GuildZhaoJiLogic : ComponentBase 
{
    private GameObject m_ActivityObj;
    private UILabel m_TimeLimitl;
    private UISprite m_MenPai;
    private UILabel m_LevelLabel;
    private UISprite m_LevelBg;
    private UILabel m_NameLabel;
    private UILabel m_VipLvl;
    private UILabel m_GuildPosition;
    private GameObject m_EffectRoot1;
    private GameObject m_EffectRoot2;
    private GameObject m_Effect2;
    private bool m_bIsCountDown;
    private int m_nCountDownTime;
    private int m_nLastSecond;
    private string[] m_GuildPostitionStr;
    private GC_GuildZhaoJi_Ret m_Data;
    private bool bIsChat;
    private DateTime vNowTime;

    public override void Awake()
    {
        InitAttr();
        // Awake calls OnEnable itself so both event handlers are registered as soon as the
        // component is set up.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    //初始化信息
    private void InitAttr()
    {
        //倒计时
        m_bIsCountDown = false;
        m_nCountDownTime = -1;
        // -1 can never equal a real second (0-59), so the first Update after a countdown starts
        // always runs a tick.
        m_nLastSecond = -1;
        bIsChat = false;
        //帮派字典
        m_GuildPostitionStr = new string[] 
        {
            "",
            StrDictionary.GetClientDictionaryString(1662291), StrDictionary.GetClientDictionaryString(1662292),
            StrDictionary.GetClientDictionaryString(1662293), StrDictionary.GetClientDictionaryString(1662294),
            StrDictionary.GetClientDictionaryString(1662295), StrDictionary.GetClientDictionaryString(1662296)
        };

        AttributeList vGoBtnAttributeList = this.GetAttrList();
        List<GameObject> objectList = vGoBtnAttributeList.m_lstGameObj;

        // These indices must match the order of objects in the prefab's AttributeList; the level
        // label at 12 sits out of sequence, and buttons 3 and 4 below come from the separate
        // button list.
        m_TimeLimitl = objectList[5].GetComponent<UILabel>();
        m_MenPai = objectList[6].GetComponent<UISprite>();
        m_LevelLabel = objectList[12].GetComponent<UILabel>();
        m_LevelBg = objectList[7].GetComponent<UISprite>();
        m_NameLabel = objectList[8].GetComponent<UILabel>();
        m_VipLvl = objectList[9].GetComponent<UILabel>();
        m_GuildPosition = objectList[10].GetComponent<UILabel>();
        m_Effect2 = objectList[11];

        vGoBtnAttributeList.m_lstUIButton[3].onClick.Add(new EventDelegate(GoToBtnOnClick));
        vGoBtnAttributeList.m_lstUIButton[4].onClick.Add(new EventDelegate(CloseBtnOnClick));

        // The panel root and both effect anchors are found by paths relative to this transform.
        m_ActivityObj = transform.Find("GuildZhaoJi").gameObject;
        m_EffectRoot1 = transform.Find("GuildZhaoJi/Padding/TweenRoot/EffectRoot").gameObject;
        m_EffectRoot2 = transform.Find("GuildZhaoJi/Padding/TweenRoot/EffectRoot2").gameObject;
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool, Games.GlobeDefine.EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, MainChatBtnOpt);
        CEventManager.Instance.RegisterEvent<GC_GuildZhaoJi_Ret>(EEventType.Event_InitGuildZhaoJi, InitGuildZhaoJi);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool, Games.GlobeDefine.EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, MainChatBtnOpt);
        CEventManager.Instance.UnRegisterEvent<GC_GuildZhaoJi_Ret>(EEventType.Event_InitGuildZhaoJi, InitGuildZhaoJi);
    }

    public override void OnDestroy()
    {
        // Handlers are unregistered here so a destroyed object stops receiving chat-slot and
        // summon events.
        OnDisable();
        //倒计时
        m_nCountDownTime = -1;
        m_nLastSecond = -1;
        bIsChat = false;
        m_bIsCountDown = false;

        AttributeList vGoBtnAttributeList = transform.GetComponent<AttributeList>();
        List<UIButton> buttonLists = vGoBtnAttributeList.m_lstUIButton;

        //字典
        m_GuildPostitionStr = new string[]
        {
            "",
            StrDictionary.GetClientDictionaryString(1662291), StrDictionary.GetClientDictionaryString(1662292),
            StrDictionary.GetClientDictionaryString(1662293), StrDictionary.GetClientDictionaryString(1662294),
            StrDictionary.GetClientDictionaryString(1662295), StrDictionary.GetClientDictionaryString(1662296)
        };

        //其它逻辑的对象
        m_ActivityObj = null;
        m_TimeLimitl = null;
        m_MenPai = null;
        m_LevelLabel = null;
        m_LevelBg = null;
        m_NameLabel = null;
        m_VipLvl = null;
        m_GuildPosition = null;
        m_EffectRoot1 = null;
        m_EffectRoot2 = null;
        m_Effect2 = null;
        // The click delegates added in InitAttr are cleared so the buttons keep no reference to
        // this component.
        buttonLists[3].onClick.Clear();
        buttonLists[4].onClick.Clear();
    }

    //逻辑
    public override void Update()
    {
        if (m_bIsCountDown)
        {
            vNowTime = TimeCheckHelp.GetCurServerDateTime();
            // Update only acts when the server second changes, so extra calls within the same
            // second do nothing.
            if (m_nLastSecond != vNowTime.Second)
            {
                m_nLastSecond = vNowTime.Second;
                // Trace: InitGuildZhaoJi sets 10 and shows "00:10"; the next ten ticks show
                // "00:09" down to "00:00"; on the eleventh tick the count is 0 and the popup
                // closes.
                if (m_nCountDownTime <= 0)
                {
                    m_bIsCountDown = false;
                    CloseBtnOnClick();
                }
                m_nCountDownTime--;
                SetTime();
            }
        }
    }

    /// <summary>
    /// Only the limited-activity slot matters here; this component fires that event itself on open
    /// and close, so it also moves its own panel up 120 units on open and back down on close.
    /// </summary>
    private void MainChatBtnOpt(bool bIsOpen, Games.GlobeDefine.EMainChatBtnOpt eType)
    {
        if (eType != Games.GlobeDefine.EMainChatBtnOpt.Pot_LimitActivity)
        {
            return;
        }

        if (bIsOpen)
        {
            m_ActivityObj.transform.localPosition += new Vector3(0f, 120f, 0f);
        }
        else
        {
            m_ActivityObj.transform.localPosition -= new Vector3(0f, 120f, 0f);
        }
    }

    private void SetTime()
    {
        // The pooled builder is handed back with Recycle once its text has been copied out.
        System.Text.StringBuilder vSb = MyStrBuilder.Get();
        vSb.Append("00:");
        // Only seconds are formatted, with a zero pad below ten, e.g. 7 gives "00:07" and 10 gives
        // "00:10"; the minutes are always "00".
        if (m_nCountDownTime < 10)
        {
            vSb.Append("0");
        }
        vSb.Append(m_nCountDownTime);
        string vNotice = vSb.ToString();
        MyStrBuilder.Recycle(vSb);

        m_TimeLimitl.text = vNotice;
    }

    private void InitGuildZhaoJi(GC_GuildZhaoJi_Ret vMsg)
    {
        m_bIsCountDown = false;

        // Every message restarts the countdown from 10, even if a previous one was still running.
        m_nCountDownTime = 10;
        SetTime();

        m_Data = vMsg;

        // The chat slot is raised and the panel shown only on the first message since the last
        // close; later messages just refresh the contents.
        if (!bIsChat)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_MainChatBtnOpt, true,
                Games.GlobeDefine.EMainChatBtnOpt.Pot_LimitActivity);
            bIsChat = true;
            m_ActivityObj.SetActive(true);
        }

        // Integer division drops the last digit, e.g. TargetMenPai 23 becomes occupation id 20.
        int vMod = vMsg.TargetMenPai / 10 * 10;

        FB_OccupationBase vOccupation = FB_OccupationBaseProvider.Instance.GetDataById(vMod);
        if (vOccupation != null && vOccupation.RoleBaseId != -1)
        {
            FB_RoleBaseAttr vRole = FB_RoleBaseAttrProvider.Instance.GetDataById(vOccupation.RoleBaseId);
            if (vRole != null && vRole.CharModelID != -1)
            {
                int vModelId = vRole.CharModelID;
                // The role's Sex is compared against the message's Sex minus one; when they
                // differ, the next model id is used, e.g. role Sex 0 with message Sex 2 selects
                // CharModelID + 1.
                if (vRole.Sex + 1 != vMsg.Sex)
                {
                    vModelId = vModelId + 1;
                }

                FB_CharModel vModel = FB_CharModelProvider.Instance.GetDataById(vModelId);
                if (vModel != null)
                {
                    m_MenPai.spriteName = vModel.HeadPic;
                }
            }
        }

        int vSubNumber = 350;
        // Levels above 350 show the excess on the DianFengLvl_00 background, e.g. 362 shows "12";
        // 350 or less shows the plain level on DianFengLvl_01.
        if (vMsg.TargetLvl > vSubNumber)
        {
            m_LevelLabel.text = (vMsg.TargetLvl - vSubNumber) + "";
            m_LevelBg.spriteName = "DianFengLvl_00";
        }
        else
        {
            m_LevelLabel.text = vMsg.TargetLvl + "";
            m_LevelBg.spriteName = "DianFengLvl_01";
        }



        m_NameLabel.text = vMsg.TargetName;
        m_VipLvl.text = "VIP" + vMsg.TargetVipLvl;
        // Index 0 of the position array is an empty string and 1-6 are dictionary strings, so
        // GuildPosition is used directly as the index.
        m_GuildPosition.text = m_GuildPostitionStr[vMsg.GuildPosition];

        // 生成特效
        if (m_EffectRoot2.transform.childCount == 0)
        {
            // The effect is created only while the anchor has no children, so later messages reuse
            // the first instance.
            NGUITools.AddChild(m_EffectRoot2, m_Effect2);
        }

        // The countdown starts only after every field has been filled.
        m_bIsCountDown = true;
    }

    //闪现
    public void GoToBtnOnClick()
    {
        // In scene class 600 the button does nothing at all: no effect, sound or jump.
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 600)
        {
            return;
        }

        //点击按钮光效
        EffectManager.Instance.CreateEffect("UIEffect/BG_ui_zjm_huodong_Guild_01",
            m_EffectRoot1, 0, "BG_ui_zjm_huodong_Guild_01");

        //音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // m_Data stays null until the first summon message arrives.
        if (m_Data != null)
        {
            ChatTool.GoToPosition(m_Data.SceneId, m_Data.SceneInstId,
                m_Data.PosX, m_Data.PosZ);
        }
    }

    //关闭
    public void CloseBtnOnClick()
    {
        m_ActivityObj.SetActive(false);

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // Lowering the slot fires MainChatBtnOpt with false, which moves this panel back down by
        // 120.
        CEventManager.Instance.FireEvent(EEventType.Event_MainChatBtnOpt, false,
            Games.GlobeDefine.EMainChatBtnOpt.Pot_LimitActivity);
        bIsChat = false;
        m_bIsCountDown = false;
    }
}
