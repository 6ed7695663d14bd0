/*
 * Shows the player's daily fortune, total fortune and luck value from the shared XingYunData, and
 * its three buttons open the divination window, open the mission window or close the panel. The
 * labels are filled once when the panel is enabled, and again each time Event_XingYunExtraData
 * fires while it stays enabled. The subscription is dropped on disable and on destroy.
 */
using UnityEngine;
using Shark;

// 奇缘 (UIInfo.QiYuanPanel 605): the fortune values of XingYunData, the divination (SelectZhanBu) and the QiYuan missions (TipQiYuanMission)
public class QiYuanPanel : ComponentBase {


    /// <summary>
    /// Expression-bodied, so each read goes back to the player data pool. The labels show whatever
    /// the pool holds at the moment InitAttr runs.
    /// </summary>
    XingYunData mXingYunData => GameManager.gameManager.PlayerDataPool.XingyunData;

    UILabel m_DailyFortune = null; //今日运势
    UILabel m_TotalFortune = null; //总运势
    UILabel m_CurExp = null; //幸运值

    UIButton m_ZhanBuBtn = null;
    UIButton m_MissionBtn = null;
    UIButton m_ExitBtn = null;

    public override void Awake()
    {
        // Inspector has to run first, because OnEnable calls InitAttr, which writes to the labels
        // that Inspector takes from the AttributeList.
        Inspector();
        OnEnable();
    }

    void Inspector()
    {
        // The prefab's AttributeList is read by position. Labels 0..2 are daily fortune, total
        // fortune and luck value. Buttons 0..2 are divination, missions and exit.
        AttributeList mItemList = this.GetAttrList();
        m_DailyFortune = mItemList.m_lstLabel[0];
        m_TotalFortune = mItemList.m_lstLabel[1];
        m_CurExp = mItemList.m_lstLabel[2];

        m_ZhanBuBtn = mItemList.m_lstUIButton[0];
        m_MissionBtn = mItemList.m_lstUIButton[1];
        m_ExitBtn = mItemList.m_lstUIButton[2];

        m_ZhanBuBtn.onClick.Add(new EventDelegate(OnZhanBuBtn));
        m_MissionBtn.onClick.Add(new EventDelegate(OnMissionBtn));
        m_ExitBtn.onClick.Add(new EventDelegate(OnExitBtn));
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_XingYunExtraData, InitAttr);
        InitAttr();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_XingYunExtraData, InitAttr);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    void InitAttr()
    {
        UIManager.SetLabel(m_DailyFortune, mXingYunData.DailyFortune.ToString());
        UIManager.SetLabel(m_TotalFortune, mXingYunData.TotalFortune.ToString());
        UIManager.SetLabel(m_CurExp, mXingYunData.CurExp.ToString());
    }

    void OnZhanBuBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SOUNDEFFECT.PUBLIC_SFX_216);
        UIManager.ShowUI((int)EUIType.UI_QiYuan_ZhanBu);
    }

    void OnMissionBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SOUNDEFFECT.PUBLIC_SFX_216);
        UIManager.ShowUI((int)EUIType.UI_QIYUAN_MISSIONE);
    }

    void OnExitBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SOUNDEFFECT.PUBLIC_SFX_215);
        UIManager.CloseUI(UIInfo.QiYuanPanel);
    }
}
