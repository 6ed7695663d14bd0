/*
 * Hosts two tab panels for the ChiJi activity, a match panel and a reward panel, and shows the
 * player's ChiJi point balance. Awake wires the controls from the attribute list and then calls
 * Start itself. Start hides both panels, attaches ChiJiMatchUI and ChijiRewardUI to them, and
 * restores a tab from the last digit of UIManager's cached UI info. Tab changes go through
 * TabBtnOnClick, which hides both panels, shows one and passes the tab value to
 * UIManager.AddCacheUIInfo.
 */
using Games.Item;
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;
using Shark;
using System.Text.RegularExpressions;


/// <summary>
/// 赤绝峡谷
/// </summary>
public class ChiJiMainUI : ComponentBase
{
    private GameObject m_MatchPanel; // 匹配界面
    private GameObject m_RewardPanel; // 奖励界面

    private GameObject m_MatchBtn;
    private GameObject m_RewardBtn;

    private UILabel m_ChiJiPointLabel; // 赤绝积分

    #region initalize
    //初始化UI控件
    private void InitInspector()
    {
        AttributeList attr_tList = GetAttrList();
        List<GameObject> objs = attr_tList.m_lstGameObj;
        List<UILabel> labels = attr_tList.m_lstLabel;
        List<UISprite> sprites = attr_tList.m_lstSprite;
        List<UITexture> textures = attr_tList.m_lstTexture;
        List<UIButton> buttonts = attr_tList.m_lstUIButton;

        m_MatchPanel = objs[0];
        m_RewardPanel = objs[1];

        m_MatchBtn = objs[2];
        m_RewardBtn = objs[3];

        // Existing ProUIButton handlers are cleared so a tab click runs only TabBtnOnClick; the
        // listener's onClick is assigned rather than added to, which replaces any earlier
        // delegate.
        m_MatchBtn.GetComponent<ProUIButton>().onClick.Clear();
        m_RewardBtn.GetComponent<ProUIButton>().onClick.Clear();
        UIEventListener.Get(m_MatchBtn).onClick = TabBtnOnClick;
        UIEventListener.Get(m_RewardBtn).onClick = TabBtnOnClick;

        buttonts[0].onClick.Add(new EventDelegate(() =>
        {
            OnCloseBtnClick();
        }));

        m_ChiJiPointLabel = labels[0];
    }
    #endregion

    #region MonoBehaviour callback
    public override void Awake()
    {
        InitInspector();
        // Start runs right after InitInspector because Init, UpdateChiJiPoint and SwitchTab use
        // the panel, button and label fields set there.
        Start();
    }

    private void Start()
    {
        Init();
        UpdateChiJiPoint();
        
        // Only the last decimal digit is used, so a cached 21 selects tab value 1. The C#
        // remainder keeps the sign, so a cached -1 gives -1 and falls back to the match tab.
        int nInfo = UIManager.GetCacheUIInfo() % 10;
        if (nInfo < 0)
        {
            SwitchTab((int)ChiJiTab.Match);
        }
        else
        {
            // A value that matches no ChiJiTab case leaves both panels hidden, because Init
            // deactivated them and nothing turns one back on.
            SwitchTab(nInfo);
        }
    }

    public override void OnDestroy()
    {
        m_MatchPanel = null;
        m_RewardPanel = null;

        m_MatchBtn = null;
        m_RewardBtn = null;
        m_ChiJiPointLabel = null;
    }
    #endregion

    #region private function
    private void Init()
    {
        // Both panels start hidden; SwitchTab then shows one of them when the cached value matches
        // a case.
        m_MatchPanel.SetActive(false);
        m_RewardPanel.SetActive(false);

        CheckAndAddComp<ChiJiMatchUI>(m_MatchPanel);
        CheckAndAddComp<ChijiRewardUI>(m_RewardPanel);
    }

    private void UpdateChiJiPoint()
    {
        int nPoint = GameManager.gameManager.PlayerDataPool.Money.GetMoney_ChiJiPoint();
        m_ChiJiPointLabel.text = nPoint.ToString();
    }

    private void SwitchTab(int nInfo)
    {
        switch ((ChiJiTab)nInfo)
        {
            case ChiJiTab.Match:
                {
                    TabBtnOnClick(m_MatchBtn.gameObject);
                    break;
                }
            case ChiJiTab.Reward:
                {
                    TabBtnOnClick(m_RewardBtn.gameObject);
                    break;
                }
        }
    }
    #endregion

    #region public function
    public void TabBtnOnClick(GameObject vGo)
    {
        SetAllPanelFalse();

        if (vGo == m_MatchBtn)
        {
            // Passes the chosen tab value to the UI cache that Start reads back through
            // GetCacheUIInfo.
            UIManager.AddCacheUIInfo((int)ChiJiTab.Match);
            m_MatchPanel.SetActive(true);
        }
        else if (vGo == m_RewardBtn)
        {
            UIManager.AddCacheUIInfo((int)ChiJiTab.Reward);
            m_RewardPanel.SetActive(true);
        }
    }

    private void SetAllPanelFalse()
    {
        m_MatchPanel.SetActive(false);
        m_RewardPanel.SetActive(false);
    }


    public void OnCloseBtnClick()
    {
        UIManager.CloseUI(439);
    }
    #endregion
}
