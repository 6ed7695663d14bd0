/*
 * Shows one row of the win-streak reward list. Awake binds two reward slots and a label by
 * AttributeList index and computes a display value once. SetGuildBattleReward looks up bonus data
 * by server level and always fills the first item from param 24. It fills the second item from
 * param 25 only when the streak count is a multiple of 3, then writes the count into the label. If
 * the lookup returns null, the row is left untouched.
 */
using UnityEngine;
using Games;
using Games.Item;
using Shark;


public class GuildBattleRewardUnit : ComponentBase
{
	public GameObject m_Reward1;
	public GameObject m_Reward2;

	public UIItemCtrl m_itemCtrl1;
	public UIItemCtrl m_itemCtrl2;

	public UILabel m_WSLabel;

	/// <summary>
	/// Passed to ChangeItem for both reward slots.
	/// </summary>
	private int m_BitNum01;


	public override void Awake()
	{
		AttributeList list = transform.GetComponent<AttributeList>();
		m_Reward1 = list.m_lstGameObj[0];
		m_Reward2 = list.m_lstGameObj[1];
		m_WSLabel = list.m_lstGameObj[2].GetComponent<UILabel>();

		m_itemCtrl1 = CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[0]);
		m_itemCtrl2 = CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[1]);

		UILabel m_namelabel1 = list.m_lstGameObj[2].GetComponent<UILabel>();
		m_BitNum01 = Utils.GetBitNumOfItemShowTypeList(4708);
	}

	public void SetGuildBattleReward(int wsCount)
	{
		var propValue = FB_ActivityBonusProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.ServerLevel);
		if (propValue != null)
		{
			m_Reward1.SetActive(true);
			CItem item01 = new CItem();
			item01.ItemId = (int)propValue.GetParamList(24);
			item01.ItemCount = 1;

			m_itemCtrl1.ChangeItem(item01, m_BitNum01);
			m_itemCtrl1.SetBtnOnClickNoneBtnAndNoneGetPath();

			// Streaks of 3, 6, 9 and so on show a second reward. A streak of 4 shows only the
			// first.
			if (wsCount % 3 == 0)
			{
				m_Reward2.SetActive(true);
				CItem item02 = new CItem();
				item02.ItemId = (int)propValue.GetParamList(25);
				item02.ItemCount = 1;
				m_itemCtrl2.ChangeItem(item02, m_BitNum01);
				m_itemCtrl2.SetBtnOnClickNoneBtnAndNoneGetPath();
			}

			m_WSLabel.text = StrDictionary.GetClientDictionaryString(1663071) + wsCount + StrDictionary.GetClientDictionaryString(1663072);
		}
	}
}
