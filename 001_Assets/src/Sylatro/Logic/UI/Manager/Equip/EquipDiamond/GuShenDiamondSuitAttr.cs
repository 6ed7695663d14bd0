/*
 * Shows one suit bonus: a name from the client dictionary and one label per attribute of a suit
 * config, each built from the attribute template under the grid.
 */
using Shark;

public class GuShenDiamondSuitAttr : ComponentBase
{
    private UILabel m_NameLabel;
    private UIGrid m_AttrGrid;
    private UnityEngine.GameObject m_AttrGo;

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        var field = GetAttrList();
        m_AttrGrid = field.m_lstGameObj[0].GetComponent<UIGrid>();
        m_AttrGo = field.m_lstGameObj[1];
        m_NameLabel = field.m_lstLabel[0];
    }

    public void OnInitData(int id,int index)
    {
        var _config = FB_OldGodSuitAttrProvider.Instance.GetDataById(id);
        if (_config == null) return;
        int nCount = 0;
        for(var i = 0; i < _config.AttrIdListLength; i++)
        {
            int attrId = _config.GetAttrIdList(i);
            int attrValue = _config.GetAttrValueList(i);
            // Only pairs with a non-negative id and a positive value get a label. The id is used
            // both as the dictionary string id for the name and as the EPropertyType for
            // formatting. For example, pairs (a,10), (b,0) and (c,5) give two labels and nCount 2.
            if(attrId >= 0 && attrValue > 0)
            {
                var hpItem = UITool.GetOrCreateGo(nCount, m_AttrGrid.transform, m_AttrGo);
                var attrName = StrDictionary.GetClientDictionaryString(attrId);
                var nums = UIManager.GetAttrValueTxt(attrValue, (EPropertyType)attrId);
                UIManager.SetLabel(hpItem.GetComponent<UILabel>(), attrName + "+" + nums);
                nCount++;
            }
        }
        UITool.SetChildActiveFalse(nCount, m_AttrGrid.transform);
        m_AttrGrid.Reposition();
        // The name string id is 26632 plus index, so index 2 reads 26634.
        UIManager.SetLabel(m_NameLabel, StrDictionary.GetClientDictionaryString(26632 + index));
    }
}
