/*
 * Caches the widgets of one PvP ranking row: order number, name, win rate, score, two backgrounds,
 * rank icon and background, a realm sprite and a VIP label. Awake finds each one by child name
 * under this transform and stores it, and the properties then let other code read or swap any of
 * these references. They stay null until Awake has run.
 */
using UnityEngine;

public class PvPRankTableItem : ComponentBase
{
    private UILabel m_orderNoLabel;					// 序号
	private UILabel m_roleNameLabel;				// 昵称
	private UILabel m_succRateLabel;				// 胜率
	private UILabel m_scoreLabel;					// 积分
	private GameObject m_bg1;						// 背景1
	private GameObject m_bg2;						// 背景2
    private UISprite m_rankIcon;                    //排名图标
    private UISprite m_rankBg;                      //排名背景
    private UISprite m_RealmSp;
    private UILabel m_VipLevel;

    public UILabel OrderNoLabel
    {
        set { m_orderNoLabel = value; }
        get { return m_orderNoLabel; }
    }
	public UILabel RoleNameLabel
    {
        set { m_roleNameLabel = value; }
        get { return m_roleNameLabel; }
    }
	public UILabel SuccRateLabel
    {
        set { m_succRateLabel = value; }
        get { return m_succRateLabel; }
    }
	public UILabel ScoreLabel
    {
        set { m_scoreLabel = value; }
        get { return m_scoreLabel; }
    }
	public GameObject Bg1
    {
        set { m_bg1 = value; }
        get { return m_bg1; }
    }

	public GameObject Bg2
    {
        set { m_bg2 = value; }
        get { return m_bg2; }
    }

    public UISprite RankIcon
    {
        set { m_rankIcon = value; }
        get { return m_rankIcon; }
    }
    public UISprite RankBg
    {
        set { m_rankBg = value; }
        get { return m_rankBg; }
    }
    public UISprite RealmSp
    {
        set { m_RealmSp = value; }
        get { return m_RealmSp; }
    }
    public UILabel VipLevel
    {
        set { m_VipLevel = value; }
        get { return m_VipLevel; }
    }

    public override void Awake()
	{
		// Child names must match the row prefab: the order number lives under "RankingLabel" and
		// the VIP text under "VIP". Transform.Find returns null for a missing name, so the chained
		// GetComponent or gameObject access then throws.
		m_orderNoLabel = transform.Find("RankingLabel").GetComponent<UILabel>();
        m_roleNameLabel = transform.Find("RoleNameLabel").GetComponent<UILabel>();
        m_succRateLabel = transform.Find("SuccRateLabel").GetComponent<UILabel>();
        m_scoreLabel = transform.Find("ScoreLabel").GetComponent<UILabel>();
        // The two backgrounds are kept as whole GameObjects, not as a widget component.
        m_bg1 = transform.Find("Bg1").gameObject;
		m_bg2 = transform.Find("Bg2").gameObject;
        m_rankIcon = transform.Find("RankIcon").GetComponent<UISprite>();
        m_rankBg = transform.Find("RankBg").GetComponent<UISprite>();
        m_RealmSp = transform.Find("Realm").GetComponent<UISprite>();
        m_VipLevel = transform.Find("VIP").GetComponent<UILabel>();
	}
}
