/*
 * Wraps one list of selected ids, created empty by the constructor and replaceable through
 * SelectId.
 */
using System.Collections.Generic;
/// <summary>
/// 迈点更加新的数据
/// </summary>
public class MaiDianStarSoul
{
    List<int> m_SelectId;

    public List<int> SelectId
    {
        get { return m_SelectId; }
        set { m_SelectId = value; }
    }

    public MaiDianStarSoul()
    {
        m_SelectId = new List<int>();
    }

}
