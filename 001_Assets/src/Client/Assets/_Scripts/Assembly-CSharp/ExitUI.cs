/*
 * Exit confirmation panel whose first button quits the app and whose other two buttons close the
 * panel and remove the blur. Its label shows a count read from saved mission data.
 */
using Shark;

public class ExitUI : ComponentBase
{
	private UILabel m_Content;

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickExitGameBtn));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickContinueGameBtn));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickContinueGameBtn));
		int id = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_LastSoloTime);
		int soloDay = id / 1000;
		int refreshDay = TimeCheckHelp.CheckRefreshTime(soloDay, ERefreshType.PER_DAY);
		int soloCount = 0;
		// The stored value packs the day times 1000 plus a count. For example, 19005 is day 19
		// with count 5. The count is shown when the stored day is 0 or matches the day returned by
		// the refresh check; otherwise 0 is shown.
		soloCount = ((refreshDay != soloDay && soloDay != 0) ? 0 : (id % 1000));
		m_Content = attrList.m_lstLabel[0];
		m_Content.text = StrDictionary.GetClientDictionaryString(13074, soloCount);
	}

	public void OnClickExitGameBtn()
	{
		GameManager.gameManager.UnRegQuitFunction();
		GameManager.gameManager.QuitApp();
	}

	public void OnClickContinueGameBtn()
	{
		UIManager.CloseUI(862, true, false, null);
		CameraEffectManager.instance.HideBoxBlur();
	}
}
