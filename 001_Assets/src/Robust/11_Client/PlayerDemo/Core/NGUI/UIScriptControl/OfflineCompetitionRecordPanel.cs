/*
 * Fills the offline competition battle record window once, when the component awakes. The player's
 * stored records are copied and reversed, so the last stored record appears first. Each record is
 * written into a pooled row as a dictionary string. The string is chosen by whether the main
 * player was the challenger and by the Winner value.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class OfflineCompetitionRecordPanel : ComponentBase
{
	private UICommonTitle m_title;
	private GameObject m_notice_item;
	private GameObject m_grid;

	private void InitInspector()
	{
		List<GameObject> gos = GetAttrList().m_lstGameObj;
		m_title = CheckAndAddComp<UICommonTitle>(gos[0]);
        m_title.Init(849, true, false, MONEYTYPE.BIND_TOKEN, MONEYTYPE.CONTRIBUTION, MONEYTYPE.BIND_ASUKA, MONEYTYPE.UNKNOWN);
        m_notice_item = gos[1];
		m_grid = gos[2];
	}

	public override void Awake ()
	{
		InitInspector();
		UpdateRecord ();
	}

	private void UpdateRecord()
	{
		List<SMDArenaRecord> recordList = new List<SMDArenaRecord>();
		recordList.Clear ();
		// Copying before Reverse keeps the list in PlayerDataPool in its stored order.
		recordList.AddRange (GameManager.gameManager.PlayerDataPool.OfflineCompetionRecordList);
		if (recordList != null) {
			recordList.Reverse ();
			for (int i = 0; i < recordList.Count; i++) {
				GameObject tempObj = null;
				// Rows created earlier are kept in recordObjList and reused, and extra rows are
				// cloned from m_notice_item. Surplus rows are hidden after the loop.
				if (i < recordObjList.Count) {
					tempObj = recordObjList[i];
				}
				else {
					tempObj = NGUITools.AddChild(m_grid.gameObject, m_notice_item);
					recordObjList.Add(tempObj);
				}
				tempObj.SetActive (true);
				// Shows the Bg child on rows 0, 2, 4 and so on, giving alternating stripes.
				tempObj.transform.Find ("Bg").gameObject.SetActive (i % 2 == 0);
				UILabel content = tempObj.GetComponentInChildren<UILabel> ();
				// When the challenger's guid matches the main player, the text names the defender.
				// Otherwise it names the challenger. A Winner outside 0 to 2 leaves the label's
				// previous text.
				if (recordList [i].Challenger.Guid == Singleton<ObjManager>.Instance.MainPlayer.GUID) {
					switch (recordList[i].Winner) {
					case 0:
						content.text = StrDictionary.GetClientDictionaryString (71431, recordList [i].Defender.Name, recordList [i].Challenger.Rank);
						break;
					case 1:
						content.text = StrDictionary.GetClientDictionaryString (71430, recordList [i].Defender.Name, recordList [i].Challenger.Rank);
						break;
					case 2:
						content.text = StrDictionary.GetClientDictionaryString (71435, recordList [i].Defender.Name);
						break;
					}
				} else {
					switch (recordList[i].Winner) {
					case 0: 
						content.text = StrDictionary.GetClientDictionaryString (71432, recordList[i].Challenger.Name, recordList[i].Defender.Rank);
						break;
					case 1:
						content.text = StrDictionary.GetClientDictionaryString (71433, recordList [i].Challenger.Name, recordList [i].Defender.Rank);
						break;
					case 2:
						content.text = StrDictionary.GetClientDictionaryString (71436, recordList [i].Challenger.Name);
						break;
					}
				}
			}
			for (int i = recordList.Count; i < recordObjList.Count; i++)
			{
				recordObjList[i].SetActive(false);
			}
			m_grid.GetComponent<UIGrid>().Reposition();
		}
	}

	List<GameObject> recordObjList = new List<GameObject>();
}
