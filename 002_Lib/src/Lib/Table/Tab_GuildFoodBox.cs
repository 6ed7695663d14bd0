/// <summary>A row of the GuildFoodBox table.</summary>
public class Tab_GuildFoodBox : TabRow
{
}
