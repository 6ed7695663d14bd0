/// <summary>
/// 物品ID与数量
/// </summary>
public struct IdAndCount
{
    public int m_Id;
    /// <summary>
    /// Count is a long, so it may exceed the int range.
    /// </summary>
    public long m_Count;
    public IdAndCount(int id, long count)
    {
        this.m_Id = id;
        this.m_Count = count;
    }
}
