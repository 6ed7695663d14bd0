/// <summary>A row of the IapGiftUI table.</summary>
public class Tab_IapGiftUI : TabRow
{
}
