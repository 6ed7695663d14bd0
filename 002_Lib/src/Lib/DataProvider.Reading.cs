using System.Collections;

namespace Shark
{
	/// <summary>
	/// The reading half of DataProvider: DoReadFiles (DataProvider.cs) loads every Tab_* table from the project's
	/// resources, a few a frame, then calls readFinishDelegate.
	/// </summary>
	public partial class DataProvider
	{
		public delegate void ReadFinishDelegate();

		private ReadFinishDelegate readFinishDelegate;

		/// <summary>
		/// The reading to run as a coroutine; onFinish is called once every table is read.
		/// </summary>
		public IEnumerator ReadFiles(ReadFinishDelegate onFinish)
		{
			readFinishDelegate = onFinish;
			return DoReadFiles();
		}

		/// <summary>
		/// Reads one table (path under 002_Lib/Resources) into its rows; a table without a file is left empty.
		/// </summary>
		private void LoadData<T>(DataInstance<T> instance, string path) where T : IDataUnit, new()
		{
			instance.GetData().Clear();
			instance.ListData.Clear();
			string content = TableReader.ReadText(path);
			if (content != null)
			{
				instance.Load(content);
			}
		}
	}
}
