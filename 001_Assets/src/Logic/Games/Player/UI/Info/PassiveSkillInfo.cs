/*
 * Shows a detail popup for one PassiveSkillItem. It starts hidden after Awake. UpdateSkillInfo
 * places it beside the given item, copies that item's name and icon, loads the description text
 * and resizes the background to fit. The close button hides it again.
 */
using UnityEngine;

public class PassiveSkillInfo : ComponentBase
{
    /// <summary>
    /// 技能名称
    /// </summary>
    private UILabel m_SkillName;

    /// <summary>
    /// 技能图标
    /// </summary>
    private UISprite m_SkillIcon;

    /// <summary>
    /// 技能限制有效时间
    /// </summary>
    private UILabel m_SkillTime;

    /// <summary>
    /// 技能描述
    /// </summary>
    private UILabel m_SkillDesc;

    /// <summary>
    /// 技能背景图
    /// </summary>
    private UISprite m_SkillBg;

    /// <summary>
    /// 当前技能项
    /// </summary>
    private PassiveSkillItem m_CurItem;

    /// <summary>
    /// 背景图超出文本的UI偏移量
    /// </summary>
    private const int BgYOffset = 16;

    /// <summary>
    /// 当前技能项
    /// </summary>
    public PassiveSkillItem CurItem
    {
        get { return m_CurItem; }
    }

    public override void Awake()
    {
        InitInspector();
        gameObject.SetActive(false);
    }

    private void InitInspector()
    {
        AttributeList attr_List = GetAttrList();

        // Positions in the attribute list must match the prefab order: name, icon, time,
        // description, background.
        m_SkillName = attr_List.m_lstGameObj[0].GetComponent<UILabel>();
        m_SkillIcon = attr_List.m_lstGameObj[1].GetComponent<UISprite>();
        m_SkillTime = attr_List.m_lstGameObj[2].GetComponent<UILabel>();
        m_SkillDesc = attr_List.m_lstGameObj[3].GetComponent<UILabel>();
        m_SkillBg = attr_List.m_lstGameObj[4].GetComponent<UISprite>();

        // The first attribute button hides the popup.
        attr_List.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseBtnOnClick));
    }

    /// <summary>
    /// 更新技能信息
    /// </summary>
    /// <param name="vItem"></param>
    public void UpdateSkillInfo(PassiveSkillItem vItem)
    {
        // The offset is added to the item's local position, so it is measured in the item parent's
        // coordinates: 400 right and 36 up.
        transform.localPosition = vItem.gameObject.transform.localPosition + new Vector3(400f, 36f, 0f);
        m_CurItem = vItem;
        m_SkillName.text = vItem.SkillName.text;
        //更新技能图标
        m_SkillIcon.spriteName = vItem.SkillIcon.spriteName;
        //设置技能描述，然后根据文本大小更新背景图大小
        m_SkillDesc.text =StrDictionary.GetClientDictionaryString(vItem.PassiveBase.SkillDescId);
        // The background is sized from both labels plus padding. For example, a description of 60
        // and a name of 24 give 60 + 24 + 16 = 100.
        m_SkillBg.height = (int)(m_SkillDesc.height + m_SkillName.height + BgYOffset);
    }

    /// <summary>
    /// 关闭按钮单击
    /// </summary>
    public void CloseBtnOnClick()
    {
        gameObject.SetActive(false);
    }
}
