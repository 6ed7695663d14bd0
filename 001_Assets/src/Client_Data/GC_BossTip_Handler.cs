/*
 * Shows a boss tip. It formats dictionary text by nIdString with optional capital and dividend
 * values, picks a sound for four specific string ids, and opens the boss tip window when a boss id
 * is given. The same text is always sent toward local Notice chat, under a sender name taken from
 * role, fake-object or dictionary data.
 */
using Shark;
using Games.GlobeDefine;
using AssetPipeline;
using Google.ProtocolBuffers;
using UnityEngine;

public class GC_BossTip_Handler
{
    public static void Execute(object msg)
    {
        GC_BossTip vMsg = msg as GC_BossTip;
        if (null == vMsg)
        {
            return;
        }

        string vIdString = vMsg.nIdString.ToString();

        string vString = null;
        // Dividend takes priority, and Capital is passed alongside it even when only Dividend is
        // specified.
        if (vMsg.DividendSpecified)
        {
            vString = StrDictionary.GetClientDictionaryString_WithNameSex(vMsg.nIdString, new object[] {vMsg.Capital.ToString(), vMsg.Dividend.ToString()});
        }
        else if (vMsg.CapitalSpecified)
        {
            vString = StrDictionary.GetClientDictionaryString_WithNameSex(vMsg.nIdString, new object[] {vMsg.Capital.ToString()});
        }
        else
        {
            vString = StrDictionary.GetClientDictionaryString_WithNameSex(vMsg.nIdString);
        }

        // A value of -1 means no sound. Only the four listed string ids map to a sound id.
        int nSoundId = -1;
        if (vMsg.nIdString == 101000)
            nSoundId = 52071;
        if (vMsg.nIdString == 101001)
            nSoundId = 52072;
        if (vMsg.nIdString == 101002)
            nSoundId = 52073;
        if (vMsg.nIdString == 101003)
            nSoundId = 52074;

        // With a boss id, the relife, popup and tip UIs are closed before the boss window opens
        // with its text and sound.
        if (vMsg.nIdBossSpecified)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_CloseRelifeUI);
            string vIdBoss = vMsg.nIdBoss.ToString();

            UIManager.Instance().CloseAllPopUI();

            UIManager.CloseAllTipUI();
            UIManager.ShowUI(UIName.BossTipWindow, (bool bSync, object[] vParams) =>
            {
                CEventManager.Instance.FireEvent(EEventType.Event_InitBossTips, vMsg.nIdBoss, vString, nSoundId);
            });
        }


        //添加本地聊天
        EChannalType vChatType = EChannalType.Notice;
        // A positive boss role id uses that role's name, and no chat line is added when its data
        // is missing. Otherwise the dictionary default name is replaced by the model name reached
        // through the fake-object table.
        if (vMsg.BossRoleBaseId > 0)
        {
            var vRoleData = FB_RoleBaseAttrProvider.Instance.GetDataById(vMsg.BossRoleBaseId);
            if (null != vRoleData)
            {
                GameManager.gameManager.ChatManager.AddLocalChat(vChatType, vString, vRoleData.Name);
            }
        }
        else
        {
            string vName = StrDictionary.GetClientDictionaryString(1672014);
            if (vMsg.nIdBossSpecified)
            {
                var vFakeData = FB_FakeObjectProvider.Instance.GetDataById(vMsg.nIdBoss);
                if(null != vFakeData)
                {
                    var vCharData = FB_CharModelProvider.Instance.GetDataById(vFakeData.CharModelId);
                    if(null != vCharData)
                    {
                        vName = vCharData.Name;
                    }
                }
            }
            GameManager.gameManager.ChatManager.AddLocalChat(vChatType, vString, vName);
        }

    }

}
