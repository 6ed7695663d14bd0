/*
 * Fills one entry of a function-preview list from a FB_FunctionPrepare row and curId, the id of
 * the entry in progress. Entries with an id up to curId show the progress label, the current entry
 * shows an effect, and later entries get a lock icon and gray styling. The unlock text and the
 * slider come from either a level or a mission requirement.
 */
using System;
using Shark;
using UnityEngine;

internal class FuncPerItem : ComponentBase
{
	/// <summary>
	/// Widgets come by list index from this transform's AttributeList, and InitItem reruns this on
	/// every call.
	/// </summary>
	private void InitInspector()
	{
		AttributeList attrList = transform.GetComponent<AttributeList>();
		System.Collections.Generic.List<GameObject> lstGameObj = attrList.m_lstGameObj;
		slider = lstGameObj[0].GetComponent<UISlider>();
		m_LockIconObj = lstGameObj[1];
		m_ingLabelObj = lstGameObj[2];
		m_ingLabel = lstGameObj[2].GetComponent<UILabel>();
		m_bgIcon = lstGameObj[3].GetComponent<UISprite>();
		m_chapterIcon = lstGameObj[4].GetComponent<GrayUISprite>();
		m_effect = lstGameObj[5];
		System.Collections.Generic.List<UILabel> lstLabel = attrList.m_lstLabel;
		m_Title = lstLabel[0];
		m_TitleName = lstLabel[1];
		m_LimitTips = lstLabel[2];
	}

	public void InitItem(FB_FunctionPrepare vData, int curId)
	{
		InitInspector();
		m_Title.text = vData.ChapterName;
		m_TitleName.text = vData.FunctionName;
		m_chapterIcon.spriteName = vData.FuncIcon;
		m_chapterIcon.MakePixelPerfect();
		// The current entry shows the text of entry 60000027, and every other entry shows
		// 60000052.
		m_ingLabel.text = (vData.ID != curId) ? StrDictionary.GetClientDictionaryString(60000052) : StrDictionary.GetClientDictionaryString(60000027);

		m_ingLabelObj.SetActive(vData.ID <= curId);
		m_LockIconObj.SetActive(vData.ID > curId);
		string limitText = string.Empty;
		string lvlString = Utils.GetLvlString(vData.FuncClass, true);
		// MissionID -1 gives level-only text. Otherwise the mission name is added: UnlockType 1
		// uses one format, any other type uses another, and a missing mission row gives "-1".
		if (vData.MissionID != -1)
		{
			FB_MissionDictionary datById = FB_MissionDictionaryProvider.Instance.GetDataById(vData.MissionID);
			if (datById == null)
			{
				limitText = "-1";
			}
			else if (vData.UnlockType == 1)
			{
				limitText = StrDictionary.GetClientDictionaryString(1662306, lvlString, datById.MissionName);
			}
			else
			{
				limitText = StrDictionary.GetClientDictionaryString(1662308, lvlString, datById.MissionName);
			}
		}
		else
		{
			limitText = lvlString + StrDictionary.GetClientDictionaryString(1662021);
		}
        m_LimitTips.text = limitText;
        

		//进度条纠错处理
		float progress = 0f;
        float level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
		// UnlockType -1 compares level with FuncClass: level 30 toward 40 gives 0.75. UnlockType 0
		// compares the main mission's 1-based position in the mission list with the unlock
		// mission's position, so 9 of 12 gives 0.75.
		if (vData.UnlockType == -1)
		{
			progress = level / vData.FuncClass;

        }

        if (vData.UnlockType == 0)
		{
			System.Collections.Generic.List<FB_MissionBase> listData = FB_MissionBaseProvider.Instance.ListData;
			float curMissionIndex = listData.IndexOf(FB_MissionBaseProvider.Instance.GetDataById(GameManager.gameManager.MissionManager.CurMainMissionId)) + 1;
			float unlockMissionIndex = listData.IndexOf(FB_MissionBaseProvider.Instance.GetDataById(vData.MissionID)) + 1;
			// An unlock mission missing from the list gets index 0, which counts as complete.
			if (unlockMissionIndex != 0f)
			{
				progress = curMissionIndex / unlockMissionIndex;

            }
			else
			{
				progress = 1f;
            }

        }

        // NaN from 0/0 becomes 0 and values above 1 are clamped to 1. Any other unlock type leaves
        // progress at 0.
        if (float.IsNaN(progress))
		{
			progress = 0f;
        }

        if (progress > 1f)
		{
			progress = 1f;
        }

        slider.value = progress;

        if (vData.ID > curId)
		{
			SetUnlock();
		}

		m_effect.SetActive(vData.ID == curId);
	}

	private void SetUnlock()
	{
		m_bgIcon.spriteName = "bg_Locked";
		m_chapterIcon.SetGray();
		m_Title.color = Utils.GetColorByString("dce4ec");
		m_TitleName.gradientTop = Utils.GetColorByString("e3e3e3");
		m_TitleName.gradientBottom = Utils.GetColorByString("8c8c8c");
		m_ingLabel.color = Utils.GetColorByString("818181");
	}

	private UISlider slider;

	private GameObject m_LockIconObj;

	private GameObject m_ingLabelObj;

	private GameObject m_effect;

	private UILabel m_ingLabel;

	private UISprite m_bgIcon;

	private GrayUISprite m_chapterIcon;

	private UILabel m_Title;

	private UILabel m_TitleName;

	private UILabel m_LimitTips;
}
