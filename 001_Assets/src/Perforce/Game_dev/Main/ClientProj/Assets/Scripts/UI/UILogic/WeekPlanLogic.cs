/*
 * Builds a weekly activity timetable of 7 days by 5 time slots. Awake runs its steps in a fixed
 * order: read widgets, load the slot times and label array, map time keys to activities, bind grid
 * labels by child name, fill the grid, and mark today. Time keys pack day*10000 + HHMM. The
 * table's slot times and the activities' open times meet through m_TimeDict, and each filled label
 * is renamed to its activity ID. A click parses that ID back through m_NameDict and opens the
 * activity details UI.
 */
using System;
using System.Collections.Generic;
using System.Text;
using hotfix.FB;
using Shark;
using UnityEngine;

public class WeekPlanUILogic : ComponentBase
{
	private enum EWeekOfDay
	{
		Mondat = 1,
		Tuseday = 2,
		Wednesdat = 3,
		Thuesday = 4,
		Fridat = 5,
		Saturday = 6,
		Sundat = 7
	}

	private GameObject m_LabelParent;

	private GameObject m_SelectParent;

	private List<UILabel> m_TimeLabelList;

	private UILabel[,] m_ActivityLabelArr;

	/// <summary>
	/// Time key per [day, slot], day*10000 + HHMM, read from the week plan table.
	/// </summary>
	private int[,] m_TargetTimeArr = new int[7, 5];

	private Dictionary<int, FB_ActivityBase> m_NameDict = new Dictionary<int, FB_ActivityBase>();

	/// <summary>
	/// Maps a time key to the activity shown in that cell; the first activity added for a key wins,
	/// except for rotating ones, which overwrite it.
	/// </summary>
	private Dictionary<int, FB_ActivityBase> m_TimeDict = new Dictionary<int, FB_ActivityBase>();

	private void InitInspector()
	{
		List<GameObject> m_lstGameObj = base.transform.GetComponent<AttributeList>().m_lstGameObj;
		m_LabelParent = m_lstGameObj[0];
		m_SelectParent = m_lstGameObj[1];
		m_TimeLabelList = new List<UILabel>();
		m_TimeLabelList.Add(m_lstGameObj[2].GetComponent<UILabel>());
		m_TimeLabelList.Add(m_lstGameObj[3].GetComponent<UILabel>());
		m_TimeLabelList.Add(m_lstGameObj[4].GetComponent<UILabel>());
		m_TimeLabelList.Add(m_lstGameObj[5].GetComponent<UILabel>());
		m_TimeLabelList.Add(m_lstGameObj[6].GetComponent<UILabel>());
		UICommonTitle uICommonTitle = CheckAndAddComp<UICommonTitle>(m_lstGameObj[7]);
		// Sets up the shared title bar for UI 209 with its three money types.
		uICommonTitle.Init(209, true, false, MONEYTYPE.MONEY_BIND_GAME, MONEYTYPE.MONEY_BIND_CASH, MONEYTYPE.MONEY_CASH, MONEYTYPE.MONEY_UNKNOWN);
	}

	public override void Awake()
	{
		InitInspector();
		InitArr();
		InitWeekPlanData();
		InitActivityLabel();
		// Order matters: InitArr fills the time labels and allocates m_ActivityLabelArr, and
		// InitWeekPlanData fills m_TimeDict before InitWeekPlan reads both.
		InitWeekPlan();
		InitSelect();
	}

