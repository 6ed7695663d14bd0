/*
 * Renders one daily mission row. Init looks up the mission's table entry, fills the name,
 * description, progress text and slider, shows the reward item, and chooses which of the claim
 * button, claimed mark or not-reached mark is visible. Clicking claim plays a sound, sends a
 * reward request with the mission id and clears the click listener. Each Init re-reads the
 * attributes and binds the handler again.
 */
using System.Text;
using Games.Item;
using Shark;
using UnityEngine;

public class ChickenLittleDailyMissionItem : ComponentBase
{
	private UIItemCtrl m_itemCtrl;

	private UISlider m_slider;

	private GameObject m_lingQuBtn;

	private GameObject m_alreadyGet;

	private GameObject m_NotReach;

	private UILabel m_missionName;

	private UILabel m_missionDesc;

	private UILabel m_progressCount;

	private int m_BitNum;

	private int m_missionId = -1;

	/// <summary>
	/// Called from every Init, so the claim handler is bound again after an earlier click cleared
	/// it.
	/// </summary>
	private void GetAttr()
	{
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(10900);
		AttributeList attrList = GetAttrList();
		m_itemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);
		m_slider = attrList.m_lstGameObj[1].GetComponent<UISlider>();
		m_lingQuBtn = attrList.m_lstGameObj[2];
		m_alreadyGet = attrList.m_lstGameObj[3];
		m_NotReach = attrList.m_lstGameObj[4];
		m_missionName = attrList.m_lstLabel[0];
		m_missionDesc = attrList.m_lstLabel[1];
		m_progressCount = attrList.m_lstLabel[2];
		UIEventListener.Get(m_lingQuBtn).onClick = OnClickLingQuBtn;
	}

	public void Init(int missionId, int missionProgress, int missionState)
	{
		GetAttr();
		m_missionId = missionId;
		FB_ActivityChickenMission dataById = FB_ActivityChickenMissionProvider.Instance.GetDataById(missionId);
		if (dataById == null)
		{
			return;
		}
		m_missionName.text = dataById.TaskName;
		m_missionDesc.text = StrDictionary.GetClientDictionaryString(dataById.DicId);
		StringBuilder stringBuilder = MyStrBuilder.Get();
		// The text is capped at the limit: with a limit of 5, progress 7 shows 5/5 and progress 3
		// shows 3/5.
		if (missionProgress >= dataById.LimitTimes)
		{
			stringBuilder.Append(dataById.LimitTimes);
			stringBuilder.Append("/");
			stringBuilder.Append(dataById.LimitTimes);
		}
		else
		{
			stringBuilder.Append(missionProgress);
			stringBuilder.Append("/");
			stringBuilder.Append(dataById.LimitTimes);
		}
		string progressText = stringBuilder.ToString();
		MyStrBuilder.Recycle(stringBuilder);
		m_progressCount.text = progressText;
		// The ratio is not capped here, so progress 7 of 5 gives 1.4; a LimitTimes of 0 gives
		// infinity or NaN in float division instead of throwing.
		m_slider.value = (float)missionProgress / (float)dataById.LimitTimes;
		CItem item = new CItem();
		item.ItemId = dataById.ItemId;
		item.ItemCount = dataById.ItemNum;
		m_itemCtrl.ChangeItem(item, m_BitNum);
		m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
		// State 1 means claimed, and the claimed mark shows whatever the progress is.
		if (missionState == 1)
		{
			m_lingQuBtn.SetActive(value: false);
			m_alreadyGet.SetActive(value: true);
			m_NotReach.SetActive(value: false);
			return;
		}
		m_alreadyGet.SetActive(value: false);
		// Unclaimed rows show the claim button only when progress has reached the limit.
		if (missionProgress >= dataById.LimitTimes)
		{
			m_lingQuBtn.SetActive(value: true);
			m_NotReach.SetActive(value: false);
		}
		else
		{
			m_lingQuBtn.SetActive(value: false);
			m_NotReach.SetActive(value: true);
		}
	}

	private void OnClickLingQuBtn(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		CG_RewardChickenLittleMission cG_RewardChickenLittleMission = new CG_RewardChickenLittleMission();
		cG_RewardChickenLittleMission.RewardLevel = m_missionId;
		NetworkSystem.Instance.SendMessage(cG_RewardChickenLittleMission);
		// After the listener is cleared, further clicks do not reach this handler until Init binds
		// it again.
		m_missionId = -1;
		UIEventListener.Get(m_lingQuBtn).Clear();
	}
}
