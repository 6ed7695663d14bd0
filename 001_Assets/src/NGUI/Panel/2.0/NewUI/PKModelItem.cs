/*
 * One entry in the PK mode list: InitItem picks a slot, and a click sends that slot's mode id to
 * the server and closes the panel.
 */
using Shark;
using UnityEngine;

/// <summary>
/// Pk模式UI
/// </summary>
public class PkModelItem : ComponentBase
{    
    /// <summary>
    /// PK模式名称
    /// </summary>
    public UILabel m_PkName;
    /// <summary>
    /// PK模式的ID
    /// </summary>
    private int[] m_PkModelId;

    private string[] m_PkModelName;

    int m_Index;

	public override void Awake()
	{	
        m_PkName = transform.Find("Label").GetComponent<UILabel>();
        // Ids and names line up by slot; slot 1 is mode 13 with name key 2003269.
        m_PkModelId = new int[]{ 0, 13, 14, 15 };
        m_PkModelName = new string[4];
        for (int i = 0; i < m_PkModelName.Length; i++)
        {
            m_PkModelName[i] = StrDictionary.GetClientDictionaryString(2003268 + i);
        }
	}

    /// <summary>
    /// nIndex must be 0 to 3.
    /// </summary>
    public void InitItem(int nIndex)
    {
        m_PkName = transform.Find("Label").GetComponent<UILabel>();
        this.m_Index = nIndex;
        m_PkName.text = m_PkModelName[nIndex];       
    }

    public void ItemBtnOnClick()
    {
        CG_ChangePkModel cm = new CG_ChangePkModel();
        // m_Index stays 0, meaning mode 0, until InitItem runs.
        cm.PkModelId =  m_PkModelId[m_Index];
        NetworkSystem.Instance.SendMessage(cm);
        CEventManager.Instance.FireEvent(EEventType.Event_ClosePkPanel);
    }
}
