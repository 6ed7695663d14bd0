/*
 * Shows one opponent row of the offline competition list and lets the player challenge that
 * opponent. Init copies the rank, name and combat power of a rank unit into the labels. The PK
 * button sends a challenge for the unit's guid, and asks for confirmation first when the player's
 * own combat value is lower.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;
using Games.LogicObj;
using Games.Item;

public class OfflineCompetitionPlayerShowItem: ComponentBase
{
	/// <summary>
	/// Stays -1 until Init runs, so a click before that sends nothing.
	/// </summary>
	private long targetGuid = -1;

	private UILabel m_rank;
	private UILabel m_name;
	private UILabel m_combatPower;
	private UIButton m_pkBtn;
	private bool isRobot;
	private UIModel m_cardModel;
	private long m_targetPower;

	private void InitInspector ()
	{
		AttributeList attr = GetAttrList ();
		m_cardModel = CheckAndAddComp<UIModel>(attr.m_lstGameObj[0]);
		List<UILabel> labelList = attr.m_lstLabel;
		m_rank = labelList[0];
		m_name = labelList[1];
		m_combatPower = labelList[2];
		m_pkBtn = attr.m_lstUIButton[0];
		m_pkBtn.onClick.Add (new EventDelegate (OnPKBtnClick));
	}

	public override void Awake ()
	{
		InitInspector();
		OnEnable();
	}

	public override void OnEnable ()
	{

	}

	public override void OnDisable ()
	{

	}

	public void Init(SMDArenaRankUnit rankUnit, bool isShowPKBtn = true)
	{
		targetGuid = rankUnit.Guid;
		isRobot = rankUnit.Robot;
		m_rank.text = StrDictionary.GetClientDictionaryString(71410, rankUnit.Rank);
		m_name.text = rankUnit.Name;
		m_combatPower.text = Utils.GetCombatString(rankUnit.CombatPower);
		m_targetPower = rankUnit.CombatPower;
		m_pkBtn.gameObject.SetActive(isShowPKBtn);
	}

	private void OnPKBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect (22021, 1f);
		if(targetGuid > 0)
		{
			// Example: with an own value of 9000 against a target of 12000, an OK/Cancel box opens
			// and its OK button calls AskPK. With 12000 against 9000, the request is sent at once.
			if(GameManager.gameManager.PlayerDataPool.AttrData.CombatValue < m_targetPower)
			{
				MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(71418), null, AskPK, null, null, null, NGUIText.Alignment.Center, -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002));
				return;
			}
			AskPK(null);
		}
	}

	/// <summary>
	/// Also serves as the OK callback of the confirmation box, so param is ignored. Action 3
	/// carries the stored target guid as Param.
	/// </summary>
	private void AskPK(object param)
	{
		CG_Arena_Ask sendClass = new CG_Arena_Ask();
		sendClass.Action = 3;
		sendClass.Param = targetGuid;
		NetworkSystem.Instance.SendMessage(sendClass);
	}
}
