/*
 * Holds references to one map point's main sprite, red sprite, name label and effect object. Awake
 * binds them from the first four attribute-list slots, in that order, with slots 0 to 2 carrying
 * the component read from them.
 */
using Shark;
using UnityEngine;
using Games.LogicObj;

public class MonsterPoint : ComponentBase
{
    public UISprite m_mainPointSprite;
    public UISprite m_redPointSprite;
    public UILabel m_nameLabel;
    public GameObject m_effect;
    public FB_MiniMap m_data;
    public string effectName = "";

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attList = GetAttrList();
        m_mainPointSprite = attList.m_lstGameObj[0].GetComponent<UISprite>();
        m_redPointSprite = attList.m_lstGameObj[1].GetComponent<UISprite>();
        m_nameLabel = attList.m_lstGameObj[2].GetComponent<UILabel>();
        m_effect = attList.m_lstGameObj[3];
    }
}
