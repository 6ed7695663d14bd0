/// <summary>One camp of the ShenYu battle (red 1, blue 2, yellow 3): its points and flags (GC_ShenYuDataRet).</summary>
public class CampData
{
	public int Index;
	public int point;
	public int flagCount;
}
