/*
 * Holds one card's id, owned count, level, quality and break count for a card list, plus an
 * optional CardTableItem that RecycleCardTableItem destroys.
 */
using UnityEngine;
using Shark;

public class ListCardInfo
{
    private int m_id;
    private int m_count;
    private int m_level;
    private int m_breakNum;
	private byte m_showTipsDelayCounter;	//用于控制提示频率，每16次只弹一次提示
	private CardGameData.eCardQuanlity	m_quanlity;

    public CardTableItem cti { get; set; }
	public bool IsAboutToBreaking { get; set; }

    public int BreakCount
    {
        get { return m_breakNum; }
        set
		{ 
			m_breakNum = value;
			// Break count is clamped to 0..Count. Each set above the count advances a byte
			// counter, and only every 16th such set shows tip 11533, at counter values 15, 31, 47
			// and so on. The byte wraps at 256, which keeps that spacing.
			if (m_breakNum > m_count)
			{
				m_breakNum = m_count;
				if ((m_showTipsDelayCounter++ & 0xf) == 0xf)
					MessageTipManager.ShowTips(11533);
			}
			if (m_breakNum < 0)
				m_breakNum = 0;
		}
    }

    public ListCardInfo()
    {
        m_id = 0;
        m_count = 0;
        m_level = 0;
        cti = null;
    }

    public int Id
    {
        get { return m_id; }
        set { m_id = value; }
    }

    public int Count
    {
        get { return m_count; }
        set { m_count = value; }
    }

    public int Level
    {
        get { return m_level; }
        set { m_level = value; }
    }

    public CardGameData.eCardQuanlity Quanlity
    {
        get { return m_quanlity; }
        set { m_quanlity = value; }
    }

    public void RecycleCardTableItem()
    {
        if (cti != null)
        {
            cti.OnDestroy();
        }
    }
}
