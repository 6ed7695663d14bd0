/*
 * Base for progress checks against the FB_StrengthenBase table. A subclass constructor calls
 * InitAnalyze to collect the rows whose UseLogic equals its logic id, sorted by ID. Later,
 * GetCurRate measures one player value against a chosen row. SetCurRate turns that value into
 * CurRate, a "value/goal" StrProgress, ProgressFull for the chosen row and IsFull once every row
 * is reached, then returns the row's dictionary text. Subclass GetCurRate methods must set
 * CurStrengthenBaseData before calling SetCurRate, because every goal and text id is read from it.
 * Dispose hands the pooled row list back.
 */
using Shark;
public class AnalyzeLogic : System.IDisposable
{
    public string Icon { get; set; }
    public int CurRate { get; set; }
    public bool IsFull { get; set; }
    public bool ProgressFull { get; set; }
    public string StrProgress { get; set; }
    /// <summary>
    /// Reads UseLogic from the current row, so it throws until CurStrengthenBaseData holds a
    /// non-null row.
    /// </summary>
    public int LogicID
    {
        get { return this.CurStrengthenBaseData.UseLogic; }
    }
    public Shark.FB_StrengthenBase CurStrengthenBaseData { get; set; }
    public System.Collections.Generic.List<Shark.FB_StrengthenBase> DataList { get; set; }
    /// <summary>
    /// The base version only stores the row and returns an empty string; subclasses call it with
    /// null and then assign the real row themselves.
    /// </summary>
    public virtual string GetCurRate(Shark.FB_StrengthenBase vTargetBase = null)
    {
        this.CurStrengthenBaseData = vTargetBase;
        return string.Empty;
    }
    /// <summary>
    /// Only returns DataList to MyListPool when InitAnalyze has created it.
    /// </summary>
    public void Dispose()
    {
        if (this.DataList != null)
        {
            MyListPool<Shark.FB_StrengthenBase>.Recycle(this.DataList);
        }
    }
    /// <summary>
    /// IsFull is reset only here; SetCurRate can set it to true but never back to false.
    /// </summary>
    protected void InitAnalyze(Games.GlobeDefine.EAnalyzeLogiceId curLogic)
    {
        this.IsFull = false;
        this.DataList = MyListPool<Shark.FB_StrengthenBase>.Get();
        System.Collections.Generic.List<Shark.FB_StrengthenBase> dataCollection = FB_StrengthenBaseProvider.Instance.ListData;
        for (int i = 0; i < dataCollection.Count; i++)
        {
            Shark.FB_StrengthenBase data = dataCollection[i];
            if (data.UseLogic == (int)curLogic)
            {
                this.DataList.Add(data);
            }
        }
        // Ascending ID order matters to SetCurRate, which walks the rows in this order and stops
        // at the first unreached goal. The lowest-ID row supplies Icon, which stays unset when no
        // row matches.
        if (this.DataList.Count > 0)
        {
            this.DataList.Sort(delegate(Shark.FB_StrengthenBase x, Shark.FB_StrengthenBase y)
            {
                return x.ID - y.ID;
            });
            this.Icon = this.DataList[0].Icon;
        }
    }
    public string SetCurRate(int updateValue, string strName, bool hasProgress = true, string param0 = null)
    {
        string result = string.Empty;
        this.CurRate = updateValue;
        // ProgressFull concerns only the chosen row, while IsFull below concerns the whole list.
        this.ProgressFull = updateValue >= this.CurStrengthenBaseData.GoalNum;
        if (hasProgress)
        {
            System.Text.StringBuilder sb = MyStrBuilder.Get();
            sb.Append(updateValue);
            sb.Append("/");
            sb.Append(this.CurStrengthenBaseData.GoalNum);
            this.StrProgress = sb.ToString();
            MyStrBuilder.Recycle(sb);
        }
        else
        {
            // Without numeric progress the row is shown as a single yes/no step.
            this.StrProgress = ((!this.ProgressFull)  ? "0/1" : "1/1");
        }
        // Counts reached rows from the start. With goals 10, 20, 30 and a rate of 25, the loop
        // stops at 30 with a count of 2, so IsFull stays false; a rate of 30 gives 3 and sets it.
        // An empty DataList gives 0 == 0 and so also sets IsFull.
        int countFull = 0;
        for (int i = 0; i < this.DataList.Count; i++)
        {
            if (this.DataList[i].GoalNum > this.CurRate)
            {
                break;
            }
            countFull++;
        }
        if (countFull == this.DataList.Count)
        {
            this.IsFull = true;
        }
        // When param0 is given, it becomes the second format argument after strName.
        if (param0 != null)
        {
            result = StrDictionary.GetClientDictionaryString(this.CurStrengthenBaseData.StrDictID, new object[]
            {
                strName,
                param0
            });
        }
        else
        {
            result = StrDictionary.GetClientDictionaryString(this.CurStrengthenBaseData.StrDictID, new object[]
            {
                strName
            });
        }
        return result;
    }
    public virtual bool IsDone()
    {
        return false;
    }
    public virtual bool Opened
    {
        get { return true; }
    }
    public class AnalyzeSortCompare : System.Collections.Generic.IComparer<Shark.FB_StrengthenBase>
    {
        public int Compare(Shark.FB_StrengthenBase x, Shark.FB_StrengthenBase y)
        {
            return x.ID - y.ID;
        }
    }
}
