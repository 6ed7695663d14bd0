using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CharSoul table (002_Lib/Resources/Tables/FB_CharSoul.txt), filled by column name.</summary>
	public class FB_CharSoul
	{
		public int AppearEffectId;
		public int AttackAnimaId;
		public int CharModelId;
		public string Name;
		public float PaoPaoHeight;
		public int UIModel;
	}
}
