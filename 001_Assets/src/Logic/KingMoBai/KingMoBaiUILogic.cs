/*
 * Drives the king worship panel opened on a selected king NPC. Awake binds the widgets from the
 * attribute list and fills the quick-message texts. It then reads the king from the main player's
 * current target and shows its rank icons, names, declaration text and a rendered avatar texture.
 * While enabled, the panel listens for king-message updates and rebuilds the message list on each
 * one. Every frame it refreshes the worship cooldown label and flips the input label's pivot when
 * its width crosses 360. The worship button sends typed text only inside the activity window and
 * outside the cooldown, with m_bIsCD written by Update and read by the button.
 */
using UnityEngine;
using Games.LogicObj;
using Shark;
using System.Collections.Generic;
using Games.GlobeDefine;
using GameDefine;
using Games.GameModes;
using hotfix.Object;
using System.Text;
using Games.AutoFight;
using Games.MessageTipSystem;
using Games.Skill_New;
using Games.Asset;

public class KingMoBaiUILogic:ComponentBase
{
    private UITexture m_RankTitleIcon;
    private UISprite m_RankNumIcon;
    private UILabel m_GuildName;
    private UILabel m_PlayerName;
    private UITexture m_MainTex;
    private UILabel m_XuanYan;
    private UIScrollView m_MsgScrollView;
    private UITable m_MsgTable;
    private GameObject m_MoBaiMessageItemObj;
    private GameObject itemRoot01;
    private UIInput m_KingMessage;
    private UILabel m_KingMsgLabel;
    private GameObject m_QuickMsgPanel;
    private GameObject m_QuickMsgRoot;
    private GameObject m_CDIcon;
    private UILabel m_CDLabel;

    /// <summary>
    /// Both arrays are indexed by king rank, role base ID modulo 10, so only ranks 0 to 2 have
    /// entries; the title names are texture paths under the KingMoBai folder.
    /// </summary>
    private string[] m_NumIcons = new string[] { "paiming_01", "paiming_02", "paiming_03" };
    private string[] m_TitleIcons = new string[] { "kingmobai_06", "kingmobai_03", "kingmobai_10" };
    private AttributeList m_AttriList;

    private Obj_NPC m_King;
    private Games.FakeObject.FakeObject m_FakeObject;
    /// <summary>
    /// Rank of the shown king, from 0 to 2. It stays -1 when no usable king was found, and m_King
    /// is then null as well.
    /// </summary>
    private int m_KingIndex = -1;
    /// <summary>
    /// Written by UpdateCDTime every frame and read by MoBaiBtnOnClick, which refuses to send while
    /// it is true.
    /// </summary>
    private bool m_bIsCD = false;
    /// <summary>
    /// Remembers which pivot the input label currently has, so ChangePos runs only when the width
    /// crosses 360 rather than on every frame.
    /// </summary>
    private bool m_IsPosRight = false;

