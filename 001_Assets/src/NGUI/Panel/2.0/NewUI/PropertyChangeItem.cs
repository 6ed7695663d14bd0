/*
 * Shows one line of a floating property-change display. Init fills a plus or minus row according
 * to the value's sign and records timing. ItemUpdate, called with a stagger step, reveals the item
 * after its delay and starts the fade and move tweens after a further gap. Init_Exp and
 * Init_YuanShenExp reuse the plus row for experience text and skip work when nothing has changed.
 * RecycleExpGameObj returns the item to its PropertyChangeLogic.
 */
using System;
using Shark;
using UnityEngine;

public class PropertyChangeItem : ComponentBase
{
	public UILabel m_plusSymbolLabel;

	public UILabel m_plusNameLabel;

	public UILabel m_plusValueLabel;

	public UILabel m_minusSymbolLabel;

	public UILabel m_minusNameLabel;

	public UILabel m_minusValueLabel;

	private GameObject m_plusObj;

	private GameObject m_minusObj;

	public bool m_bIsMoving;

    public PropertyChangeLogic Logic;

	private TweenAlpha m_TweenAlpha;

	private TweenPosition m_TweenPos;

	private float m_Time;

	private bool bPlay;

	private int Index;

	private float m_fDelayTime;

	private bool bShow;

	/// <summary>
	/// -1 marks that no exp has been shown yet, so the first Init_Exp call also sets the symbol and
	/// the name.
	/// </summary>
	private long m_nLastExp = -1L;

	private float m_nLastExpRate;

    private long m_nLastYuanShenExp = -1L;

    private float m_nLastYuanShenExpRate;

    private System.Text.StringBuilder sb = new System.Text.StringBuilder();

	public override void Awake()
	{
		m_plusObj = transform.Find("Plus").gameObject;
		m_minusObj = transform.Find("Minus").gameObject;

		Transform plus = transform.Find("Plus");
		Transform minus = transform.Find("Minus");
		m_plusSymbolLabel = plus.Find("SymbolLabel").GetComponent<UILabel>();
		m_plusNameLabel = plus.Find("NameLabel").GetComponent<UILabel>();
		m_plusValueLabel = plus.Find("ValueLabel").GetComponent<UILabel>();
		m_minusSymbolLabel = minus.Find("SymbolLabel").GetComponent<UILabel>();
		m_minusNameLabel = minus.Find("NameLabel").GetComponent<UILabel>();
		m_minusValueLabel = minus.Find("ValueLabel").GetComponent<UILabel>();
		m_TweenAlpha = gameObject.GetComponent<TweenAlpha>();
		m_TweenPos = gameObject.GetComponent<TweenPosition>();

	}

	public void ItemUpdate(float n)
	{
		if (!m_bIsMoving)
		{
			return;
		}
		// Each step fires once per Init because of bShow and bPlay. Example: delay 1.0, Index 2
		// and n 0.2 show the item after 1.0 s and start the tweens after 1.0 + 0.5 + 0.4 = 1.9 s.
		if (Time.time - m_Time > m_fDelayTime && !bShow)
		{
			bShow = true;
			gameObject.SetActive(true);
		}
		if (bShow == true && Time.time - m_Time > m_fDelayTime + 0.5f + (float)Index * n && !bPlay)
		{
			bPlay = true;
			m_TweenAlpha.enabled = true;
			m_TweenAlpha.PlayForward();
			m_TweenPos.enabled = true;
			m_TweenPos.PlayForward();
		}
	}

