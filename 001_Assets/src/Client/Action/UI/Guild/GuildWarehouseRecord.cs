/// <summary>
/// One line of the guild warehouse's record list (who put in or took out what): the panel gives the finished text
/// and the line's index; odd lines show the alternate background. The prefab's AttributeList: m_lstLabel[0] the
/// text, m_lstGameObj[0] the alternate background.
/// </summary>
public class GuildWarehouseRecord : ComponentBase
{
	public int m_Index = -1;

	private UILabel m_RecordLabel;
	private UnityEngine.GameObject m_AlternateBg;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		if (attrList != null)
		{
			if (attrList.m_lstLabel.Count > 0)
			{
				m_RecordLabel = attrList.m_lstLabel[0];
			}
			if (attrList.m_lstGameObj.Count > 0)
			{
				m_AlternateBg = attrList.m_lstGameObj[0];
			}
		}
		if (m_RecordLabel == null)
		{
			m_RecordLabel = GetComponentInChildren<UILabel>();
		}
	}

	public void Init(string strRecord, int nIndex)
	{
		m_Index = nIndex;
		if (m_RecordLabel != null)
		{
			m_RecordLabel.text = strRecord;
		}
		if (m_AlternateBg != null)
		{
			m_AlternateBg.SetActive(nIndex % 2 == 1);
		}
	}
}
