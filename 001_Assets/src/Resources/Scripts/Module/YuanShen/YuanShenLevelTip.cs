/*
 * Fills and closes the info tip opened as UI 638. Awake binds the four labels, sets the fixed
 * title and description text, and wires both buttons to close. It then goes through Start and
 * OnShow to SetYuanShenInfo, which writes the server level and the extra-exp bonus once. The bonus
 * line gains a note when the player's level is below a configured threshold that carries a
 * positive rate.
 */
using System.Text;
using Games.Configure;
using Games.Module;
using UnityEngine;
using Games.GlobeDefine;
using Framework;
using Games;
using Games.Network;
using Shark;

public class YuanShenLevelTip : ComponentBase
{
	private UILabel m_Title;

	private UILabel m_Desc;

	private UILabel m_Level;

	private UILabel m_Exp;

	private YuanShenData m_YuanShenData => GameManager.gameManager.PlayerDataPool.YuanShenData;

	private void InitVariables() { }

	private void InitInspector()
	{
		var attr = GetAttrList();
		var objs = attr.m_lstGameObj;
		var labels = attr.m_lstLabel;
		var buttons = attr.m_lstUIButton;

		m_Title = objs[0].GetComponent<UILabel>();
		UIManager.SetLabel(m_Title, StrDictionary.GetClientDictionaryString(7022));


		m_Desc = objs[1].GetComponent<UILabel>();
		UIManager.SetLabel(m_Desc, StrDictionary.GetClientDictionaryString(7023));

		m_Level = objs[2].GetComponent<UILabel>();
		m_Exp = objs[3].GetComponent<UILabel>();
		// Both bound buttons close the tip.
		buttons[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
		buttons[1].onClick.Add(new EventDelegate(OnCloseBtnClick));
	}
	//ui初始化
	public override void Awake()
	{
		InitVariables();
		InitInspector();
		OnEnable();
		Start();
	}

	private void Start()
	{
		OnShow();
	}

	public override void OnEnable()
	{
	}

	public override void Update()
	{
	}

	public override void OnDisable()
	{
	}

	private void Dispose() { }

	public override void OnDestroy()
	{
		Dispose();
		OnDisable();
	}

	//显示界面
	public void OnShow()
    {
        SetYuanShenInfo();
    }

	public void OnHide()
	{
	}

    //设置信息
    private void SetYuanShenInfo()
    {
        int serverLevel = m_YuanShenData.YuanShenServerLevel;
        int level = m_YuanShenData.YuanShenLevel;

        //等级
        string desLevel = new StringBuilder().Append(serverLevel).Append(Utils.Ji).ToString();
        //加成
        int rate = 0;
        // The rate is divided by 100 with integer division, so 2500 shows "25%" and 2550 also
        // shows "25%".
        GameManager.gameManager.PlayerDataPool.GetYuanShenExtraExpRate(level, ref rate);
        string desexp = new StringBuilder().Append(rate / 100).Append("%").ToString();
        //下一级开启条件
        int maxNotLimitLevel = 0;
        // Param of config 20101 is the level threshold. If the row is missing it stays 0, and no
        // note is added.
        FB_ClientConfig data = FB_ClientConfigProvider.Instance.GetDataById(20101);
        if (data != null)
        {
            maxNotLimitLevel = data.Param;
        }

        string limitDes = null;
        // The note appears only below the threshold when the rate at that threshold is positive.
        // Otherwise limitDes stays null, and concatenating null adds nothing.
        if (level < maxNotLimitLevel)
        {
            int nextRate = 0;
            GameManager.gameManager.PlayerDataPool.GetYuanShenExtraExpRate(maxNotLimitLevel, ref nextRate);
            if (nextRate > 0)
            {
                limitDes = StrDictionary.GetClientDictionaryString(7026, (nextRate / 100));
            }
        }

        UIManager.SetLabel(m_Level, StrDictionary.GetClientDictionaryString(7024, desLevel));
        UIManager.SetLabel(m_Exp, StrDictionary.GetClientDictionaryString(7025, desexp) + limitDes);
    }

    public void OnCloseBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1);
		UIManager.CloseUI(638);
	}
}
