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

	private int[,] m_TargetTimeArr = new int[7, 5];

	private Dictionary<int, FB_ActivityBase> m_NameDict = new Dictionary<int, FB_ActivityBase>();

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
		uICommonTitle.Init(209, true, false, MONEYTYPE.MONEY_BIND_GAME, MONEYTYPE.MONEY_BIND_CASH, MONEYTYPE.MONEY_CASH, MONEYTYPE.MONEY_UNKNOWN);
	}

	public override void Awake()
	{
		InitInspector();
		InitArr();
		InitWeekPlanData();
		InitActivityLabel();
		InitWeekPlan();
		InitSelect();
	}

	private void InitArr()
	{
		int length = m_TargetTimeArr.GetLength(0);
		int length2 = m_TargetTimeArr.GetLength(1);
		List<FB_WeekPlan> listData = FB_WeekPlanProvider.Instance.ListData;
		for (int i = 0; i < length; i++)
		{
			for (int j = 0; j < length2; j++)
			{
				FB_WeekPlan fB_WeekPlan = null;
				fB_WeekPlan = listData[i];
				if (i == 0 && m_TimeLabelList.Count > 0)
				{
					for (int k = 0; k < fB_WeekPlan.TimeListLength; k++)
					{
						int num = fB_WeekPlan.GetTimeList(k) % 10000;
						StringBuilder stringBuilder = MyStrBuilder.Get();
						stringBuilder.Append(num / 100);
						stringBuilder.Append(":");
						if (num % 100 == 0)
						{
							stringBuilder.Append("00");
						}
						else
						{
							stringBuilder.Append(num % 100);
						}
						string text = stringBuilder.ToString();
						MyStrBuilder.Recycle(stringBuilder);
						m_TimeLabelList[k].text = text;
					}
				}
				m_TargetTimeArr[i, j] = fB_WeekPlan.GetTimeList(j);
			}
		}
		m_ActivityLabelArr = new UILabel[length, length2];
	}

	private void InitWeekPlanData()
	{
		List<FB_ActivityBase> list = new List<FB_ActivityBase>();
		List<FB_ActivityBase> listData = FB_ActivityBaseProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			FB_ActivityBase fB_ActivityBase = listData[i];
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
			if (fB_ActivityBase.OpenTimeType == 8 && !list.Contains(fB_ActivityBase))
			{
				list.Add(fB_ActivityBase);
			}
		}
		int serverTimeOpenDayOfCalendar = 0;
		int remainWeek = 0;
		ActivityUtils.SeverOpenedThreeDay(out serverTimeOpenDayOfCalendar, out remainWeek);
		bool flag = remainWeek + 3 > 8;
		if (serverTimeOpenDayOfCalendar > 14)
		{
			return;
		}
		if (!flag && serverTimeOpenDayOfCalendar > 7)
		{
			return;
		}
		for (int l = 0; l < list.Count; l++)
		{
			if ((serverTimeOpenDayOfCalendar <= 8 - remainWeek || remainWeek + l <= 7) && (serverTimeOpenDayOfCalendar > 8 - remainWeek || remainWeek + l > 7))
			{
				continue;
			}
			int num = ((remainWeek + l > 7) ? (remainWeek + l - 7) : (remainWeek + l)) * 10000 + 2100;
			if (m_TimeDict.ContainsKey(num))
			{
				m_TimeDict[num] = list[l];
			}
			else
			{
				m_TimeDict.Add(num, list[l]);
			}
		}
	}

	private void InitActivityLabel()
	{
		Transform transform = m_LabelParent.transform;
		if (transform.childCount <= 0)
		{
			return;
		}
		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject gameObject = transform.GetChild(i).gameObject;
			string[] array = gameObject.name.Split('_');
			int num = int.Parse(array[0]);
			int num2 = int.Parse(array[1]);
			m_ActivityLabelArr[num, num2] = gameObject.GetComponent<UILabel>();
		}
	}

	private void InitWeekPlan()
	{
		int length = m_TargetTimeArr.GetLength(0);
		int length2 = m_TargetTimeArr.GetLength(1);
		int length3 = m_ActivityLabelArr.GetLength(0);
		int length4 = m_ActivityLabelArr.GetLength(1);
		if (length != length3 || length2 != length4)
		{
			return;
		}
		for (int i = 0; i < length; i++)
		{
			for (int j = 0; j < length2; j++)
			{
				int timeKey = m_TargetTimeArr[i, j];
				UILabel uILabel = m_ActivityLabelArr[i, j];
				FB_ActivityBase fB_ActivityBase = null;
				if (m_TimeDict.TryGetValue(timeKey, out fB_ActivityBase))
				{
					if (fB_ActivityBase != null)
					{
						if (fB_ActivityBase.OpenTimeType == 8)
						{
							UIManager.SetLabelColor(uILabel, "[FF5D6Bff]");
						}
						else
						{
							UIManager.SetLabelColor(uILabel, "[B8D7FFff]");
						}
						uILabel.text = fB_ActivityBase.Name;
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
		DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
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
