/*
 * Shared failure-panel logic. Awake takes the exit label from the first label in the attribute
 * list. Init only stores the parent and asks it to start the countdown, and the parent then drives
 * UpdateReturnBtnCountDownTxt and CountDownEnd. Running out of time and clicking the mask go down
 * the same path: send the leave request, cancel the main player's movement, then close the parent.
 */
using Games.LogicObj;
using System.Collections.Generic;
using Shark;

/// <summary>
/// 副本失败面板的共同做法（与 ArtifactLosePanel、JuHunLosePanel 同形）：打开后开始返回倒计时，
/// 倒计时文字在 m_lstLabel[0]；倒计时到或点遮罩即离开副本（队长带队离开，队员单独离开）并关掉结算界面。
/// </summary>
public class CopyEndResultLosePanel : CopyEndBasePanel
{
	protected UILabel m_ExitLabel;

	/// <summary>
	/// This is read fresh on every use and can be null, for example after the main player is gone.
	/// </summary>
	protected Obj_MainPlayer vMainPlayer
	{
		get { return Singleton<ObjManager>.Instance.MainPlayer; }
	}

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		List<UILabel> lblLst = attrList != null ? attrList.m_lstLabel : null;
		// If the list is missing or empty, m_ExitLabel stays null.
		if (lblLst != null && lblLst.Count > 0)
		{
			m_ExitLabel = lblLst[0];
		}
	}

	public override void Init(PveCopyEndUI vParent, object vObjMsg)
	{
		m_parent = vParent;
		if (m_parent != null)
		{
			m_parent.StartCountDown();
		}
	}

	public override void UpdateReturnBtnCountDownTxt(int counter)
	{
		UIManager.SetLabel(m_ExitLabel, StrDictionary.GetClientDictionaryString(50403, counter));
	}

	public override void CountDownEnd()
	{
		MaskOnClck();
	}

	public override void MaskOnClck()
	{
		CG_OptOnCSEnd msg = new CG_OptOnCSEnd();
		Obj_MainPlayer mainPlayer = vMainPlayer;
		// The team leader sends Leave and anyone else sends LeaveSingle. A missing main player
		// counts as not being the leader, so it sends LeaveSingle.
		msg.OptRequest = (mainPlayer != null && mainPlayer.IsTeamLeader()) ? (int)EOptOnCSEnd.EOptOnCSE_Leave : (int)EOptOnCSEnd.EOptOnCSE_LeaveSingle;
		NetworkSystem.Instance.SendMessage(msg);
		if (mainPlayer != null)
		{
			mainPlayer.CancelAllMoveOpt(false, false);
		}
		if (m_parent != null)
		{
			m_parent.ClosePanel();
		}
	}
}
