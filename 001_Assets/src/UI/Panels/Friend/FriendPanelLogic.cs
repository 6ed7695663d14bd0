using UnityEngine;

/// <summary>
/// 好友界面（FriendPanel）的好友页：页里带一个私聊面板（子物体 SendMessagePanel，逻辑 SendMessagePanelLogic），
/// FriendPanel 把表情面板交给它（m_SendMessageLogic.EmotionPanel），切页时让本页收起私聊面板（HideSendMessageObj）。
/// </summary>
public class FriendPanelLogic : ComponentBase
{
	public SendMessagePanelLogic m_SendMessageLogic;

	private GameObject m_SendMessageObj;

	public override void Awake()
	{
		Transform send = transform.Find("SendMessagePanel");
		if (send != null)
		{
			m_SendMessageObj = send.gameObject;
			m_SendMessageLogic = CheckAndAddComp<SendMessagePanelLogic>(m_SendMessageObj, false);
		}
	}

	/// <summary>收起私聊面板</summary>
	public void HideSendMessageObj()
	{
		if (m_SendMessageLogic != null)
		{
			m_SendMessageLogic.IsPanelActive = false;
		}
		if (m_SendMessageObj != null && m_SendMessageObj.activeSelf)
		{
			m_SendMessageObj.SetActive(false);
		}
	}
}
