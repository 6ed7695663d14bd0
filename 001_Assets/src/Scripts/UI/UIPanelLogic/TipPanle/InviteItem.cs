/*
 * Fills one invite entry, either a team invite or a guild invite, from a server message and
 * answers it. InitItem_Team or InitItem_Guild binds the labels, level badge and head icon and
 * records the type and message. The OK and cancel buttons then send acceptance or refusal through
 * TeamManager or GuildManager, pass the message to the matching FuncEventManager list update, hide
 * the entry, and fire Event_CheckTipInvite and Event_UpdateTipInviteList.
 */
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

public class InviteItem : ComponentBase
{
    private UISprite m_HeadIcon;
    private UILabel m_Level;
    private UILabel m_Target;
    private UILabel m_DisplayLabel;

    private GC_TeamInvite m_Msg;

    private GC_InviteGuildToPlayer_Ret m_MsgGuild;

    // 3 多人隊伍申請邀请, 4 公会入帮邀请, 5 交易貨币邀请
    private int m_Type = -1;

    /// <summary>
    /// Level badge sprites: the first marks levels above 350, the second all others.
    /// </summary>
    private string DianFengLvl = "DianFengLvl_00";
    private string NormalLvl = "DianFengLvl_01";

    public override void OnDestroy()
    {
        base.OnDestroy();
    }
    public void InitItem_Team(int nType, GC_TeamInvite vMsg)
    {
        InitObj();
        m_Type = nType;
        m_Msg = vMsg;
        string displayStr = "";
        // Defaults used when the sender is not found in the team or neither message field is set:
        // level 1, MP_DALI, sex 1.
        int targetLv = 1;
        int menpai = (int)MenPaiType.MP_DALI;
        int sex = 1;
        StringBuilder sb = MyStrBuilder.Get();

        // A set sender guid means the sender is looked up in TeamManager; otherwise a set team
        // target builds a target line from the platform name and the minimum to maximum level
        // range.
        if (vMsg.SenderGuidSpecified)
        {
            string senderName = "";
            TeamMemberUnit member = GameManager.gameManager.TeamManager.GetMemberByGuid(vMsg.SenderGuid);
            if (member != null)
            {
                senderName = member.Name;
                targetLv = member.Level;
                menpai = member.MenPai;
                sex = member.Sex;
            }
            displayStr = StrDictionary.GetClientDictionaryString(1010, senderName, vMsg.UserName);
        }
        else if (vMsg.TeamTargetIdSpecified)
        {
            sb.Append(StrDictionary.GetClientDictionaryString(1662248));
            FB_TeamPlatform fb = FB_TeamPlatformProvider.Instance.GetDataById(vMsg.TeamTargetId);
            if (fb!=null)
            {
                sb.Append(fb.Name);
            }
            sb.Append(" (");
            sb.Append(Utils.GetLvlString(vMsg.MinLimit, true));
            sb.Append(Utils.Ji);
            sb.Append("—");
            sb.Append(Utils.GetLvlString(vMsg.MaxLimit, true));
            sb.Append(Utils.Ji);
            sb.Append(") ");

            targetLv = vMsg.Level;
            menpai = vMsg.MenPai;
            displayStr = StrDictionary.GetClientDictionaryString(1009, vMsg.UserName);
            sex = vMsg.Sex;
        }

        // ToString must run before the builder goes back to MyStrBuilder; if neither field was
        // set, the target line is empty.
        string targetStr = sb.ToString();

        MyStrBuilder.Recycle(sb);


        // UI顯示相關
        UIManager.SetLabel(m_DisplayLabel, displayStr);
        UIManager.SetLabel(m_Target, targetStr);

        // Levels above 350 are shown relative to 350 with the DianFeng badge: 380 shows 30, while
        // 350 shows 350 with the normal badge.
        bool isDianFeng = targetLv > 350;

        UIManager.SetLabel(m_Level, isDianFeng ? (targetLv - 350).ToString() : targetLv.ToString());
        var lvlTrans = m_Level.transform.Find("Sprite");
        if (lvlTrans != null)
        {
            UIManager.SetSprite(lvlTrans.GetComponent<UISprite>(), isDianFeng ? DianFengLvl : NormalLvl);
        }

        GameManager.Instance.SetHeadIcon(m_HeadIcon, menpai, sex);
    }

