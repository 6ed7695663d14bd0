/// <summary>A row of the StarWishRewardShow table.</summary>
public class Tab_StarWishRewardShow : TabRow
{
}
