/*
 * Runs a confirm dialog for adding or removing one friend. SetBaseInfo handles
 * Event_AddOrDelPanel: it picks add or delete mode, fills the head, profession, name and level
 * widgets, and stores the target guid and mode for the OK button. Each button plays a sound and
 * then acts through a coroutine that waits 0.1 seconds. Cancel and close only shut the UI. OK
 * applies the add or delete through FriendManager, fires list events and then shuts the UI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AddOrDelPanelLogic : ComponentBase
{
    private UnityEngine.GameObject m_AddLabel;
    private UnityEngine.GameObject m_DelLabrl;
    private UnityEngine.GameObject m_WarmLabel;
    private UISprite m_HeadIcon;
    private UISprite m_ProfessionIcon;
    private UILabel m_NameLabel;
    private UILabel m_LevelLabel;
    private UnityEngine.GameObject m_DianFengLvl;
    private bool m_Flag;

    private long m_FriendGuid;

    /// <summary>
    /// Profession sprite names, indexed in SetBaseInfo from the sect value.
    /// </summary>
    private string[] m_professionIcons;

    /// <summary>
    /// Binds widgets from fixed AttributeList indexes 0-7 and buttons 0-2 (water, cancel, ok). Each
    /// onClick is cleared before its handler is added, so the button fires only this panel's
    /// callback.
    /// </summary>
    private void InitInspector()
    {
        m_professionIcons = new string[]{
            "Roleicon_01_2",
            "Roleicon_02_2",
            "Roleicon_03_2",
            "Roleicon_04_2"
        };


        AttributeList attributeList = transform.GetComponent<AttributeList>();
        List<GameObject> gameObjects = attributeList.m_lstGameObj;
        List<UIButton> uiButtons = attributeList.m_lstUIButton;
        m_AddLabel = gameObjects[0];
        m_DelLabrl = gameObjects[1];
        m_WarmLabel = gameObjects[2];
        m_HeadIcon = gameObjects[3].GetComponent<UISprite>();
        m_ProfessionIcon = gameObjects[4].GetComponent<UISprite>();
        m_NameLabel = gameObjects[5].GetComponent<UILabel>();
        m_LevelLabel = gameObjects[6].GetComponent<UILabel>();
        m_DianFengLvl = gameObjects[7];

        UIButton water_btn = uiButtons[0];
        EventDelegate close = new EventDelegate(CloseUIBtnOnClick);
        water_btn.onClick.Clear();
        water_btn.onClick.Add(close);

        UIButton cancle_btn = uiButtons[1];
        EventDelegate cancle = new EventDelegate(CancleUIBtnOnClick);
        cancle_btn.onClick.Clear();
        cancle_btn.onClick.Add(cancle);

        UIButton ok_btn = uiButtons[2];
        EventDelegate ok = new EventDelegate(OkBtnOnClick);
        ok_btn.onClick.Clear();
        ok_btn.onClick.Add(ok);

    }
    /// <summary>
    /// InitInspector must run first, because SetBaseInfo uses the widgets it binds.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        this.OnEnable();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<string, int, int, long, Boolean, int>(EEventType.Event_AddOrDelPanel, SetBaseInfo);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<string, int, int, long, Boolean, int>(EEventType.Event_AddOrDelPanel, SetBaseInfo);
    }
    /// <summary>
    /// Unregisters the handler, then clears every button's onClick; the truth test skips entries
    /// that Unity reports as null or destroyed. The widget references are dropped afterwards.
    /// </summary>
    public override void OnDestroy()
    {
        this.OnDisable();

        List<UIButton> uiButtons = gameObject.GetComponent<AttributeList>().m_lstUIButton;
        for (int i = 0; i < uiButtons.Count; i++)
        {
            if (uiButtons[i])
            {
                uiButtons[i].onClick.Clear();
            }
        }

        m_AddLabel = null;
        m_DelLabrl = null;
        m_WarmLabel = null;
        m_HeadIcon = null;
        m_ProfessionIcon = null;
        m_NameLabel = null;
        m_LevelLabel = null;
        m_DianFengLvl = null;
    }

    /// <summary>
    /// Receives name, sect, level, guid, add flag and sex from Event_AddOrDelPanel. OkBtn acts on
    /// the guid and flag stored at the end, so this must run before OK is pressed.
    /// </summary>
    public void SetBaseInfo(string vName, int vMenPai, int vLevel, long vGuid, Boolean vIsAdd, int vSex)
    {
        // The labels switch only when they are exactly in the other mode's state. Add mode shows
        // the add label and hides delete and warning; delete mode does the reverse. Any other mix
        // is left unchanged.
        if (vIsAdd)
        {
            if (!m_AddLabel.activeSelf && m_DelLabrl.activeSelf && m_WarmLabel.activeSelf)
            {
                m_AddLabel.SetActive(true);
                m_DelLabrl.SetActive(false);
                m_WarmLabel.SetActive(false);
            }
        }
        else
        {
            if (m_AddLabel.activeSelf && !m_DelLabrl.activeSelf && !m_WarmLabel.activeSelf)
            {
                m_AddLabel.SetActive(false);
                m_DelLabrl.SetActive(true);
                m_WarmLabel.SetActive(true);
            }
        }

        GameManager.Instance.SetHeadIcon(m_HeadIcon, vMenPai, vSex);

        // The sect is divided by ten. For example, 23 gives 23/10 - 1 = 1, which selects
        // Roleicon_02_2. Values 10 to 49 map onto the four entries.
        int proindex = vMenPai / 10 - 1;
        m_ProfessionIcon.spriteName = m_professionIcons[proindex];

        m_NameLabel.text = vName;

        // Levels above 350 show the peak marker with the excess: 362 displays 12, with the label
        // moved by levelObjOff. A level of 350 or below shows the plain level at the origin.
        int dianfengLvl = 350;
        if (vLevel > dianfengLvl)
        {
            m_DianFengLvl.SetActive(true);
            m_LevelLabel.text = (vLevel - dianfengLvl).ToString();
            m_LevelLabel.transform.localPosition = levelObjOff;
        }
        else
        {
            m_DianFengLvl.SetActive(false);
            m_LevelLabel.text = vLevel.ToString();
            m_LevelLabel.transform.localPosition = Vector3.zero;
        }

        m_FriendGuid = vGuid;
        m_Flag = vIsAdd;
    }

    private void CancleUIBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        AddAndProcessCoroutine(CloseUI());
    }

    public void CloseUIBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);

        AddAndProcessCoroutine(CloseUI());
    }

    /// <summary>
    /// Waits 0.1 seconds, then closes the UI through UIManager.CloseUI.
    /// </summary>
    IEnumerator CloseUI()
    {
        yield return new WaitForSeconds(0.1f);
        UIManager.CloseUI(96);
    }

    public void OkBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        AddAndProcessCoroutine(OkBtn());
    }
    /// <summary>
    /// A guid of 0 means there is no target. In that case only an error is logged, and the dialog
    /// stays open.
    /// </summary>
    IEnumerator OkBtn()
    {
        yield return new WaitForSeconds(0.1f);
        if (m_FriendGuid != 0)
        {
            // FriendManager's selection is cleared before either branch runs.
            GameManager.gameManager.FriendManager.SetAllSelectFalse();
            if (m_Flag)
            {
                // The blacklist is checked before friendship, so a blacklisted player gets tip
                // 2726 even if also a friend. Only a player in neither list is added as a friend
                // and a recent contact. The dialog closes in all three cases.
                if (GameManager.gameManager.FriendManager.IsBlackList(m_FriendGuid))
                {
                    MessageTipManager.ShowTips(2726);
                }
                else if (GameManager.gameManager.FriendManager.IsFriend(m_FriendGuid))
                {
                    MessageTipManager.ShowTips(1662250);
                }
                else
                {
                    GameManager.gameManager.FriendManager.AddFriend(m_FriendGuid);
                    GameManager.gameManager.FriendManager.AddRecent(m_FriendGuid, false);
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateFriend);
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateRecent);
                }

                AddAndProcessCoroutine(CloseUI());
            }
            else
            {
                // After the delete, the events refresh both lists, close the send-message panel,
                // and show the system message panel and the friend notice.
                GameManager.gameManager.FriendManager.DelFriend(2, m_FriendGuid);

                CEventManager.Instance.FireEvent(EEventType.Event_UpdateFriend);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateRecent);

                CEventManager.Instance.FireEvent(EEventType.Event_CloseSendMessagePanel);
                CEventManager.Instance.FireEvent(EEventType.Event_ShowSystemMessagePanel);
                CEventManager.Instance.FireEvent(EEventType.Event_ShowFriendNotice);

                AddAndProcessCoroutine(CloseUI());
            }
        }
        else
        {
            LogModule.ErrorLog("AddOrDelPanelLogic.CloseUIBtnOnClick Guid is Null");
        }
    }
    /// <summary>
    /// Local offset for the level label while the peak marker is visible.
    /// </summary>
    private Vector3 levelObjOff = new Vector3(32, 0, 0);
}
