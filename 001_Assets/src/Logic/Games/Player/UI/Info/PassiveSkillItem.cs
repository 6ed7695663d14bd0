/*
 * Runs one pooled passive-skill popup. InitItem fills the name, icon and gradient colours.
 * PlayScaleTween pops the item in and slides the name; when scaling finishes the alpha fade
 * starts, and when the fade finishes ResetItem returns the object to PassiveSkillPanelLogic's
 * queue. PlayTween raises a flag that Update turns into one 50-unit upward step. m_Init makes the
 * first PlayTween after a fresh init do nothing.
 */
using Games.GlobeDefine;
using UnityEngine;
using Shark;

/// <summary>
/// 被动技能描述类
/// 包含三个tween：实现 出现->向上->渐隐消失 效果
/// 开始状态设置到UI正中
/// scale tween：获得数据后先隐藏再快速出现
/// </summary>
public class PassiveSkillItem : ComponentBase
{
    /// <summary>
    /// 技能名称
    /// </summary>
    private UILabel m_SkillName;

    public UILabel SkillName
    {
        get { return m_SkillName; }
        set { m_SkillName = value; }
    }

    /// <summary>
    /// 技能图标
    /// </summary>
    private UISprite m_SkillIcon;

    public UISprite SkillIcon
    {
        get { return m_SkillIcon; }
        set { m_SkillIcon = value; }
    }

    /// <summary>
    /// 技能基础数据
    /// </summary>
    private Shark.FB_PassiveSkillBase m_PassiveBase;

    public Shark.FB_PassiveSkillBase PassiveBase
    {
        get { return m_PassiveBase; }
        set { m_PassiveBase = value; }
    }

    /// <summary>
    /// 缩放Tween组件
    /// </summary>
    private TweenScale m_ScaleTween;

    /// <summary>
    /// 渐隐Tween组件
    /// </summary>
    private TweenAlpha m_AlphaTween;

    /// <summary>
    /// 向上移动Tween组件
    /// </summary>
    private TweenPosition m_UpMoveTween;

    private TweenPosition m_NameTween;

    private GameDefine_Globe.DAMAGEBOARD_TYPE type;

    /// <summary>
    /// 向上移动最大量
    /// </summary>
    private Vector3 maxPos = new Vector3(0f, 100f, 0f);

    /// <summary>
    /// UIWidget组件
    /// </summary>
    private UIWidget m_widget;

    /// <summary>
    /// 逻辑脚本
    /// </summary>
    private PassiveSkillPanelLogic m_logic;

    /// <summary>
    /// 防止第一次触发初始化的时候出现tween
    /// </summary>
    public bool m_Init = true;

    /// <summary>
    /// 触发向上移动tween
    /// </summary>
    private bool bUpMove;

