/*
 * Shows a boss roll-call notice. The text comes from the client dictionary by nIdString, and the
 * user name is substituted when present. The text is added as a local Notice chat line and then
 * shown in BossTipWindow.
 */
using Shark;
using Games.GlobeDefine;
using AssetPipeline;
using Google.ProtocolBuffers;
using UnityEngine;

public class GC_BossCallTheRoll_Handler
{
    public static void Execute(object msg)
    {
        GC_BossCallTheRoll vMsg = msg as GC_BossCallTheRoll;
        if (null == vMsg)
        {
            return;
        }

        string vIdString = vMsg.nIdString.ToString();


        string vString = null;



        if (vMsg.UserNameSpecified)
        {
            vString = StrDictionary.GetClientDictionaryString_WithNameSex(vMsg.nIdString, new object[] { vMsg.UserName });
        }
        else
        {
            vString = StrDictionary.GetClientDictionaryString_WithNameSex(vMsg.nIdString);
        }



        //添加本地聊天
        EChannalType vChatType = EChannalType.Notice;

        GameManager.gameManager.ChatManager.AddLocalChat(vChatType, vString, StrDictionary.GetClientDictionaryString(1672014));


        // The tip event fires in the ShowUI callback, so the window is loaded before its text is
        // set.
        UIManager.ShowUI(UIName.BossTipWindow, (bool bSync, object[] vParams) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitSystemTips, (int)1, vString);
        });


    }

}
