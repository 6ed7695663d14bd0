namespace Shark
{
	/// <summary>A row of the ActWanGuMissionClass table (002_Lib/Resources/Tables/FB_ActWanGuMissionClass.txt).</summary>
	public class FB_ActWanGuMissionClass
	{
	}
}
