/*
 * Renders one row of the offline competition reward list: a rank icon or description text, the
 * reward items, and for ranked rewards a claim button. The claim button's state depends on the
 * player's claimed list and best record. The panel reuses rows and calls one of two Init
 * overloads, and a claim click sends the row's minimum rank to the server. Item slots are children
 * of a container, filled in order with unused ones hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.Item;
using Shark;

public class OfflineCompetitionRankRewardShowItem : ComponentBase
{
	private GameObject m_itemList;
	private GameObject m_alreadyGetGo;
	private GameObject m_btnList;
	private UILabel m_desc;
	private UISprite m_icon;
	private UIButton m_lingQuBtn;

	private int m_BitNum;

	/// <summary>
	/// Stays -1 unless the two-argument Init sets it, so rows set up by the one-argument Init never
	/// send a claim.
	/// </summary>
	private int m_tabMin = -1;
	private void InitInspector()
	{
		AttributeList attr = GetAttrList();
		List<GameObject> gos = attr.m_lstGameObj;
		m_itemList = gos[0];
		m_alreadyGetGo = gos[1];
		m_btnList = gos[2];
		m_desc = attr.m_lstLabel[0];
		m_icon = attr.m_lstSprite[0];
		m_lingQuBtn = attr.m_lstUIButton[0];
		UIEventListener.Get (m_lingQuBtn.gameObject).onClick = OnLingQuBtnClick;
	}

	public override void Awake ()
	{
		InitInspector();
		m_BitNum = Utils.GetBitNumOfItemShowTypeList (22010);
	}

	public void Init(FB_ArenaReward tab, int index)
	{
		m_tabMin = tab.RankMin;
		// IDs of 3 or less show a sprite named after the ID, so ID 2 uses sprite "2". Higher IDs
		// show the dictionary text instead.
		if (tab.ID <= 3) {
			m_icon.gameObject.SetActive (true);
			m_desc.gameObject.SetActive (false);
			m_icon.spriteName = tab.ID.ToString ();
		} else {
			m_icon.gameObject.SetActive (false);
			m_desc.gameObject.SetActive (true);
			m_desc.text = StrDictionary.GetClientDictionaryString (tab.Infor);
		}

		int tempIndex = 0;
		// Entries with an item ID of 0 or less are skipped without using a slot, so for the list
		// {a, 0, b} slots 0 and 1 hold a and b. The container needs at least as many children as
		// there are positive entries.
		for (int i = 0; i < tab.ItemIdListLength; i++) {
			if (tab.GetItemIdList(i) > 0) {
				GameObject tempObj = m_itemList.transform.GetChild(tempIndex).gameObject;
				if (!tempObj.activeSelf) {
					tempObj.SetActive(true);
				}
				CItem itemInfo = new CItem();
				itemInfo.ItemId = tab.GetItemIdList(i);
				itemInfo.ItemCount = tab.GetItemCountList(i);
				UIItemCtrl uiItemCtrl = CheckAndAddComp<UIItemCtrl>(tempObj);
				uiItemCtrl.ChangeItem(itemInfo, m_BitNum);
				uiItemCtrl.SetBtnOnClickNoneBtn();

				tempIndex++;
			}
		}
		for (int i = tempIndex; i < m_itemList.transform.childCount; i++) {
			m_itemList.transform.GetChild (i).gameObject.SetActive (false);
		}


		// Index 0 hides the whole button area. Otherwise an ID already in Rewards shows the
		// claimed marker. The button is enabled only when RecordHigh is between 1 and 3000 and not
		// above RankMax: RecordHigh 50 with RankMax 100 enables it, and 150 does not.
		if (index == 0) {
			m_btnList.SetActive (false);
		} else {
			m_btnList.SetActive (true);
			if (GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.Rewards.Contains (tab.ID)) {
				m_lingQuBtn.gameObject.SetActive (false);
				m_alreadyGetGo.SetActive (true);
			} else {
				m_lingQuBtn.gameObject.SetActive (true);
				m_alreadyGetGo.SetActive (false);

                if (GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.RecordHigh > 0 && GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.RecordHigh<=3000)
                {
					  m_lingQuBtn.isEnabled = (GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.RecordHigh <= tab.RankMax);
                }
			    else
                {
					  m_lingQuBtn.isEnabled = false;
                }
				
			}
		}
	}

	/// <summary>
	/// Always hides the icon and the button area. A null entry leaves the description and the item
	/// slots as they were.
	/// </summary>
	public void Init(FB_ArenaReward data)
	{
		m_icon.gameObject.SetActive (false);
		m_desc.gameObject.SetActive (true);

		if (data != null) {
			m_desc.text = StrDictionary.GetClientDictionaryString (data.Infor);
			int tempIndex = 0;
			for (int i = 0; i < data.ItemIdListLength; i++) {
				if (data.GetItemIdList(i) > 0) {
					GameObject tempObj = m_itemList.transform.GetChild(tempIndex).gameObject;
					if (!tempObj.activeSelf) {
						tempObj.SetActive(true);
					}
			
					CItem itemInfo = new CItem();
					itemInfo.ItemId = data.GetItemIdList(i);
					itemInfo.ItemCount = data.GetItemCountList(i);
					UIItemCtrl uiItemCtrl = CheckAndAddComp<UIItemCtrl>(tempObj);
					uiItemCtrl.ChangeItem(itemInfo, m_BitNum);
					uiItemCtrl.SetBtnOnClickNoneBtn();
					tempIndex++;
				}
			}
			for (int i = tempIndex; i < m_itemList.transform.childCount; i++) {
				m_itemList.transform.GetChild (i).gameObject.SetActive (false);
			}
		}

		m_btnList.SetActive (false);
	}

	private void OnLingQuBtnClick(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect (22021, 1f);
		if (m_tabMin > 0) {
			CG_Arena_Ask sendClass = new CG_Arena_Ask();
			sendClass.Action = 4;
			sendClass.Param = m_tabMin;
			NetworkSystem.Instance.SendMessage(sendClass);
		}
	}
}
