using System;

namespace Shark
{
	/// <summary>
	/// What the table loader (ResourceManager.LoadFBTable) sees of every FB_*Provider: the row class it holds,
	/// and how to empty and fill it.
	/// </summary>
	public abstract class FBTable
	{
		public abstract Type RowType { get; }

		public abstract void Clear();

		public abstract void AddRow(int id, object row);
	}
}
