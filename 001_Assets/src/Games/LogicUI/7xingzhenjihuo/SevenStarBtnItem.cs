/*
 * Drives one of the seven star buttons on the seven-star panel. InitItem binds the button to a
 * star id, sets its sprite and selection mark, and does a first refresh. Both event handlers
 * listen on the same broadcast event, which carries a star id, and each ignores ids other than its
 * own. One broadcast therefore refreshes the level text, tint, tip marker and looping effect of
 * the matching button, and also plays its activation effect. A click only fires the select event
 * with this button's id, and the panel logic decides what to show.
 */
using Shark;
using System.Text;
using UnityEngine;

public class SevenStarBtnItem : ComponentBase
{
    UnityEngine.GameObject m_EffectRoot;
    UnityEngine.GameObject m_EffectTipRoot;
    UnityEngine.GameObject m_EffectDisableRoot;
    UILabel m_LabLv;
    UISprite m_SprItemBtn;
    UISprite m_SelectIcon;

    string m_ItemEffectName;
    string m_ItemActiveEffectName;
    /// <summary>
    /// Holds the star id, 1 to 7, once InitItem has run. The value -1 means unbound and matches no
    /// event.
    /// </summary>
    int m_ssID = -1;

    readonly string EFFECT_UP_WS = "SSItemEffect";

    public override void Awake()
    {
        InitInspector();
        InitVar();
        OnEnable();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_RefreshSevenStarBtnItem, RefreshSSItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_RefreshSevenStarBtnItem, PlaySSActiveEffect);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_RefreshSevenStarBtnItem, RefreshSSItem);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_RefreshSevenStarBtnItem, PlaySSActiveEffect);
    }
    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }

    public void InitItem(int sId)
    {
        m_ssID = sId;

        FB_SevenStartBase curData = FB_SevenStartBaseProvider.Instance.GetDataById(sId);
        if (curData == null)
            return;

        m_SprItemBtn.spriteName = curData.NameSprite;
        // Star 1 starts out marked as selected. The panel moves the mark later through
        // RefreshSelectIcon.
        RefreshSelectIcon(sId == 1);
        RefreshSSItem(m_ssID);
    }

    public void RefreshSelectIcon(bool flag)
    {
        if (m_SelectIcon != null && m_SelectIcon.gameObject != null)
            m_SelectIcon.enabled = flag;
    }

    void InitInspector()
    {
        AttributeList root = GetAttrList();
        //七星激活 按钮root  
        //七星激活 按钮点击祥光 
        //七星激活 按钮红点
        //btnSprite 使用 item 显示底色
        //ssSprite 点击后的选择框
        //lv 描述
        m_EffectRoot = root.m_lstGameObj[1];
        m_EffectTipRoot = root.m_lstGameObj[2];
        // Only some layouts carry a fourth object. Without it, the star-7 disabled effect is
        // simply skipped.
        if (root.m_lstGameObj.Count > 3)
            m_EffectDisableRoot = root.m_lstGameObj[3];
        m_SprItemBtn = root.m_lstSprite[0];
        m_SelectIcon = root.m_lstSprite[1];
        m_LabLv = root.m_lstLabel[0];
        UIEventListener.Get(root.m_lstGameObj[0]).onClick = OnBtnItemClick;
    }
    void InitVar()
    {
        m_ItemEffectName = "WS_UI_beidouxingzhen_1_pinzhi_";
        m_ItemActiveEffectName = "WS_UI_beidouxingzhen_3_jihuo";
        m_ssID = -1;
    }
    void ResetInspector()
    {
        m_EffectRoot = null;
        m_EffectTipRoot = null;
        m_EffectDisableRoot = null;
        m_SelectIcon = null;
        m_SprItemBtn = null;
        m_LabLv = null;
    }
    void ResetVar()
    {
        m_ssID = -1;
        m_ItemEffectName = "";
        m_ItemActiveEffectName = "";
        // Every effect this item creates uses this group name, so this call removes them all at
        // once.
        EffectManager.Instance.RemoveByGroupName(EFFECT_UP_WS);
    }

    void RefreshSSItem(int ssId)
    {
        if (m_ssID != ssId)
            return;

        SMDSevenStartLevelUpData curData = GameManager.gameManager.SevenStarData.GetSevenDatabyId(m_ssID);
        if (curData == null)
        {
            //显示#53FFD9 Lv0not active状态
            m_SprItemBtn.color = new Color(0f, 1f, 1f, 1f);
            m_LabLv.text = StrDictionary.GetClientDictionaryString(2110007);

            //隐藏激活的效果
            if (m_EffectRoot.activeSelf == true)
                m_EffectRoot.SetActive(false);
            // Only star 7 has a disabled effect. It shows while the star is inactive and is hidden
            // in the active branch below.
            if (ssId == 7 && m_EffectDisableRoot != null && m_EffectDisableRoot.activeSelf == false)
                m_EffectDisableRoot.SetActive(true);
        }
        else
        {
            m_SprItemBtn.color = new Color(1f, 1f, 1f, 1f);
            if (GameManager.gameManager.SevenStarData.IsSevenStarLvMaxById(m_ssID, curData.Level))
                m_LabLv.text = StrDictionary.GetClientDictionaryString(11729);
            else
                m_LabLv.text = StrDictionary.GetClientDictionaryString(2110006, curData.Level);

            //激活的效果
            if (m_EffectRoot.activeSelf == false)
                m_EffectRoot.SetActive(true);
            if (ssId == 7 && m_EffectDisableRoot != null && m_EffectDisableRoot.activeSelf == true)
                m_EffectDisableRoot.SetActive(false);
            // The looping quality effect is created only when the root has no children, so
            // repeated refreshes do not stack copies. Star 7 gets suffix 2 and the others get
            // suffix 1; for example, star 7 loads WS_UI_beidouxingzhen_1_pinzhi_2.
            if (m_EffectRoot.transform.childCount == 0)
                DoUpEffect(m_ItemEffectName + (m_ssID == 7 ? 2 : 1));
        }

        //红点
        bool isTipActive = GameManager.gameManager.SevenStarData.IsRedCanActiveOrLvUp(m_ssID);
        if (m_EffectTipRoot.activeSelf != isTipActive)
            m_EffectTipRoot.SetActive(isTipActive);
    }
    void PlaySSActiveEffect(int ssId)
    {
        if (m_ssID != ssId)
            return;

        // This handler shares the refresh event, so every refresh of this star also replays the
        // activation effect. The value 1000 is passed as the effect's time argument.
        DoUpEffect(m_ItemActiveEffectName, 1000);
    }

    void DoUpEffect(string name, int ssTime = -1)
    {
        System.Text.StringBuilder sb = new StringBuilder();
        sb.Remove(0, sb.Length);
        // Effect names are resolved under the WSUIeffect/ prefix and parented to the effect root.
        sb.Append("WSUIeffect/").Append(name);
        EffectManager.Instance.CreateEffect(sb.ToString(), m_EffectRoot, 0, EFFECT_UP_WS, ssTime);
    }

    void OnBtnItemClick(UnityEngine.GameObject go)
    {
        CEventManager.Instance.FireEvent<int>(EEventType.Event_RefreshSevenStarSelectBtn, m_ssID);
    }
}
