/// <summary>
/// A plain data record of public integer fields and one text field, with no behaviour.
/// </summary>
public class SectionItem
{
    public int index;
    public int scriptId;
    public int state;
    public int missionId;
    public string text;
    public int type;
    public int uiId;
    public int platformId;
}
