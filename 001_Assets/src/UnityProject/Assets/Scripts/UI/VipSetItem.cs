/*
 * One row in the notification settings list, bound to an FB_ActivityBase record by InitActivity.
 * It shows the activity name, plus open weekdays and a start time decoded from the record's open
 * and end time lists. A check mark reflects GameSettingManager.IsPush for the record's
 * TunSongIndex. Clicking the mark flips that push setting, but only for players with VipLvl of at
 * least 1.
 */
using Shark;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using hotfix.FB;

public class VipSetItem : ComponentBase
{
	private UILabel m_ActivityName;

	private UILabel m_ZhouQi;

	/// <summary>
	/// Indexed by the weekday part of an encoded time (value / 10000); slots 0 and 7 use the same
	/// dictionary entry, so both resolve to the same name.
	/// </summary>
	private string[] m_WeekDay = new string[8]
	{
		StrDictionary.GetClientDictionaryString(1662012),
		StrDictionary.GetClientDictionaryString(1662013),
		StrDictionary.GetClientDictionaryString(1662014),
		StrDictionary.GetClientDictionaryString(1662015),
		StrDictionary.GetClientDictionaryString(1662016),
		StrDictionary.GetClientDictionaryString(1662017),
		StrDictionary.GetClientDictionaryString(1662018),
		StrDictionary.GetClientDictionaryString(1662012)
	};

	private UILabel m_TimeLabel;

	private GameObject m_DuiHao;

	private UISprite m_BgIcon;

	private FB_ActivityBase m_ActivityData;

	private AttributeList vScripy;

	private void InitInspector()
	{
		// Rows are set up again through InitActivity; this guard keeps the click handler from
		// being added once more each time.
		if (vScripy != null)
		{
			return;
		}
		vScripy = base.transform.GetComponent<AttributeList>();
		List<GameObject> m_lstGameObj = vScripy.m_lstGameObj;
		m_ActivityName = m_lstGameObj[0].GetComponent<UILabel>();
		m_ZhouQi = m_lstGameObj[1].GetComponent<UILabel>();
		m_TimeLabel = m_lstGameObj[2].GetComponent<UILabel>();
		m_DuiHao = m_lstGameObj[3];
		m_BgIcon = m_lstGameObj[4].GetComponent<UISprite>();
		vScripy.m_lstUIButton[0].onClick.Add(new EventDelegate(DuiHaoBtnOnClick));
	}

	public void InitActivity(int nIndex, FB_ActivityBase vActivityData)
	{
		InitInspector();
		m_ActivityData = vActivityData;
		m_ActivityName.text = m_ActivityData.Name;
		m_ZhouQi.text = GetZhouQiTime();
		m_TimeLabel.text = GetActivityTime();
		m_BgIcon.alpha = 0.15f;
		int tunSongIndex = m_ActivityData.TunSongIndex;
		// A TunSongIndex of -1 means the activity has no push setting, so the mark stays hidden.
		if (tunSongIndex != -1)
		{
			bool isPush = GameManager.gameManager.GameSettingManager.IsPush(tunSongIndex);
			m_DuiHao.SetActive(isPush);
		}
		else
		{
			m_DuiHao.SetActive(value: false);
		}
	}

	private string GetZhouQiTime()
	{
		List<int> listInt = FBTools.GetListInt(m_ActivityData.GetOpenTimeList, m_ActivityData.OpenTimeListLength);
		List<int> listInt2 = FBTools.GetListInt(m_ActivityData.GetEndTimeList, m_ActivityData.EndTimeListLength);
		// Times are encoded as weekday*10000 + hour*100 + minute, so these pairs are 00:00 to
		// 23:59 with no weekday, or weekday 1 00:00 to weekday 7 23:59; both get the single text
		// 1662040.
		if ((listInt[0] == 0 && listInt2[0] == 2359) || (listInt[0] == 10000 && listInt2[0] == 72359))
		{
			return StrDictionary.GetClientDictionaryString(1662040);
		}
		switch (m_ActivityData.OpenTimeType)
		{
		case 0:
			return StrDictionary.GetClientDictionaryString(1662265);
		case 1:
		{
			StringBuilder stringBuilder = MyStrBuilder.Get();
			stringBuilder.Append(StrDictionary.GetClientDictionaryString(1662027));
			for (int i = 0; i < listInt.Count; i++)
			{
				if (listInt[i] != -1)
				{
					// For example 30830 gives weekday 3; entries of -1 are skipped, and entries
					// after index 0 are joined with "、".
					int weekDay = listInt[i] / 10000;
					if (i == 0)
					{
						stringBuilder.Append(m_WeekDay[weekDay]);
						continue;
					}
					stringBuilder.Append("、");
					stringBuilder.Append(m_WeekDay[weekDay]);
				}
			}
			string result = stringBuilder.ToString();
			MyStrBuilder.Recycle(stringBuilder);
			return result;
		}
		default:
			return string.Empty;
		}
	}

	private string GetActivityTime()
	{
		List<int> listInt = FBTools.GetListInt(m_ActivityData.GetOpenTimeList, m_ActivityData.OpenTimeListLength);
		// Only the first open time is shown; 30830 gives hour 8 and minute 30, padded to "0830".
		int hour = listInt[0] % 10000 / 100;
		int minute = listInt[0] % 100;
		StringBuilder stringBuilder = MyStrBuilder.Get();
		if (hour < 10)
		{
			stringBuilder.Append("0");
		}
		stringBuilder.Append(hour);
		if (minute < 10)
		{
			stringBuilder.Append("0");
		}
		stringBuilder.Append(minute);
		string result = stringBuilder.ToString();
		MyStrBuilder.Recycle(stringBuilder);
		return result;
	}

	public void DuiHaoBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		if (GameManager.gameManager.PlayerDataPool.VipLvl < 1)
		{
			MessageTipManager.ShowTips(1662266);
			return;
		}
		// The mark and the stored setting both take the inverse of the value read here, so they
		// stay in step.
		int tunSongIndex = m_ActivityData.TunSongIndex;
		bool isPush = GameManager.gameManager.GameSettingManager.IsPush(tunSongIndex);
		m_DuiHao.SetActive(!isPush);
		GameManager.gameManager.GameSettingManager.SetCommonPushSet(tunSongIndex, !isPush);
	}
}
