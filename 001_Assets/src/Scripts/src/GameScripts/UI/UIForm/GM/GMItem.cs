/// <summary>
/// Entry that shows one GM name in its first attribute label and returns that text as GMName.
/// </summary>
public class GMItem:ComponentBase
{
    public UILabel m_NameLabel;
    public override void Awake()
    {
        m_NameLabel=GetAttrList().m_lstLabel[0]; 
    }

    public string GMName
    {
        get
        {
            return m_NameLabel.text;
        }
    }
    public void InitItem(string vName)
    {
        m_NameLabel.text = vName;
    }
}
