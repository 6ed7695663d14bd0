/*
 * The alert content is always added to the local system chat with a localized sender label. UI 175
 * is then shown, and once loaded it receives a text through Event_InitSystemTips. If the alert
 * names an attacker, the main player selects that object as target.
 */
using System;
using Games.LogicObj;

internal class GC_ShowAlertTip_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_ShowAlertTip gcInfo = msg as Shark.GC_ShowAlertTip;
		if (gcInfo == null)
		{
			return;
		}
		string str = gcInfo.content;
		GameManager.gameManager.ChatManager.AddLocalChat(Shark.EChannalType.CHAT_TYPE_SYSTEM, str, StrDictionary.GetClientDictionaryString(1672014, new object[0]), null);
        // In scene 52, one specific alert, matched against dictionary entry 2003070, is shown in
        // the popup as entry 2010515 instead. The chat line keeps the original text.
        if (GameManager.gameManager.RunningScene == 52 && str.Equals(StrDictionary.GetClientDictionaryString(2003070, new object[0])))
        {
            UIManager.ShowUI(175, (bool bSync, object[] vParams) => {
                CEventManager.Instance.FireEvent(EEventType.Event_InitSystemTips, 1, StrDictionary.GetClientDictionaryString(2010515, new object[0]), null);
            }, new object[0]);
        }
        else
        {
		    // The lambda captures str, so the popup shows this message's text even though it runs
		    // after the UI has loaded.
		    UIManager.ShowUI(175, (bool bSync, object[] vParams) => {CEventManager.Instance.FireEvent(EEventType.Event_InitSystemTips, 1, str, null);}, new object[0]);
		}
        if (gcInfo.attackerObjIdSpecified)
        {
            Singleton<ObjManager>.Instance.MainPlayer.OnSelectTarget(Singleton<ObjManager>.GetInstance().FindObjCharacterInScene(gcInfo.attackerObjId), true);
        }
    }
}
