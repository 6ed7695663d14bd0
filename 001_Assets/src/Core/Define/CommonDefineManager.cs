/// <summary>
/// 公共定义：界面名字对应的界面编号（CommonDefine.UINameStringType.FriendUI ...），取自 UIInfo。
/// </summary>
public class CommonDefineManager
{
	/// <summary>
	/// Created on first read of Instance and reused afterwards; callers reach the id as
	/// Instance.CommonDefine.UINameStringType.FriendUI, an int copied from UIInfo.FriendUI when the
	/// nested objects are built.
	/// </summary>
	private static CommonDefineManager m_Instance;

	public static CommonDefineManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new CommonDefineManager();
			}
			return m_Instance;
		}
	}

	public CommonDefineData CommonDefine = new CommonDefineData();

	public class CommonDefineData
	{
		public UINameStringTypeData UINameStringType = new UINameStringTypeData();
	}

	public class UINameStringTypeData
	{
		public int FriendUI = UIInfo.FriendUI;
	}
}