	private void InitArr()
	{
		int dayCount = m_TargetTimeArr.GetLength(0);
		int slotCount = m_TargetTimeArr.GetLength(1);
		List<FB_WeekPlan> listData = FB_WeekPlanProvider.Instance.ListData;
		for (int i = 0; i < dayCount; i++)
		{
			for (int j = 0; j < slotCount; j++)
			{
				FB_WeekPlan fB_WeekPlan = null;
				fB_WeekPlan = listData[i];
				if (i == 0 && m_TimeLabelList.Count > 0)
				{
					for (int k = 0; k < fB_WeekPlan.TimeListLength; k++)
					{
						// The row's time header comes from day 0 only; e.g. 12030 % 10000 = 2030
						// gives "20:30", and 11200 gives 1200, written as "12:00" because a zero
						// minute is padded to "00".
						int clock = fB_WeekPlan.GetTimeList(k) % 10000;
						StringBuilder stringBuilder = MyStrBuilder.Get();
						stringBuilder.Append(clock / 100);
						stringBuilder.Append(":");
						if (clock % 100 == 0)
						{
							stringBuilder.Append("00");
						}
						else
						{
							stringBuilder.Append(clock % 100);
						}
						string timeText = stringBuilder.ToString();
						MyStrBuilder.Recycle(stringBuilder);
						m_TimeLabelList[k].text = timeText;
					}
				}
				m_TargetTimeArr[i, j] = fB_WeekPlan.GetTimeList(j);
			}
		}
		m_ActivityLabelArr = new UILabel[dayCount, slotCount];
	}

