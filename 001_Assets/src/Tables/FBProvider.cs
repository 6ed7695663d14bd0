using System;
using System.Collections.Generic;

namespace Shark
{
	/// <summary>
	/// Keeps the rows of one FB_* table, in file order (ListData) and by id (GetDataById, GetData()).
	/// Every FB_XxxProvider is a subclass: class FB_XxxProvider : FBProvider&lt;FB_XxxProvider, FB_Xxx&gt;.
	/// </summary>
	public abstract class FBProvider<TProvider, TRow> : FBTable
		where TProvider : FBProvider<TProvider, TRow>, new()
		where TRow : class, new()
	{
		private static readonly TProvider s_Instance = new TProvider();

		private readonly Dictionary<int, TRow> m_Data = new Dictionary<int, TRow>();
		private readonly List<TRow> m_ListData = new List<TRow>();

		public static TProvider Instance
		{
			get { return s_Instance; }
		}

		public List<TRow> ListData
		{
			get { return m_ListData; }
		}

		public Dictionary<int, TRow> GetData()
		{
			return m_Data;
		}

		public TRow GetDataById(int id)
		{
			TRow row;
			if (m_Data.TryGetValue(id, out row))
			{
				return row;
			}
			return null;
		}

		public TRow GetDataById(long id)
		{
			return GetDataById((int)id);
		}

		public override Type RowType
		{
			get { return typeof(TRow); }
		}

		public override void Clear()
		{
			m_Data.Clear();
			m_ListData.Clear();
		}

		public override void AddRow(int id, object row)
		{
			m_Data[id] = (TRow)row;
			m_ListData.Add((TRow)row);
		}
	}
}
