using Shark;

/// <summary>
/// One line of the star wish (星語心願) notice board: who won what ("player got item xN", the item in its quality
/// colour). Height is the label's height, which the board stacks the lines by. The text is the item's first label.
/// </summary>
public class StarWishNoticeItem : ComponentBase
{
	// a line holds at least this height, in NGUI pixels
	private const int MinHeight = 24;

	public int Height = MinHeight;

	private UILabel m_NoticeLabel;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		if (attrList != null && attrList.m_lstLabel.Count > 0)
		{
			m_NoticeLabel = attrList.m_lstLabel[0];
		}
		else
		{
			m_NoticeLabel = GetComponentInChildren<UILabel>();
		}
	}

	public void InitNotice(StarWishNotice notice)
	{
		if (notice == null)
		{
			return;
		}
		if (m_NoticeLabel == null)
		{
			Awake();
		}
		string strItem = string.Empty;
		FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(notice.ItemId);
		if (item != null)
		{
			strItem = Utils.GetFellowNameColor(item.Quality) + item.Name + "[-]";
		}
		string strText = "[5FFFB9]" + notice.UserName + "[-] " + strItem + " x" + notice.ItemCount;
		if (m_NoticeLabel != null)
		{
			m_NoticeLabel.text = strText;
			Height = m_NoticeLabel.height > MinHeight ? m_NoticeLabel.height : MinHeight;
		}
		else
		{
			Height = MinHeight;
		}
	}
}