    private void InitObj()
    {


        // Entries are positional: labels 0, 1 and 2 are level, target and display text; button 0
        // accepts and button 1 refuses.
        AttributeList tAttrList = GetAttrList();
        //Label
        List<UILabel> mLabelList = tAttrList.m_lstLabel;
        m_Level = mLabelList[0];
        m_Target = mLabelList[1];
        m_DisplayLabel = mLabelList[2];

        //Sprite
        m_HeadIcon = tAttrList.m_lstSprite[0];

        //Button
        EventDelegate.Add(tAttrList.m_lstUIButton[0].onClick, OkBtnOnClick);
        EventDelegate.Add(tAttrList.m_lstUIButton[1].onClick, CanelBtnOnClick);
    }

    public void InitItem_Guild(int nType, GC_InviteGuildToPlayer_Ret vMsg)
    {
        InitObj();
        m_Type = nType;
        m_MsgGuild = vMsg;
        string displayStr = "";
        string targetStr = "";
        int Level = 1;
        int menpai = (int)MenPaiType.MP_DALI;
        int sex = 1;



        // Guild invites have no target line, so null is passed to SetLabel.
        targetStr = null;
        displayStr = StrDictionary.GetClientDictionaryString(3257,vMsg.Name,vMsg.GuildName);
        Level = vMsg.Level;
        menpai = vMsg.MemPai;



        // UI顯示相關
        UIManager.SetLabel(m_DisplayLabel, displayStr);
        UIManager.SetLabel(m_Target, targetStr);

        bool isDianFeng = Level > 350;

        UIManager.SetLabel(m_Level, isDianFeng ? (Level - 350).ToString() : Level.ToString());
        var lvlTrans = m_Level.transform.Find("Sprite");
        if (lvlTrans != null)
        {
            UIManager.SetSprite(lvlTrans.GetComponent<UISprite>(), isDianFeng ? DianFengLvl : NormalLvl);
        }

        sex = vMsg.Sex;
        GameManager.Instance.SetHeadIcon(m_HeadIcon, menpai, sex);
    }

    public void ItemBtnOnClcik()
    {
        // Only team invites react to a click on the entry itself, by opening the invite board;
        // other types do nothing.
        switch (m_Type)
        {
            case (int)OperObjType.EObjType_TeamGroup: // 多人組隊申請
                {
                    GameManager.gameManager.TeamManager.ShowInviteBoard(m_Msg);
                    break;
                }
            case (int)OperObjType.EObjType_Pay: // 交易貨幣申請
                {
                    break;
                }
        }
    }

    public void OkBtnOnClick()
    {
        switch (m_Type)
        {
            case (int)OperObjType.EObjType_TeamGroup: // 多人組隊申請
                {
                    // The answer goes to the manager first, then the same message is passed to
                    // FuncEventManager's matching UpdateCurList call.
                    GameManager.gameManager.TeamManager.ReturnAcceptInvite(m_Msg);
                    GameManager.gameManager.FuncEventManager.UpdateCurList_Team(m_Msg);
                    break;
                }
            case (int)OperObjType.EObjType_Pay: // 交易貨幣申請
                {
                    break;
                }
            case (int)OperObjType.EObjType_GuildInvite: // 公会入帮邀请
                {
                    GameManager.gameManager.GuildManager.SendAgreeJoinGuildMsg(m_MsgGuild.GuildId, m_MsgGuild.PlayerId, true);
                    GameManager.gameManager.FuncEventManager.UpdateCurList_Guild(m_MsgGuild);
                    break;
                }
        }
        // The Unity object check skips hiding when the entry has already been destroyed.
        if (gameObject && gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckTipInvite);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateTipInviteList);
    }

    public void CanelBtnOnClick()
    {
        // RefuseInvite already sends the refusal and hides the entry; only team refusals show tip
        // 1060.
        RefuseInvite();
        if (m_Type == (int)OperObjType.EObjType_TeamGroup)
            MessageTipManager.ShowTips(1060);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckTipInvite);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateTipInviteList);
    }
    public void RefuseInvite()
    {
        switch (m_Type)
        {
            case (int)OperObjType.EObjType_TeamGroup: // 多人組隊申請
                {
                    GameManager.gameManager.TeamManager.ReturnRefuseInvite(m_Msg);
                    GameManager.gameManager.FuncEventManager.UpdateCurList_Team(m_Msg);
                    break;
                }
            case (int)OperObjType.EObjType_Pay: // 交易貨幣申請
                {
                    break;
                }
            case (int)OperObjType.EObjType_GuildInvite: // 公会入帮邀请
                {
                    GameManager.gameManager.GuildManager.SendAgreeJoinGuildMsg(m_MsgGuild.GuildId, m_MsgGuild.PlayerId, false);
                    GameManager.gameManager.FuncEventManager.UpdateCurList_Guild(m_MsgGuild);
                    break;
                }
        }
        if (gameObject && gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }
}
