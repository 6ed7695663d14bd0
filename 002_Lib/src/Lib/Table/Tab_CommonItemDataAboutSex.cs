/// <summary>A row of the CommonItemDataAboutSex table.</summary>
public class Tab_CommonItemDataAboutSex : TabRow
{
}
