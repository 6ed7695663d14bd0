using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// The leader dismisses his team (TeamManager.RequestDismissTeam).
	// No file of the tree gives its message id: it takes the next id above CG_QuitTeam_Ask's (2234).
	[global::Message(2235)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_DismissTeam_Ask
	{
		public CG_DismissTeam_Ask()
		{
		}
	}
}