	public void Init(int nPropertyId, long nValue, int nIndex, float fDelayTime)
	{
		m_Time = Time.time;
		m_bIsMoving = true;
		bPlay = false;
		bShow = false;
		Index = nIndex;
		m_fDelayTime = fDelayTime;

		// Zero counts as a loss and uses the minus row.
		if (nValue > 0)
		{
			m_plusObj.SetActive(true);
			m_minusObj.SetActive(false);
			m_plusSymbolLabel.text = "+";
			// Property 55 shows the opposite sign in both rows.
			if(nPropertyId == 55)
			{
				m_plusSymbolLabel.text = "-";
			}

			m_plusNameLabel.text = StrDictionary.GetClientDictionaryString(nPropertyId);
			// The sign comes from the symbol label, so the value is shown as its absolute value.
			m_plusValueLabel.text = UIManager.GetAttrValueTxt(Math.Abs(nValue), (EPropertyType)nPropertyId, 0);
			// Places the value 5 units right of the name; a name at x 10 with width 60 puts the
			// value at x 75.
			m_plusValueLabel.transform.localPosition = m_plusNameLabel.transform.localPosition + new Vector3(m_plusNameLabel.width + 5, 0, 0);
		}
		else
		{
			m_plusObj.SetActive(false);
			m_minusObj.SetActive(true);
			m_minusSymbolLabel.text = "-";
			if (nPropertyId == 55)
			{
				m_minusSymbolLabel.text = "+";
			}

			m_minusNameLabel.text = StrDictionary.GetClientDictionaryString(nPropertyId);
			m_minusValueLabel.text = UIManager.GetAttrValueTxt(Math.Abs(nValue), (EPropertyType)nPropertyId, 0);
			m_minusValueLabel.transform.localPosition = m_minusNameLabel.transform.localPosition + new Vector3(m_minusNameLabel.width + 5, 0, 0);
		}
	}

	public void Init_Exp(long nExp)
	{
		// Skipped only when both the exp and the rate match the last call.
		if (m_nLastExp == nExp && m_nLastExpRate == GameManager.Instance.PlayerDataPool.ExpRate)
		{
			return;
		}

		m_plusObj.SetActive(true);
		m_minusObj.SetActive(false);

		if (m_nLastExp == -1)
		{
			m_plusSymbolLabel.text = string.Empty;
			m_plusNameLabel.text = StrDictionary.GetClientDictionaryString(1662305);
		}
		m_plusValueLabel.text = nExp.ToString();

        if (GameManager.Instance.PlayerDataPool.ExpRate > 1)
           {
             // A rate of 1.5 appends " (+50%)"; N0 rounds the percentage to a whole number.
             m_plusValueLabel.text += string.Format(" (+{0:N0}%)", (GameManager.Instance.PlayerDataPool.ExpRate - 1) * 100); 
           }    
		m_nLastExp = nExp;
		m_nLastExpRate = GameManager.Instance.PlayerDataPool.ExpRate;
    }
    /// <summary>
    /// 初始化元神经验显示
    /// </summary>
    public void Init_YuanShenExp(long nExp,int type)
    {
        if (m_nLastYuanShenExp == nExp && m_nLastYuanShenExpRate == GameManager.Instance.PlayerDataPool.AttrData.YuanShenAddExpRate)
        {
            return;
        }
        m_plusObj.SetActive(true);
        m_minusObj.SetActive(false);
        if (m_nLastYuanShenExp == -1)
        {
            m_plusSymbolLabel.text = string.Empty;
            m_plusNameLabel.text = StrDictionary.GetClientDictionaryString(194006);
        }
        m_plusValueLabel.text = nExp.ToString();

        if (GameManager.Instance.PlayerDataPool.AttrData.YuanShenAddExpRate > 1)
        {
            // The bonus is shown only for types 6, 1 and 3, and the rate is divided by 100, so
            // 2500 shows as " (+25%)".
            if (type == 6 || type == 1 || type == 3)
            {
                m_plusValueLabel.text += string.Format(" (+{0:N0}%)", GameManager.Instance.PlayerDataPool.AttrData.YuanShenAddExpRate / 100);
            }               
        }

        m_nLastYuanShenExp = nExp;
        m_nLastYuanShenExpRate = GameManager.Instance.PlayerDataPool.AttrData.YuanShenAddExpRate;
    }

    public void RecycleExpGameObj()
    {
        // Without a Logic owner, nothing is recycled.
        if(Logic != null)
        {
            Logic.RecycleItem(this);
        }
    }
}