    public override void Awake()
    {
        // This node is passed to NGUITools.HideChildren and GetChild together with the message
        // table in UpdateKingMessage.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        // Order matters here. InitAttr fills every widget field that InitQuickMsg and InitKing
        // use. InitKing must set m_King before OnEnable calls UpdateKingMessage, or the list stays
        // empty until the next update event.
        InitAttr();
        InitQuickMsg();
        InitKing();
        // OnEnable and Start are called directly here, so the first message list and the avatar
        // display are set up as part of Awake.
        OnEnable();
        Start();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void Start()
    {
        if (m_FakeObject != null)
            m_FakeObject.ShowFakeObj();
    }
    public override void OnEnable()
    {
        // Fills the list once, then the event handler keeps it current. OnDisable removes the same
        // delegate, so a disabled panel no longer rebuilds its rows.
        UpdateKingMessage();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateKingMessage, UpdateKingMessage);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateKingMessage, UpdateKingMessage);
        if (m_FakeObject != null)
            m_FakeObject.HideFakeObj(false);
    }
    public override void OnDestroy()
    {
        if (m_FakeObject != null)
            m_FakeObject.HideFakeObj(true);
    }

    public override void Update()
    {
        UpdateCDTime();
        ChangeInputLabelPos();
    }
    /// <summary>
    /// The label switches to the right pivot when its width reaches 360 and back when it drops
    /// below 360. With the right pivot at x 178 the right edge stays fixed and longer text grows
    /// leftward: a 400-wide label spans -222 to 178. With the left pivot at -178, a 360-wide label
    /// would span -178 to 182.
    /// </summary>
    private void ChangeInputLabelPos()
    {
        if (!m_IsPosRight)
        {
            if (m_KingMsgLabel.width >= 360)
            {
                m_IsPosRight = true;
                ChangePos(m_IsPosRight);
            }
        }
        else
        {
            if (m_KingMsgLabel.width < 360)
            {
                m_IsPosRight = false;
                ChangePos(m_IsPosRight);
            }

        }

    }
    private void ChangePos(bool right)
    {
        if (right)
        {
            m_KingMsgLabel.pivot = UIWidget.Pivot.Right;
            m_KingMsgLabel.transform.localPosition = new Vector3(178, 0, 0);
        }
        else
        {
            m_KingMsgLabel.pivot = UIWidget.Pivot.Left;
            m_KingMsgLabel.transform.localPosition = new Vector3(-178, 0, 0);
        }


       
    }
    /// <summary>
    /// Only a main-player target that is a king-type NPC with avatar data is accepted. Any other
    /// case returns with m_King null, so the cooldown and message updates do nothing.
    /// </summary>
    private void InitKing()
    {
        Obj_Character obj = ObjManager.Instance.MainPlayer.SelectTarget;
        if (obj == null)
            return;
        if (obj.ObjType != GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
            return;

        Obj_NPC npc = obj as Obj_NPC;
        if (npc.NPCType != NPCType.NPCTYPE_KING)
            return;
        if (npc.m_KingAvatarData == null)
            return;

        m_King = npc;
        // For example, a RoleBaseID of 1002 gives index 2, which selects declaration string 9212
        // below and cooldown 40004 in UpdateCDTime.
        m_KingIndex = npc.BaseAttr.RoleBaseID % 10;

        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/KingMoBai/" + m_TitleIcons[npc.RoleBaseId % 10], m_RankTitleIcon));
        m_RankNumIcon.spriteName = m_NumIcons[npc.RoleBaseId % 10];

        m_GuildName.text = npc.m_KingAvatarData.GuildName;
        m_PlayerName.text = npc.m_KingAvatarData.Name;
        InitFakeObj(npc);
        switch(m_KingIndex)
        {
            case 0:
                // Any "Nil" or "nil" substrings are removed from the dictionary text before it is
                // shown. An index outside 0 to 2 leaves the label unchanged.
                m_XuanYan.text = StrDictionary.GetClientDictionaryString(9208).Replace("Nil","").Replace("nil","");
                break;
            case 1:
                m_XuanYan.text = StrDictionary.GetClientDictionaryString(9210).Replace("Nil", "").Replace("nil", "");
                break;
            case 2:
                m_XuanYan.text = StrDictionary.GetClientDictionaryString(9212).Replace("Nil", "").Replace("nil", "");
                break;
        }


    }

    /// <summary>
    /// Every index must match the order of entries in this component's attribute list. Buttons 3 to
    /// 6 are the four quick messages, and button 7 closes the quick panel.
    /// </summary>
    private void InitAttr()
    {
        m_AttriList = GetAttrList();
        m_MsgScrollView = m_AttriList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_MsgTable = m_AttriList.m_lstGameObj[1].GetComponent<UITable>();
        m_MoBaiMessageItemObj = m_AttriList.m_lstGameObj[2];
        m_KingMessage = m_AttriList.m_lstGameObj[3].GetComponent<UIInput>();
        m_QuickMsgPanel = m_AttriList.m_lstGameObj[4].gameObject;
        m_QuickMsgRoot = m_AttriList.m_lstGameObj[5].gameObject;
        m_CDIcon = m_AttriList.m_lstGameObj[6].gameObject;

        m_GuildName = m_AttriList.m_lstLabel[0];
        m_PlayerName = m_AttriList.m_lstLabel[1];
        m_KingMsgLabel = m_AttriList.m_lstLabel[2];
        m_CDLabel = m_AttriList.m_lstLabel[3];
        m_XuanYan = m_AttriList.m_lstLabel[4];

        m_RankNumIcon = m_AttriList.m_lstSprite[0];

        m_MainTex = m_AttriList.m_lstTexture[0];
        m_RankTitleIcon = m_AttriList.m_lstTexture[1];

        m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
        m_AttriList.m_lstUIButton[1].onClick.Add(new EventDelegate(QuickBtnOnClick));
        m_AttriList.m_lstUIButton[2].onClick.Add(new EventDelegate(MoBaiBtnOnClick));
        m_AttriList.m_lstUIButton[3].onClick.Add(new EventDelegate(Quick0BtnOnClick));
        m_AttriList.m_lstUIButton[4].onClick.Add(new EventDelegate(Quick1BtnOnClick));
        m_AttriList.m_lstUIButton[5].onClick.Add(new EventDelegate(Quick2BtnOnClick));
        m_AttriList.m_lstUIButton[6].onClick.Add(new EventDelegate(Quick3BtnOnClick));
        m_AttriList.m_lstUIButton[7].onClick.Add(new EventDelegate(CloseQuickPanel));
        m_AttriList.m_lstUIButton[8].onClick.Add(new EventDelegate(HelpBtnOnClick));
    }

    private void InitFakeObj(Obj_NPC vNpc)
    {
        Shark.SMDKingAvatarData data = vNpc.m_KingAvatarData;
        if (data == null)
            return;
        // The lookup chain goes from avatar data to skin by cloth unit id to model by the skin's
        // model id. A missing entry at any step returns silently, leaving m_FakeObject and the
        // main texture as they were.
        FB_PlayerSkinBase skin = FB_PlayerSkinBaseProvider.Instance.GetDataById(data.ClothAvatarUnit.Id);
        if (skin == null)
            return;
        FB_CharModel model = FB_CharModelProvider.Instance.GetDataById(skin.ModelID);
        if (model == null)
            return;
        // The fake object is created once and reused on later calls.
        if (m_FakeObject == null)
            m_FakeObject = new Games.FakeObject.FakeObject();
        // MenPai / 10 is integer division. For example, MenPai 23 and Sex 1 give 9000 + 2 * 100 +
        // 1 = 9201.
        int id = 9000 + data.MenPai / 10 * 100 + data.Sex;
        m_FakeObject.initFakeObject(id, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.KingNpc, -1, data.WingId, data.MenPai, data.StartNum, -1, -1, -1,
             Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow, null, data.KneadFaceFinalData, -1, -1);
        
        // The main texture shows the target texture of the camera on the active scene's
        // fake-object root.
        m_MainTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
    }
    /// <summary>
    /// Reads this king's messages from the chat manager by guid. With no king, a null list or zero
    /// messages, it returns without touching the rows already shown.
    /// </summary>
    private void UpdateKingMessage()
    {
        if (m_King != null && m_King.m_KingAvatarData != null)
        {
            List<SMDKingMsgUnit> lst = GameManager.gameManager.ChatManager.GetKingMsgByGuid(m_King.m_KingAvatarData.Guid);
            if (lst != null && lst.Count > 0)
            {
                // Existing rows are hidden first, then GetChild supplies one row per message from
                // the template item.
                NGUITools.HideChildren(m_MsgTable, itemRoot01, 0);
                for (int i = 0; i < lst.Count; ++i)
                {
                    GameObject kingMsgItemObj = NGUITools.GetChild(m_MsgTable.gameObject, itemRoot01, m_MoBaiMessageItemObj);

                    // A nonzero VIP level shows the VIP tag and moves the name from x 56 to x 98.
                    // The tag text is written even when the tag is hidden.
                    if (lst[i].VIPLvl != 0)
                    {
                        kingMsgItemObj.transform.Find("VIP").gameObject.SetActive(true);
                        kingMsgItemObj.transform.Find("Name").localPosition = new Vector3(98, -24, 0);
                    }
                    else
                    {
                        kingMsgItemObj.transform.Find("VIP").gameObject.SetActive(false);
                        kingMsgItemObj.transform.Find("Name").localPosition = new Vector3(56, -24, 0);
                    }

                    kingMsgItemObj.transform.Find("VIP").GetComponent<UILabel>().text = "V" + lst[i].VIPLvl;
                    kingMsgItemObj.transform.Find("Name").GetComponent<UILabel>().text = lst[i].UserName;
                    kingMsgItemObj.transform.Find("Message").GetComponent<UILabel>().text = lst[i].Message;
                }
                // Reposition lays out the rows after their text has changed, and ResetPosition
                // moves the scroll view back to its start.
                m_MsgTable.Reposition();
                m_MsgScrollView.ResetPosition();
            }
        }
    }

    /// <summary>
    /// Each branch reads its own cooldown id for ranks 0, 1 and 2. Milliseconds are cut to whole
    /// seconds, so less than 1000 ms left counts as ready. The display adds one: 2500 ms becomes 2
    /// and shows 3.
    /// </summary>
    private void UpdateCDTime()
    {
        if (m_King == null)
            return;


        StringBuilder sb = MyStrBuilder.Get();
        if (m_KingIndex == 0)
        {
            int left = GameManager.gameManager.PlayerDataPool.CoolDownData.GetCdTimeLeft(40002)/1000;
            if (left > 0)
            {
                m_bIsCD = true;
                if (!m_CDIcon.activeSelf)
                    m_CDIcon.SetActive(true);
                sb.Append(StrDictionary.GetClientDictionaryString(1662267));
                sb.Append(left + 1);
                sb.Append(")");
            }
            else
            {
                if (m_CDIcon.activeSelf)
                    m_CDIcon.SetActive(false);
                m_bIsCD = false;
                sb.Append(StrDictionary.GetClientDictionaryString(9216));
            }
        }
        else if (m_KingIndex == 1)
        {
            int left = GameManager.gameManager.PlayerDataPool.CoolDownData.GetCdTimeLeft(40003)/1000;
            if (left > 0)
            {
                m_bIsCD = true;
                if (!m_CDIcon.activeSelf)
                    m_CDIcon.SetActive(true);
                sb.Append(StrDictionary.GetClientDictionaryString(1662267));
                sb.Append(left + 1);
                sb.Append(")");
            }
            else
            {
                if (m_CDIcon.activeSelf)
                    m_CDIcon.SetActive(false);
                m_bIsCD = false;
                sb.Append(StrDictionary.GetClientDictionaryString(9216));
            }
        }
        else if (m_KingIndex == 2)
        {
            int left = GameManager.gameManager.PlayerDataPool.CoolDownData.GetCdTimeLeft(40004)/1000;
            if (left > 0)
            {
                m_bIsCD = true;
                if (!m_CDIcon.activeSelf)
                    m_CDIcon.SetActive(true);
                sb.Append(StrDictionary.GetClientDictionaryString(1662267));
                sb.Append(left + 1);
                sb.Append(")");
            }
            else
            {
                m_bIsCD = false;
                if (m_CDIcon.activeSelf)
                    m_CDIcon.SetActive(false);
                sb.Append(StrDictionary.GetClientDictionaryString(9216));
            }
        }

       

        // The result is empty only when m_KingIndex matches no branch, and the label then keeps
        // its previous text.
        string tmp = sb.ToString();
        MyStrBuilder.Recycle(sb);
        if (!string.IsNullOrEmpty(tmp))
            m_CDLabel.text = tmp;
    }

    /// <summary>
    /// Child i of the quick-message root shows dictionary string 9200 + i. The first four children
    /// therefore show the same strings that Quick0BtnOnClick to Quick3BtnOnClick put into the
    /// input.
    /// </summary>
    private void InitQuickMsg()
    {
        for (int i = 0; i < m_QuickMsgRoot.transform.childCount; ++i)
        {
            m_QuickMsgRoot.transform.GetChild(i).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(9200 + i);
        }
    }

    public void Quick0BtnOnClick()
    {
        m_KingMessage.value = StrDictionary.GetClientDictionaryString(9200);
        CloseQuickPanel();
    }
    public void Quick1BtnOnClick()
    {
        m_KingMessage.value = StrDictionary.GetClientDictionaryString(9201);
        CloseQuickPanel();
    }
    public void Quick2BtnOnClick()
    {
        m_KingMessage.value = StrDictionary.GetClientDictionaryString(9202);
        CloseQuickPanel();
    }
    public void Quick3BtnOnClick()
    {
        m_KingMessage.value = StrDictionary.GetClientDictionaryString(9203);
        CloseQuickPanel();
    }
    /// <summary>
    /// Checks run in this order: activity 46 must be open, the cooldown must be over, and the input
    /// must be non-empty and differ from dictionary string 2010328. Each failed check shows its own
    /// tip.
    /// </summary>
    public void MoBaiBtnOnClick()
    {
        if (!ActivityUtils.IsActivityTime(46))
        {
            MessageTipManager.ShowTips(1662272);
            return;
        }

        if (m_bIsCD)
        {
            MessageTipManager.ShowTips(1662269);
            return;
        }
        if (!string.IsNullOrEmpty(m_KingMessage.value) && !m_KingMessage.value.Equals(StrDictionary.GetClientDictionaryString(2010328)))
        {
            if (m_King.m_KingAvatarData != null)
            {
                CG_KingMessage_Ask msg = new CG_KingMessage_Ask();
                msg.Type = 3;
                msg.KingGuid = m_King.m_KingAvatarData.Guid;
                // The text passes through ChatTool.CheckShieldString for the king-message channel
                // before it is sent. The message also carries the type 3 and the current rank
                // index.
                string tmp = ChatTool.CheckShieldString(m_KingMessage.value, null, EChannalType.ECT_KingMessage, false);
                msg.Message = tmp;
                msg.KingIndex = m_KingIndex;
                NetworkSystem.Instance.SendMessage(msg);
                // The input is cleared only after a send. Without avatar data nothing is sent and
                // no tip is shown.
                m_KingMessage.value = string.Empty;
            }
        }
        else
        {
            MessageTipManager.ShowTips(2100000);
        }
    }
    /// <summary>
    /// Uses the same activity-time check as the worship button before opening the quick-message
    /// panel.
    /// </summary>
    public void QuickBtnOnClick()
    {
        if (!ActivityUtils.IsActivityTime(46))
        {
            MessageTipManager.ShowTips(1662272);
            return;
        }
        m_QuickMsgPanel.SetActive(true);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }
    public void CloseQuickPanel()
    {
        m_QuickMsgPanel.SetActive(false);
    }

    public void HelpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(9205).Replace("\\n","\n"),
            StrDictionary.GetClientDictionaryString(9204), NGUIText.Alignment.Left);
    }

    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(298, true, false, null);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
    }
}
