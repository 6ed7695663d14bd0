/*
 * One row of a property list. It shows a dictionary description and a value and can hide its
 * background. On click it asks TipsManager to open the property intro tip next to the row, passing
 * the stored flag for viewing another player.
 */
using DataCenter;
using GCGame;
using Games.GlobeDefine;
using UnityEngine;

public class PropertyIntroItem : ComponentBase
{
    private Shark.FB_PropertyIntro m_PropertyIntro;

    public bool m_IsOtherPlayer; // 是否是查看别人的信息

    private UIButton m_Btn;
    private AttributeList m_AttriList;
    private UILabel m_Desc;
    private UILabel m_Num;
    private GameObject m_bg;

    public override void Awake()
    {
        // Label slots 0 and 1 are the description and the value, and game object slot 0 is the
        // background.
        m_AttriList = GetAttrList();
        if (m_AttriList != null)
        {
            m_Desc = m_AttriList.m_lstLabel[0];
            m_Num = m_AttriList.m_lstLabel[1];
            m_bg = m_AttriList.m_lstGameObj[0];
        }
        m_Btn = UIChecker.AddBtnAndClick(gameObject, BtnOnClick);
    }

    /// <summary>
    /// Stores the data only and changes no label.
    /// </summary>
    public void Init(Shark.FB_PropertyIntro nPropertyIntro, bool bIsOtherPlayer)
    {
        m_PropertyIntro = nPropertyIntro;
        m_IsOtherPlayer = bIsOtherPlayer;
    }

    public void Init(Shark.FB_PropertyIntro nPropertyIntro, bool bIsOtherPlayer, string value, bool bShowBg)
    {
        // Handles a call made before Awake by fetching the parts directly. Without an attribute
        // list it returns and sets nothing, not even the stored data.
        if (m_AttriList == null)
        {
            m_AttriList = gameObject.GetComponent<AttributeList>();
            if (m_AttriList != null)
            {
                m_Desc = m_AttriList.m_lstLabel[0];
                m_Num = m_AttriList.m_lstLabel[1];
                m_bg = m_AttriList.m_lstGameObj[0];
                m_Btn = gameObject.GetComponent<UIButton>();
            }
            else
                return;
        }
        
        m_Desc.text = StrDictionary.GetClientDictionaryString(nPropertyIntro.ID);
        m_Num.text = value;
        HideBg(bShowBg);
        m_PropertyIntro = nPropertyIntro;
        m_IsOtherPlayer = bIsOtherPlayer;
    }

    private void BtnOnClick()
    {
        if (m_PropertyIntro != null)
        {
            // Converts the first child's world position into UI root space, then offsets it 185
            // right and 18 down to place the tip.
            Vector3 postion = UIRoot.list[0].transform.InverseTransformPoint(transform.GetChild(0).position);
            postion.x += 185;
            postion.y -= 18;
            Singleton<TipsManager>.Instance.ShowPropertyIntroTips(postion, m_PropertyIntro, m_IsOtherPlayer);
        }
    }

    private void HideBg(bool bShow)
    {
        m_bg.SetActive(bShow);
    }
}
