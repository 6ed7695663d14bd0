using UnityEngine;

/// <summary>
/// The QingXuan battle (清玄之戰) tab of the god domain and world server panels: the player's camp, both camps'
/// members, damage to the boss and normal bosses killed (CSQingXuanData), refreshed each time the tab shows; the go
/// button takes the player to the battle (CSQingXuanData.GoToWorldBoss, which asks for a camp first).
/// The prefab's AttributeList: m_lstLabel[0] own camp, [1] red members, [2] blue members, [3] red damage,
/// [4] blue damage, [5] red kills, [6] blue kills; m_lstUIButton[0] the go button.
/// </summary>
public class QingXuanBattleUILogic : ComponentBase
{
	// camp names by BattleCamp (0: not joined)
	private static readonly string[] s_CampName = { "-", "紅方", "藍方" };

	private UILabel[] m_Labels = new UILabel[7];

	private CSQingXuanData Data
	{
		get { return GameManager.gameManager.PlayerDataPool.CSQingXuanData; }
	}

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		if (attrList == null)
		{
			return;
		}
		for (int i = 0; i < m_Labels.Length && i < attrList.m_lstLabel.Count; i++)
		{
			m_Labels[i] = attrList.m_lstLabel[i];
		}
		if (attrList.m_lstUIButton.Count > 0 && attrList.m_lstUIButton[0] != null)
		{
			attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickGo));
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		UpdateInfo();
	}

	public void UpdateInfo()
	{
		CSQingXuanData data = Data;
		int nCamp = data.BattleCamp;
		SetLabel(0, nCamp >= 0 && nCamp < s_CampName.Length ? s_CampName[nCamp] : nCamp.ToString());
		SetLabel(1, data.RedNum.ToString());
		SetLabel(2, data.BlueNum.ToString());
		SetLabel(3, Utils.GetBigValueString(data.RedDamage));
		SetLabel(4, Utils.GetBigValueString(data.BlueDamage));
		SetLabel(5, data.RedKillNormalBossCount + "/" + data.NormalBossMaxCount);
		SetLabel(6, data.BuleKillNormalBossCount + "/" + data.NormalBossMaxCount);
	}

	private void SetLabel(int nIndex, string strText)
	{
		if (m_Labels[nIndex] != null)
		{
			m_Labels[nIndex].text = strText;
		}
	}

	private void OnClickGo()
	{
		Data.GoToWorldBoss(Data.Bossing);
	}
}
