using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ClientStoryTable table (002_Lib/Resources/Tables/FB_ClientStoryTable.txt), filled by column name.</summary>
	public class FB_ClientStoryTable
	{
		public int NextId;
		public int SoundID;
		public int SpeakerID;
		public bool IsShowFakeObj;
		public float NextPageTime;
		public string RoleName;
		public string Story;
	}
}
