/*
 * Drives one attribute row made of a name label, a current-value label, a next-value label and an
 * effect root, all taken by index from the object's AttributeList during Awake. Callers fill the
 * row through one of the two SetPropertyValue overloads. Both show the increase from the current
 * to the next value, or hide the next label when the next value is -1. Callers can then recolor
 * the row with SetTxtColor and replay the upgrade effect with ShowEffect. Awake must run before
 * any setter, because the label fields stay null until InitAttributes assigns them, and OnDestroy
 * clears them again.
 */
using Games.GlobeDefine;
using UnityEngine;
using Shark;

/// <summary>
/// 魂界属性行逻辑脚本:
/// 包含向上箭头(那个支持#号颜色的,共享的那个)
///     属性名称左边支持#颜色
///     
///     包含升级特效 可选(目前有一个 长条状 白色 的 特效)
/// 
/// </summary>
public class PropertyLineLogic : ComponentBase
{

    #region 成员API
    /// <summary>
    /// The order matters: InitAttributes binds the label fields, and InitData fills the effect
    /// names that ShowEffect uses later.
    /// </summary>
    public override void Awake()
    {
        InitAttributes();
        InitData();
        BindEvents();
        OnEnable();
        Start();
    }

    /// <summary>
    /// 设置属性值
    /// </summary>
    /// <param name="attrId">属性Id</param>
    /// <param name="currentValue">当前属性值</param>
    /// <param name="nextValue">下一级值  -1表示无下一级  /  即  当前属性值 "  下一级数值</param>
    public void SetPropertyValue(int attrId, int currentValue, int nextValue = -1)
    {
        // attrId is used twice: for the name lookup, and cast to EPropertyType so the value text
        // is formatted per attribute type.
        string txt = UITool.GetFormatAttrName(attrId) + ":";
        UIManager.SetLabel(m_Lb_Name, txt);

        txt = UIManager.GetAttrValueTxt(currentValue, (EPropertyType)attrId);
        UIManager.SetLabel(m_Lb_CurValue, txt);

        // -1 is the sentinel for "no next level", so a real next value of -1 cannot be displayed.
        if (nextValue == -1)
        {
            //无下一级，隐藏gameobject
            UIChecker.SetActive(m_Lb_NextValue.gameObject, false);
            return;
        }

        //有下一级
        txt = "+" + UIManager.GetAttrValueTxt(nextValue - currentValue, (EPropertyType) attrId);
        UIManager.SetLabel(m_Lb_NextValue, txt);
        UIChecker.SetActive(m_Lb_NextValue.gameObject, true);
    }

    /// <summary>
    /// 设置属性值
    /// </summary>
    /// <param name="attrName">属性id文本</param>
    /// <param name="currentValue">当前属性值</param>
    /// <param name="nextValue">下一级值  -1表示无下一级  /  即  当前属性值 "  下一级数值</param>
    public void SetPropertyValue(string attrName, int currentValue, int nextValue = -1)
    {
        // Names of at most two characters get the result of ChatTool.SetTextColor inserted after
        // their first character. The name must have at least one character, because Insert at
        // index 1 throws on an empty string.
        if (attrName.Length <= 2)
            attrName = attrName.Insert(1, ChatTool.SetTextColor("[00000000]", attrName));
        attrName = attrName + ":";
        UIManager.SetLabel(m_Lb_Name, attrName);
        // Unlike the id overload, values here are printed as plain integers, with no per-type
        // formatting.
        UIManager.SetLabel(m_Lb_CurValue, currentValue.ToString());
        if (nextValue == -1)
        {
            //无下一级，隐藏gameobject
            UIChecker.SetActive(m_Lb_NextValue.gameObject, false);
            return;
        }

        // The same difference rule applies: current 3 and next 4 show "+1".
        UIManager.SetLabel(m_Lb_NextValue, "+" + (nextValue - currentValue));
        UIChecker.SetActive(m_Lb_NextValue.gameObject, true);
    }

    /// <summary>
    /// 设置颜色 
    /// 输入无&其为空字符串时 默认不修改
    /// </summary>
    /// <param name="nameColor">属性名文本颜色</param>
    /// <param name="currentColor">当前属性值颜色</param>
    /// <param name="nextColor">下一级属性值颜色</param>
    public void SetTxtColor(string nameColor = "", string currentColor = "", string nextColor = "")
    {
        // A null or empty argument leaves that label's existing color, so a caller can recolor
        // only some labels, for example passing "" for the next color.
        if (!string.IsNullOrEmpty(nameColor))
        {
            m_Lb_Name.color = Utils.GetColorByString(nameColor);
        }
        if (!string.IsNullOrEmpty(currentColor))
        {
            m_Lb_CurValue.color = Utils.GetColorByString(currentColor);
        }
        if (!string.IsNullOrEmpty(nextColor))
        {
            m_Lb_NextValue.color = Utils.GetColorByString(nextColor);
        }
    }

    /// <summary>
    /// 显示(或隐藏)  升级成功 特效
    /// (默认隐藏)
    /// </summary>
    public void ShowEffect(bool isShow = false)
    {
        // The root is hidden first, so with isShow false the call only hides the effect, and with
        // true it always goes through an inactive-to-active change.
        UIChecker.SetActive(m_Obj_EffectRoot, false);
        if (isShow)
        {
            // The effect is created only once; a root that already has a child reuses it, so
            // repeated calls do not stack effect instances.
            if (m_Obj_EffectRoot.transform.childCount == 0)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/" + m_UpLevelEffectName, m_Obj_EffectRoot, 0, m_GroupName, 5000);
            }
            UIChecker.SetActive(m_Obj_EffectRoot, true);
        }
    }

    public override void OnDestroy()
    {
        // Drops references first; OnDisable is empty here.
        PartMemberDispose();
        OnDisable();
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }
    #endregion

    #region 私有
    /// <summary>
    /// Attribute组件初始化
    /// </summary>
    private void InitAttributes()
    {
        // These indices must match the prefab's AttributeList layout: game object 0 is the effect
        // root, and labels 0, 1 and 2 are name, current value and next value.
        AttributeList inspector = transform.GetComponent<AttributeList>();
        m_Obj_EffectRoot = inspector.m_lstGameObj[0];
        m_Lb_Name = inspector.m_lstLabel[0];
        m_Lb_CurValue = inspector.m_lstLabel[1];
        m_Lb_NextValue = inspector.m_lstLabel[2];
    }

    /// <summary>
    /// 绑定事件初始化
    /// </summary>
    private void BindEvents()
    {
    }


    /// <summary>
    /// 数据初始化
    /// </summary>
    private void InitData()
    {
        // Both strings are consumed by ShowEffect's CreateEffect call, which forms the path from
        // the "WSUIeffect/" prefix and groups the effect by name.
        m_GroupName = "HuanJingPropertyFx";
        m_UpLevelEffectName = "WS_UI_shuxingtisheng_01";
    }

    private void Start()
    {

    }

    /// <summary>
    /// 释放组件成员持有的引用
    /// </summary>
    private void PartMemberDispose()
    {
        m_Obj_EffectRoot = null;
        m_Lb_Name = null;
        m_Lb_CurValue = null;
        m_Lb_NextValue = null;
    }

    #endregion

    #region 成员字段
    private string m_GroupName;
    private string m_UpLevelEffectName;

    private GameObject m_Obj_EffectRoot;
    private UILabel m_Lb_Name;
    private UILabel m_Lb_CurValue;
    private UILabel m_Lb_NextValue;

    #endregion
}