	private void InitWeekPlanData()
	{
		List<FB_ActivityBase> rotatingActivities = new List<FB_ActivityBase>();
		List<FB_ActivityBase> listData = FB_ActivityBaseProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			FB_ActivityBase fB_ActivityBase = listData[i];
			// Activities rejected by ActivityUtils.CanInsertActivity get no name entry and no
			// cell.
			if (!ActivityUtils.CanInsertActivity(fB_ActivityBase))
			{
				continue;
			}
			if (!m_NameDict.ContainsKey(fB_ActivityBase.ID))
			{
				m_NameDict.Add(fB_ActivityBase.ID, fB_ActivityBase);
			}
			List<int> listInt = FBTools.GetListInt(fB_ActivityBase.GetOpenTimeList, fB_ActivityBase.OpenTimeListLength);
			for (int j = 0; j < listInt.Count; j++)
			{
				switch (fB_ActivityBase.OpenTimeType)
				{
				// Type 0 values are per-day times: each is expanded to all seven days, e.g. 2030
				// becomes keys 12030 through 72030. Type 1 values already carry their day. Both
				// skip -1 and whole-day values (% 10000 == 0).
				case 0:
					if (listInt[j] != -1 && listInt[j] % 10000 != 0)
					{
						for (int k = 1; k < 8; k++)
						{
							int key = k * 10000 + listInt[j];
							if (!m_TimeDict.ContainsKey(key))
							{
								m_TimeDict.Add(key, fB_ActivityBase);
							}
						}
					}
					break;
				case 1:
					if (listInt[j] != -1 && listInt[j] % 10000 != 0 && !m_TimeDict.ContainsKey(listInt[j]))
					{
						m_TimeDict.Add(listInt[j], fB_ActivityBase);
					}
					break;
				}
			}
			// Activities of OpenTimeType 8 are collected once each for the day-by-day placement
			// below.
			if (fB_ActivityBase.OpenTimeType == 8 && !rotatingActivities.Contains(fB_ActivityBase))
			{
				rotatingActivities.Add(fB_ActivityBase);
			}
		}
		int serverTimeOpenDayOfCalendar = 0;
		int remainWeek = 0;
		ActivityUtils.SeverOpenedThreeDay(out serverTimeOpenDayOfCalendar, out remainWeek);
		// Placement only happens within 7 days of the server start, or within 14 when remainWeek +
		// 3 exceeds 8.
		bool flag = remainWeek + 3 > 8;
		if (serverTimeOpenDayOfCalendar > 14)
		{
			return;
		}
		if (!flag && serverTimeOpenDayOfCalendar > 7)
		{
			return;
		}
		for (int l = 0; l < rotatingActivities.Count; l++)
		{
			// Skips slot l when exactly one of "opened day <= 8 - remainWeek" and "remainWeek + l
			// <= 7" holds, so an activity is placed when both hold or neither does.
			if ((serverTimeOpenDayOfCalendar <= 8 - remainWeek || remainWeek + l <= 7) && (serverTimeOpenDayOfCalendar > 8 - remainWeek || remainWeek + l > 7))
			{
				continue;
			}
			// The day wraps past 7; e.g. remainWeek 5 with l 3 gives 8 - 7 = day 1, key 12100.
			int timeKey = ((remainWeek + l > 7) ? (remainWeek + l - 7) : (remainWeek + l)) * 10000 + 2100;
			if (m_TimeDict.ContainsKey(timeKey))
			{
				m_TimeDict[timeKey] = rotatingActivities[l];
			}
			else
			{
				m_TimeDict.Add(timeKey, rotatingActivities[l]);
			}
		}
	}

	private void InitActivityLabel()
	{
		Transform labelParentTr = m_LabelParent.transform;
		if (labelParentTr.childCount <= 0)
		{
			return;
		}
		for (int i = 0; i < labelParentTr.childCount; i++)
		{
			GameObject labelObj = labelParentTr.GetChild(i).gameObject;
			// Child names must be "day_slot" zero-based indices, e.g. "3_2" binds
			// m_ActivityLabelArr[3, 2].
			string[] nameParts = labelObj.name.Split('_');
			int dayIndex = int.Parse(nameParts[0]);
			int slotIndex = int.Parse(nameParts[1]);
			m_ActivityLabelArr[dayIndex, slotIndex] = labelObj.GetComponent<UILabel>();
		}
	}

	private void InitWeekPlan()
	{
		int dayCount = m_TargetTimeArr.GetLength(0);
		int slotCount = m_TargetTimeArr.GetLength(1);
		int labelDayCount = m_ActivityLabelArr.GetLength(0);
		int labelSlotCount = m_ActivityLabelArr.GetLength(1);
		// Leaves the grid unfilled if the label array and time table sizes differ.
		if (dayCount != labelDayCount || slotCount != labelSlotCount)
		{
			return;
		}
		for (int i = 0; i < dayCount; i++)
		{
			for (int j = 0; j < slotCount; j++)
			{
				int timeKey = m_TargetTimeArr[i, j];
				UILabel uILabel = m_ActivityLabelArr[i, j];
				FB_ActivityBase fB_ActivityBase = null;
				if (m_TimeDict.TryGetValue(timeKey, out fB_ActivityBase))
				{
					if (fB_ActivityBase != null)
					{
						// Rotating activities (type 8) get one colour and all others another.
						if (fB_ActivityBase.OpenTimeType == 8)
						{
							UIManager.SetLabelColor(uILabel, "[FF5D6Bff]");
						}
						else
						{
							UIManager.SetLabelColor(uILabel, "[B8D7FFff]");
						}
						uILabel.text = fB_ActivityBase.Name;
						// The label is renamed to the activity ID so CommonBtnOnClick can parse it
						// back to the activity.
						uILabel.gameObject.name = fB_ActivityBase.ID.ToString();
						UIEventListener.Get(uILabel.gameObject).onClick = CommonBtnOnClick;
					}
				}
				else
				{
					uILabel.text = string.Empty;
				}
			}
		}
	}

	private void InitSelect()
	{
		// Multiplying by 10000 turns a millisecond count into DateTime's 100-nanosecond ticks.
		DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		// Sunday maps to 7, so Monday selects child 0 and Sunday child 6.
		int index = ((dateTime.DayOfWeek == DayOfWeek.Sunday) ? 7 : ((int)dateTime.DayOfWeek));
		m_SelectParent.transform.GetChild(index - 1).transform.Find("Select").gameObject.SetActive(true);
	}

	private void CommonBtnOnClick(GameObject vGo)
	{
		FB_ActivityBase value = null;
		int key;
		if (int.TryParse(vGo.name, out key) && m_NameDict.TryGetValue(key, out value))
		{
			GameManager.gameManager.PlayerDataPool.SelectActivityItem = value;
			GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
			UIManager.ShowUI(144);
		}
	}

	public void CloseUIBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		UIManager.CloseUI(209);
	}
}
