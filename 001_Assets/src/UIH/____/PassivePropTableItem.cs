/// <summary>
/// One row of the passive attributes that the titles give (title panel): the attribute's name and its "+value".
/// The panel writes both labels; the prefab's AttributeList holds them as m_lstLabel[0] and [1].
/// </summary>
public class PassivePropTableItem : ComponentBase
{
	public UILabel m_nameLabel;
	public UILabel m_valueLabel;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		if (attrList != null)
		{
			if (attrList.m_lstLabel.Count > 0)
			{
				m_nameLabel = attrList.m_lstLabel[0];
			}
			if (attrList.m_lstLabel.Count > 1)
			{
				m_valueLabel = attrList.m_lstLabel[1];
			}
		}
		if (m_nameLabel == null || m_valueLabel == null)
		{
			UILabel[] labels = GetComponentsInChildren<UILabel>(true);
			if (m_nameLabel == null && labels.Length > 0)
			{
				m_nameLabel = labels[0];
			}
			if (m_valueLabel == null && labels.Length > 1)
			{
				m_valueLabel = labels[1];
			}
		}
	}
}
