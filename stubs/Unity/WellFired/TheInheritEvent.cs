// Stand-in for the uSequencer event class (in WellFired) that asks the game whether a function is open; the game sets GetMovState.
using System;

namespace WellFired
{
	public static class TheInheritEvent
	{
		public static Func<bool> GetMovState;
	}
}
