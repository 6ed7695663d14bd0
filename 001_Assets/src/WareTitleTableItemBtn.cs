/*
 * One row of the title list. Its widgets are bound once; Init then shows the title's name as text
 * or, for typed titles, as a static sprite or a sprite animation, sets the wear flag from
 * HonorData.CurrentTitleId and binds the click handler. Selected swaps the selected and unselected
 * backgrounds, and RedPoint and WareFlag are exposed so the panel can toggle them.
 */
using Shark;
using UnityEngine;

public class WareTitleTableItemBtn : ComponentBase
{
    private GameObject m_wareFlag;
    private GameObject m_unSelectedBg;
    private GameObject m_selectedBg;
    private UILabel m_unSelectedNameLabel;
    private UILabel m_selectedNameLabel;
    private UISprite m_imageNameSprite;

    private GameObject m_effectPoint;
    private GameObject m_redPoint;

    public FB_TitleBase m_tb;
    private UISprite m_effectSprite;
    private UISpriteAnimation m_effectAnimation;

    /// <summary>
    /// Effect prefix applied last, so the atlas and the animation prefix are set only when a row
    /// changes to a title with a different effect.
    /// </summary>
    private string effectName="";
    public GameObject RedPoint
    {
        get { return m_redPoint; }
        set { m_redPoint = value; }
    }

    public GameObject WareFlag
    {
        get { return m_wareFlag; }
        set { m_wareFlag = value; }
    }

    /// <summary>
    /// Stored by Init from its index argument.
    /// </summary>
    public int Index { get; set; }

    public override void Awake()
    {
        SetAttributes();
    }

    /// <summary>
    /// Non-null once the widgets are bound, so SetAttributes can run from both Awake and Init
    /// without binding twice.
    /// </summary>
    AttributeList attrLst;
    private void SetAttributes()
    {
        if (attrLst != null)
            return;

        attrLst = GetAttrList();
        WareFlag = attrLst.m_lstGameObj[0];
        m_unSelectedBg = attrLst.m_lstGameObj[1];
        m_selectedBg = attrLst.m_lstGameObj[2];

        m_effectPoint = attrLst.m_lstGameObj[3];

        RedPoint = attrLst.m_lstGameObj[4];

        m_effectSprite = attrLst.m_lstGameObj[5].GetComponent<UISprite>();
        m_effectAnimation = attrLst.m_lstGameObj[5].GetComponent<UISpriteAnimation>();

        // Labels and the name sprite come from their own lists on the same attribute list.
        m_unSelectedNameLabel = attrLst.m_lstLabel[0];
        m_selectedNameLabel = attrLst.m_lstLabel[1];
        m_imageNameSprite = attrLst.m_lstSprite[0];
    }

    /// <summary>
    /// Call before use: a null tb shows a default string with no wear flag. The effect point is
    /// hidden first and shown again only for titles with an effect.
    /// </summary>
    public void Init(int index, FB_TitleBase tb, UIEventListener.VoidDelegate onClick)
    {
        this.SetAttributes();
        this.Index = index;
        m_tb = tb;

        m_effectPoint.SetActive(false);
        if (tb != null)
        {
            // The name is built from the player's guild name and guild position instead of
            // tb.Name.
            if (130000001 == tb.ID)
            {
                // 称号ID == 130000001 - 帮派官职公用称号
                int pos = GameManager.gameManager.PlayerDataPool.GuildPosition;

                m_unSelectedNameLabel.text = GameManager.gameManager.PlayerDataPool.HonorData.MakeGuildTitleName(
                    GameManager.gameManager.PlayerDataPool.GuildName,
                    pos);
            }
            else
            {
                m_unSelectedNameLabel.text = tb.Name;
            }

            WareFlag.SetActive(GameManager.gameManager.PlayerDataPool.HonorData.CurrentTitleId == tb.ID);
        }
        else
        {
            WareFlag.SetActive(false);
            m_unSelectedNameLabel.text = StrDictionary.GetClientDictionaryString(1667028);
        }

        // With no title or Type 0, the text name shows in both states and the image is hidden.
        // Otherwise the text labels hide, and either the effect animation (when EffectName is set)
        // or the static sprite shows.
        if(m_tb == null || m_tb.Type == 0)
        {
            m_selectedNameLabel.text = m_unSelectedNameLabel.text;

            m_selectedNameLabel.gameObject.SetActive(true);
            m_unSelectedNameLabel.gameObject.SetActive(true);
            m_imageNameSprite.gameObject.SetActive(false);
        }
        else
        {
            m_imageNameSprite.spriteName = m_tb.Icon;
            // Resizes the sprite to its source image after the sprite name changes.
            m_imageNameSprite.MakePixelPerfect();

            m_selectedNameLabel.gameObject.SetActive(false);
            m_unSelectedNameLabel.gameObject.SetActive(false);
            if (false==string.IsNullOrEmpty(m_tb.EffectName))
            {
                if (effectName != m_tb.EffectName)
                {
                    UIManager.SetTitleAtlas(m_effectSprite, m_tb.AtlasId);
                    m_effectAnimation.namePrefix = m_tb.EffectName;
                    effectName = m_tb.EffectName;
                }
                m_effectPoint.SetActive(true);
                m_imageNameSprite.gameObject.SetActive(false);
            }
            else
            {
                m_imageNameSprite.gameObject.SetActive(true);
            }
        }

        //绑定点击事件
        UIEventListener.Get(gameObject).onClick = onClick;
    }

    /// <summary>
    /// Read from the selected background's active state, so it reports whatever last set it.
    /// </summary>
    public bool Selected
    {
        get { return m_selectedBg.gameObject.activeSelf; }

        set
        {
            m_selectedBg.gameObject.SetActive(value);
            m_unSelectedBg.gameObject.SetActive(!value);
        }
    }
}
