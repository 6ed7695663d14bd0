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
		int num = id / 1000;
		int num2 = TimeCheckHelp.CheckRefreshTime(num, ERefreshType.PER_DAY);
		int num3 = 0;
		num3 = ((num2 != num && num != 0) ? 0 : (id % 1000));
		m_Content = attrList.m_lstLabel[0];
		m_Content.text = StrDictionary.GetClientDictionaryString(13074, num3);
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
