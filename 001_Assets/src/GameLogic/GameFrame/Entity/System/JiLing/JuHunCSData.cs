/// <summary>
/// Holds stage, battle flag, experience and monster count; construction sets Stage -1, IsBattle
/// true, zeros.
/// </summary>
public class JuHunCSData
{
    public int Stage;
    public bool IsBattle;
    public long Exp;
    public int MonNum;

    public JuHunCSData()
    {
        CleanUp();
    }

    private void CleanUp()
    {
        Stage = -1;
        IsBattle = true;
        Exp = 0;
        MonNum = 0;
    }
}
