using Shark;

/// <summary>
/// One title (封號) reward row on the right of the god domain merit (戰功) reward panel: the title's name and the
/// points it needs. The panel sorts the rows by m_SortIndex (titles not reached yet first, reached ones after),
/// then by the table id. The prefab's AttributeList: m_lstLabel[0] the name, m_lstLabel[1] the points,
/// m_lstGameObj[0] the reached mark.
/// </summary>
public class RightItem : ComponentBase
{
	public int m_SortIndex = 0;
	public int m_TableId = -1;

	private UILabel m_NameLabel;
	private UILabel m_PointLabel;
	private UnityEngine.GameObject m_ReachedMark;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		if (attrList == null)
		{
			return;
		}
		if (attrList.m_lstLabel.Count > 0)
		{
			m_NameLabel = attrList.m_lstLabel[0];
		}
		if (attrList.m_lstLabel.Count > 1)
		{
			m_PointLabel = attrList.m_lstLabel[1];
		}
		if (attrList.m_lstGameObj.Count > 0)
		{
			m_ReachedMark = attrList.m_lstGameObj[0];
		}
	}

	public void InitRightItem(FB_ShenYuFengHaoBase data)
	{
		if (data == null)
		{
			return;
		}
		m_TableId = data.SceneID;
		bool bReached = GameManager.gameManager.PlayerDataPool.ShenYuData.ShenYuPoint >= data.Point;
		m_SortIndex = bReached ? 1 : 0;
		if (m_NameLabel != null)
		{
			m_NameLabel.text = data.Name;
		}
		if (m_PointLabel != null)
		{
			m_PointLabel.text = data.Point.ToString();
		}
		if (m_ReachedMark != null)
		{
			m_ReachedMark.SetActive(bReached);
		}
	}
}
