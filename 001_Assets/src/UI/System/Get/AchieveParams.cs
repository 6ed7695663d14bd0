/// <summary>
/// Plain holder for an achievement id, an owner name and an achieved-time value.
/// </summary>
public class AchieveParams
{
    public int Id { get; set; }
    public string OwnerName { get; set; }
    public long AchvedTime { get; set; }

    public AchieveParams()
    {
        Id = 0;
        OwnerName = "";
        AchvedTime = 0L;
    }
}
