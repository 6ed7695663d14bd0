/*
 * Shows a failed tower attempt and offers two ways out. Return plays a sound, quits the copy scene
 * and closes through the parent's lose path. Continue sends a CG_RequestTower and closes the same
 * way. Init starts the parent's countdown, and CountDownEnd takes the Return path.
 */
using UnityEngine;
using Shark;
using System.Text;
using Games.UIName;

public class TowerLosePanel : CopyEndBasePanel
{
	public UILabel m_contentLabel;
	public UILabel m_returnBtnLabel;
	public UILabel m_continueBtnLabel;
	public override void Awake()
	{
		SetAttributes();
	}

	void SetAttributes()
	{
		AttributeList attrList = GetAttrList();
		m_contentLabel = attrList.m_lstGameObj[0].GetComponent<UILabel>();
		m_returnBtnLabel = attrList.m_lstGameObj[1].GetComponent<UILabel>();
		m_continueBtnLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
		attrList.m_lstGameObj[3].GetComponent<UIButton>().onClick.Add(new EventDelegate(ReturnBtnOnClick));
		attrList.m_lstGameObj[4].GetComponent<UIButton>().onClick.Add(new EventDelegate(ContinueChallengeBtnOnClick));
	}

	public override void Init(PveCopyEndUI parent, object vObjMsg)
	{
		GC_CopySceneEnd objMsg = vObjMsg as GC_CopySceneEnd;
		if (objMsg == null) return;
		
		m_parent = parent;

		// The fuwen unlock check is queued only when the current tower id differs from the
		// recorded highest finished tower.
		if (GameManager.gameManager.PlayerDataPool.CurTowerId != GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMDI_MaxFinishTower))
			GameManager.gameManager.PlayerDataPool.CopySceneEndData.PushCheckUnLockFuWen();

		if (m_parent != null)
			m_parent.StartCountDown();
	}

	public override void UpdateReturnBtnCountDownTxt(int counter)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append(StrDictionary.GetClientDictionaryString(1667058)).Append("(").Append(counter).Append(")");
		m_returnBtnLabel.text = sb.ToString();
	}

	public void ReturnBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		Singleton<ObjManager>.Instance.MainPlayer.QuitCopyScene();
		ClosePanel();
	}

	public void ContinueChallengeBtnOnClick()
	{
		CG_RequestTower vMessage = new CG_RequestTower();
		// A fixed TowerId value is sent as it stands; it is the only field this code sets on the
		// request.
		vMessage.TowerId = 9999;
		NetworkSystem.Instance.SendMessage(vMessage);

		ClosePanel();
	}

	private void ClosePanel()
	{
		if (m_parent != null)
			m_parent.ClosePanelByLose();
	}

	public override void CountDownEnd()
	{
		ReturnBtnOnClick();
	}
}
