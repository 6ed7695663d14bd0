/*
 * Runs the short-lived U_BossShut panel, which shows one of four sub-panels: boss, system, ZhuQue
 * or guild battle. Each tip call hides all four, shows one with its text, sets how long it stays,
 * and starts a coroutine that closes the whole UI after that time. Boss tips with a real id also
 * build a FakeObject model, rendered by the scene's fake-object camera into m_TexFakeObj. In a
 * destiny copy scene the mission team UI is hidden on Awake and shown again on destroy.
 */
using System.Collections;
using Games.FakeObject;
using Shark;
using Shark.FB_Table;
using UnityEngine;

public class BossShutUILogic : ComponentBase
{
    #region Attrs

    private FakeObject mFakeObject;
    private UITexture m_TexFakeObj;

    private int m_nBossId = -1;
    /// <summary>
    /// Seconds the panel stays open; each tip call sets it before starting the closing coroutine.
    /// </summary>
    private float m_FixedTime = 0;

    private UILabel m_BossTips;
    private GameObject m_BossPanel;
    private GameObject m_SystemPanel;
    private GameObject m_ZhuQuePanel;
    private GameObject m_GuildBattle;

    private UILabel m_SystemMessage;

    private UILabel m_RoomName;

    private UILabel m_BossName;
    private UILabel m_GuildBattleLabel;
    #endregion

    public override void Awake()
    {
        //是否在试炼副本中
        if (GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_HideMissionTeamUI);
        }

        InitAttr();
        // The boss model is displayed through the texture rendered by the fake-object camera.
        if (GameManager.gameManager.ActiveScene.FakeObjRoot != null)
        {
            m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        }
        
        m_TexFakeObj.gameObject.SetActive(true);
        OnEnable();
    }

    private void InitAttr()
    {
        AttributeList mAttributeList = GetAttrList();
        var mlstLabel = mAttributeList.m_lstLabel;
        m_TexFakeObj = mAttributeList.m_lstTexture[0];
        m_BossTips = mlstLabel[0];
        m_SystemMessage = mlstLabel[1];
        m_RoomName = mlstLabel[2];
        m_BossName = mlstLabel[3];
        m_GuildBattleLabel = mlstLabel[4];
        
        m_BossPanel = transform.Find("Boss").gameObject;
        m_SystemPanel = transform.Find("System").gameObject;
        m_ZhuQuePanel = transform.Find("ZhuQue").gameObject;
        m_GuildBattle = transform.Find("GuildBattle").gameObject;
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, string, int>(EEventType.Event_InitBossTips, InitBossTips);
        CEventManager.Instance.RegisterEvent<int, string>(EEventType.Event_InitSystemTips, InitSystemTips);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, string, int>(EEventType.Event_InitBossTips, InitBossTips);
        CEventManager.Instance.UnRegisterEvent<int, string>(EEventType.Event_InitSystemTips, InitSystemTips);
        
        // Hides the model of the last boss tip so it does not stay in the fake-object scene after
        // the panel goes away.
        if (mFakeObject != null)
        {
            mFakeObject.HideFakeObj(true);
        }
        
        m_FixedTime = -1f;
        m_TexFakeObj.gameObject.SetActive(false);
    }

    public override void OnDestroy()
    {
        OnDisable();
        
        //是否在试炼副本中
        if (GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowMissionTeamUI);
        }
    }

    #region 逻辑


    public void InitBossTips(int BossId, string str, int nSoundId)
    {
        CloseAll();
        m_BossPanel.SetActive(true);
        m_FixedTime = 3f;
        // Boss id 93000 stays 5 seconds instead of 3.
        if (BossId == 93000)
        {
            m_FixedTime = 5f;
        }

        AddAndProcessCoroutine(CloseBossTips());
        // An id of -1 is a text-only tip with no model.
        if (BossId != -1)
        {
            m_BossTips.text = str;

            m_nBossId = BossId;
            AddAndProcessCoroutine(ShowFakeObj());
        }
        else
        {
            m_BossTips.text = str;
        }
        
        if (nSoundId != -1)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(nSoundId);
        }

        // The boss name comes from the fake-object row for BossId and its char model; if either
        // row is missing, the label keeps its previous text.
        FB_FakeObject FakeObject = FB_FakeObjectProvider.Instance.GetDataById(BossId);
        if (FakeObject != null)
        {
            FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(FakeObject.CharModelId);
            if (charModel != null)
            {
                m_BossName.text = charModel.Name;
            }
        }
    }


    public void InitSystemTips(int nType, string vMsg)
    {
        CloseAll();
        // System tips stay 3 seconds and ZhuQue tips 6, with the message used as the room name.
        // Every other type goes to the guild-battle panel for 3 seconds in quality color 2, or
        // color 5 for the failed-ask-help type.
        ETipsType mType = (ETipsType) nType;
        if (mType == ETipsType.SYSTEM_TIPS)
        {
            m_SystemPanel.SetActive(true);
            m_FixedTime = 3f;
            m_SystemMessage.text = vMsg;
        }
        else if (mType == ETipsType.ZHUQUE_TIPS)
        {
            m_ZhuQuePanel.SetActive(true);
            m_FixedTime = 6f;
            m_RoomName.text = vMsg;
        }
        else
        {
            m_GuildBattle.SetActive(true);
            m_FixedTime = 3f;
            string Color = ColorManager.ItemQualityColor[2];

            if (mType == ETipsType.GUILD_FAILED_IN_ATTACKED_UNABLE_ASK_HELP_TIP)
            {
                Color = ColorManager.ItemQualityColor[5];
            }

            UIManager.SetLabel(m_GuildBattleLabel, ChatTool.SetTextColor(Color, vMsg));
        }
        AddAndProcessCoroutine(CloseBossTips());
    }

    public void CloseAll()
    {
        m_BossPanel.SetActive(false);
        m_SystemPanel.SetActive(false);
        m_ZhuQuePanel.SetActive(false);
        m_GuildBattle.SetActive(false);
        m_GuildBattle.SetActive(false);
    }

    #endregion

    #region 时间轴处理

    /// <summary>
    /// Hides the previous boss model before building the new one, then shows the texture only after
    /// the end of the frame.
    /// </summary>
    IEnumerator ShowFakeObj()
    {
        if (mFakeObject != null)
        {
            mFakeObject.HideFakeObj(true);
        }

        mFakeObject = new FakeObject();

        mFakeObject.initFakeObject(
            m_nBossId,
            GameManager.gameManager.ActiveScene.FakeObjTrans,
            Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer,
            -1,
            -1,
            -1,
            -1,
            -1,
            -1,
            -1,
            Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow);

        yield return new WaitForEndOfFrame();
        m_TexFakeObj.gameObject.SetActive(true);
    }

    /// <summary>
    /// Closes the whole panel, not just the sub-panel that was shown.
    /// </summary>
    IEnumerator CloseBossTips()
    {
        yield return new WaitForSeconds(m_FixedTime);
        UIManager.CloseUI(EUIPanel.U_BossShut);
    }

    #endregion
}
