/*
 * Draws one charge-gift tab with a selected background, an unselected background, a name label and
 * a red point. All four are taken from the attribute list in Awake, so Init and the setters only
 * work after Awake has run.
 */
using UnityEngine;
using System.Text;

public class ChongJiTabItem : ComponentBase
{
    private GameObject m_select;
    private GameObject m_unSelect;
    private GameObject m_redPoint;
    private UILabel m_tabName;

    private string m_name;

    private void InitInspector()
    {
        AttributeList vAttrList = GetAttrList();

        m_select = vAttrList.m_lstGameObj[0];
        m_unSelect = vAttrList.m_lstGameObj[1];

        m_tabName = vAttrList.m_lstGameObj[2].GetComponent<UILabel>();

        m_redPoint = vAttrList.m_lstGameObj[3];
    }

    public override void OnEnable()
    {
      
    }
    public override void OnDisable()
    {
        
    }

    

    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    /// <summary>
    /// Stores the name and turns both the selected state and the red point off.
    /// </summary>
    public void Init(string name)
    {
        m_name = name; 
        SetSelectState(false);
        SetRedPoint(false);
    }

    public void SetSelectState(bool isSelect)
    {
        m_select.SetActive(isSelect);
        m_unSelect.SetActive(!isSelect);

        // The label is rebuilt from the stored name on every call with an NGUI color tag in front,
        // and the pooled builder is returned after ToString.
        StringBuilder sb = MyStrBuilder.Get();
        if (isSelect)
        {
            sb.Append("[2D303C]");  //选中是文本颜色
        }
        else
        {
            sb.Append("[B8D7FF]");  //非选中时文本颜色
        }

        //关闭描边
        m_tabName.effectStyle = UILabel.Effect.None;

        sb.Append(m_name);

        string result = sb.ToString();
        MyStrBuilder.Recycle(sb);

        m_tabName.text = result;
    }

    public void SetRedPoint(bool isActive)
    {
        m_redPoint.SetActive(isActive);
    }
}
