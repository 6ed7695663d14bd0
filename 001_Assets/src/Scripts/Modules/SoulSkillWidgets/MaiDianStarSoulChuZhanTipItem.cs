/*
 * Shows one row in the suit list tip: the suit's name, its current passive skill icon and whether
 * it is active. It also sends the server an activate or rest request. The parent tip calls Init
 * with the suit ID and later sets ChuZhanIndex and the selection title.
 * Event_MaiDianStarSoulChuZhanUpdate makes each row re-read the skill and active state from the
 * shared MaiDianStarSoulData.
 */
using UnityEngine;
using Shark;

public class MaiDianStarSoulChuZhanTipItem : ComponentBase
{
    private UnityEngine.GameObject m_curTitle;
    private UnityEngine.GameObject m_chuZhanTitle;
    private UILabel m_name;
    private UISprite m_chuZhanIcon;
    private UISprite m_skillIcon;
    private UIButton m_chuZhanBtn;
    private UIButton m_restBtn;

    private int m_suitId;
    private FB_MaiDianSuit m_curSuitTab;
    /// <summary>
    /// Slot index set by the parent tip and sent with the activate request.
    /// </summary>
    private int m_chuZhanIndex;
    /// <summary>
    /// Kept so that a later refresh shows the selection title, but only while the suit is not
    /// active.
    /// </summary>
    private bool isCurSelect;
    private bool m_isChuZhan;

    public MaiDianStarSoulChuZhanTipItem() { }

    public int ChuZhanIndex { get => m_chuZhanIndex; set => m_chuZhanIndex = value; }
    public int SuitId => m_suitId;

    private MaiDianStarSoulData MaiDianStarSoulPanelData => GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData;

    private void InitInspector()
    {
        var attrList = GetAttrList();
        var lstGameObj = attrList.m_lstGameObj;
        m_curTitle = lstGameObj[0];
        m_chuZhanTitle = lstGameObj[1];
        var lstLabel = attrList.m_lstLabel;
        m_name = lstLabel[0];
        var lstSprite = attrList.m_lstSprite;
        m_chuZhanIcon = lstSprite[0];
        m_skillIcon = lstSprite[1];
        var lstUIButton = attrList.m_lstUIButton;
        // The skill button passes the skill icon object; InitSkill sets that object's name to the
        // skill ID so that OnSkillBtnClick can parse it.
        lstUIButton[0].onClick.Add(new EventDelegate(OnSkillBtnClick, m_skillIcon.gameObject));
        m_chuZhanBtn = lstUIButton[1];
        m_chuZhanBtn.onClick.Add(new EventDelegate(OnChuZhanBtnClick));
        m_restBtn = lstUIButton[2];
        m_restBtn.onClick.Add(new EventDelegate(OnRestBtnClick));
    }

    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_MaiDianStarSoulChuZhanUpdate, UpdatePanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MaiDianStarSoulChuZhanUpdate, UpdatePanel);
    }

    /// <summary>
    /// If the suit row is missing, only the ID is stored, and nothing is shown or refreshed.
    /// </summary>
    public void Init(int suitId)
    {
        m_suitId = suitId;
        FB_MaiDianSuit tab = FB_MaiDianSuitProvider.Instance.GetDataById(suitId);
        if(tab != null)
        {
            m_curSuitTab = tab;
            m_name.text = tab.Name;
            m_chuZhanIcon.spriteName = tab.NameiconSelect;
            UpdateSkill();
            UpdateChuZhanInfo();
        }
    }

    /// <summary>
    /// Finds this suit in the filtered list; if it is not there, the icon keeps its previous sprite
    /// and name.
    /// </summary>
    private void UpdateSkill()
    {
        for (int i = 0; i < MaiDianStarSoulPanelData.SuitList.Count; ++i)
        {
            if (MaiDianStarSoulPanelData.SuitList[i].Id == m_suitId)
            {
                InitSkill(MaiDianStarSoulPanelData.SuitList[i]);
                break;
            }
        }
    }

    /// <summary>
    /// A suit is active when its ID is in ActiveList. An active row hides the selection title and
    /// shows the rest button. An inactive row shows the activate button and sets the selection
    /// title from isCurSelect.
    /// </summary>
    private void UpdateChuZhanInfo()
    {
        bool ischuzhan = false;
        for (int i = 0; i < MaiDianStarSoulPanelData.ActiveList.Count; ++i)
        {
            if (MaiDianStarSoulPanelData.ActiveList[i] == m_suitId)
            {
                ischuzhan = true;
                break;
            }
        }
        m_isChuZhan = ischuzhan;
        m_chuZhanTitle.SetActive(ischuzhan);
        if (ischuzhan)
        {
                m_curTitle.SetActive(false);
        }
        else
        {
            m_curTitle.SetActive(isCurSelect);
        }
        m_chuZhanBtn.gameObject.SetActive(!ischuzhan);
        m_restBtn.gameObject.SetActive(ischuzhan);
    }

    private void UpdatePanel()
    {
        UpdateSkill();
        UpdateChuZhanInfo();
    }

    public void SetCurTitleActive(bool isActive)
    {
        isCurSelect = isActive;
        if (m_isChuZhan)
        {
            m_curTitle.SetActive(false);
        }
        else
        {
            m_curTitle.SetActive(isActive);
        }
    }

    /// <summary>
    /// Levels 0 and 1 both use skill slot 0, and level n uses slot n-1, so level 3 reads slot 2. A
    /// missing skill row leaves the icon unchanged.
    /// </summary>
    private void InitSkill(SMDMaiDianSuit suitData)
    {
        var index = suitData.Level == 0 ? 0 : suitData.Level - 1;
        FB_PassiveSkillBase tab = FB_PassiveSkillBaseProvider.Instance.GetDataById(m_curSuitTab.GetSkillList(index));
        if (tab == null)
        {
            return;
        }
        UIManager.SetSkillIcon(m_skillIcon, tab.Icon);
        m_skillIcon.name = tab.ID.ToString();
    }

    /// <summary>
    /// 点击技能按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnSkillBtnClick(UnityEngine.GameObject go)
    {
        int id = -1;
        // The icon's name holds a skill ID only after InitSkill has run; until then no tip is
        // shown.
        if (!int.TryParse(go.name, out id))
        {
            return;
        }           
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Converts the icon's world position into the local space of the first UI root to place
        // the tip.
        var pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.PassiveSkill, pos, id);
    }
    /// <summary>
    /// 点击出战
    /// </summary>
    private void OnChuZhanBtnClick()
    {        
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Action 3, with the slot index supplied by the parent tip as Param.
        Shark.CG_MaiDianSuit_Ask msg = new CG_MaiDianSuit_Ask();
        msg.MaiDian = 602;
        msg.Action = 3;
        msg.SuitId = m_suitId;
        msg.Param = m_chuZhanIndex;
        NetworkSystem.Instance.SendMessage(msg);
    }
    /// <summary>
    /// 点击休息
    /// </summary>
    private void OnRestBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        Shark.CG_MaiDianSuit_Ask msg = new CG_MaiDianSuit_Ask();
        msg.MaiDian = 602;
        msg.Action = 4;
        msg.SuitId = m_suitId;
        // Param is the suit's position in ActiveList, so ActiveList [5, 9] for suit 9 gives 1. If
        // the suit is not in the list, ChuZhanIndex is sent instead.
        int index = m_chuZhanIndex;
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData.ActiveList.Count; ++i)
        {
            if(m_suitId == GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData.ActiveList[i])
            {
                index = i;
                break;
            }
        }
        msg.Param = index;
        NetworkSystem.Instance.SendMessage(msg);
    }
}