    public override void Awake()
    {
        InitInspector();
        InitTween();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// 设置逻辑脚本的引用
    /// </summary>
    /// <param name="logic"></param>
    public void SetLogic(PassiveSkillPanelLogic logic)
    {
        m_logic = logic;
    }

    private void InitInspector()
    {
        AttributeList attr_List = GetAttrList();

        m_SkillName = attr_List.m_lstGameObj[0].GetComponent<UILabel>();
        m_SkillIcon = attr_List.m_lstGameObj[1].GetComponent<UISprite>();
        m_NameTween = attr_List.m_lstGameObj[2].GetComponent<TweenPosition>();

        m_UpMoveTween = gameObject.GetComponent<TweenPosition>();
        m_ScaleTween = gameObject.GetComponent<TweenScale>();
        m_AlphaTween = gameObject.GetComponent<TweenAlpha>();
        m_widget = gameObject.GetComponent<UIWidget>();
    }

    /// <summary>
    /// 初始化技能数据
    /// </summary>
    /// <param name="nPassiveBase"></param>
    public void InitItem(Shark.FB_PassiveSkillBase nPassiveBase)
    {
        m_Init = true;
        m_PassiveBase = nPassiveBase;
        if (nPassiveBase == null)
            return;
        SetSkillLabel();
        UIManager.SetSkillIcon(m_SkillIcon, nPassiveBase.Icon, 0);
    }

    /// <summary>
    /// 触发放大动画
    /// </summary>
    public void PlayScaleTween()
    {
        PlayScaleTween(m_ScaleTween);
    }

    /// <summary>
    /// 初始化Tween的回调函数
    /// </summary>
    private void InitTween()
    {
        // Chains the tweens: the end of scaling starts the fade, and the end of the fade resets
        // and pools the item.
        m_ScaleTween.SetOnFinished(PlayeRightMoveTween);

        m_AlphaTween.SetOnFinished(ResetItem);
    }

    /// <summary>
    /// 触发放大动画
    /// </summary>
    /// <param name="tween"></param>
    private void PlayScaleTween(TweenScale tween)
    {
        // Both tweens restart from their start values, so the item can be replayed while a
        // previous run is still in progress.
        tween.ResetToBeginning();
        tween.PlayForward();

        m_NameTween.ResetToBeginning();
        m_NameTween.PlayForward();
    }

    /// <summary>
    /// 触发向上移动动画
    /// </summary>
    public void PlayTween()
    {
        // The first request after an init only clears the guard, so a freshly shown item does not
        // move.
        if (m_Init)
        {
            m_Init = false;
            return;
        }
        bUpMove = true;
    }

    /// <summary>
    /// PlayTween函数的辅助，判断是否需要触发动画
    /// </summary>
    public override void Update()
    {
        if (!bUpMove)
        {
            return;
        }
        PlayUpMoveTween();
    }

    /// <summary>
    /// 触发向上移动动画
    /// </summary>
    private void PlayUpMoveTween()
    {
        //记录当前坐标
        Vector3 temp = transform.localPosition;
        //如果y已经达到最大值则返回
        if (temp.y >= maxPos.y)
        {
            ResetItem();
            return;
        }
        // The flag is cleared before the tween starts so Update does not restart it every frame.
        bUpMove = false;
        m_UpMoveTween.from = temp;
        // For example, from y 50 the tween runs from 50 to 100.
        temp.y += 50;
        m_UpMoveTween.to = temp;
        //启动tween
        m_UpMoveTween.ResetToBeginning();
        m_UpMoveTween.PlayForward();
    }

    /// <summary>
    /// 播放渐隐的动画
    /// </summary>
    private void PlayeRightMoveTween()
    {
        m_AlphaTween.ResetToBeginning();
        m_AlphaTween.PlayForward();
    }

    /// <summary>
    /// 重置被动技能项
    /// </summary>
    public void ResetItem()
    {
        //transform为null时候退出
        if (transform == null)
        {
            return;
        }
        //还原坐标
        transform.localPosition = Vector3.zero;
        //m_UpMoveTween为null时退出
        if (m_UpMoveTween == null)
        {
            return;
        }
        // The tween endpoints are zeroed as well as the position, so a later play of the old
        // from/to values cannot move the item away from the origin.
        m_UpMoveTween.transform.localPosition = Vector3.zero;
        //还原tween状态 防止出现锁定
        m_UpMoveTween.from = Vector3.zero;
        m_UpMoveTween.to = Vector3.zero;
        //gameobject为null时退出
        if (gameObject == null)
        {
            return;
        }
        gameObject.SetActive(false);
        if (m_logic == null)
        {
            return;
        }
        //加入对象池队列
        m_logic.m_ItemsPool.Enqueue(gameObject);
        //widget为空退出
        if (m_widget == null)
        {
            return;
        }
        // Restores full opacity after the fade so the next use starts visible.
        m_widget.alpha = 1f;
        m_Init = true;
        bUpMove = false;
    }

    private void SetSkillLabel()
    {
        // The name always comes from the passive row; the gradient and outline colours apply only
        // when a damage-board row exists for its DamageBoardID.
        Shark.FB_DamageBoardType damgeType = FB_DamageBoardTypeProvider.Instance.GetDataById(m_PassiveBase.DamageBoardID);
        m_SkillName.text = m_PassiveBase.Name;
        if(damgeType != null)
        {
            m_SkillName.gradientTop = UIManager.Instance().getColorByString(damgeType.GradientTop);
            m_SkillName.gradientBottom = UIManager.Instance().getColorByString(damgeType.GradientBottom);
            m_SkillName.effectColor = UIManager.Instance().getColorByString(damgeType.OutlineColor);
        }
    }
}
