/*
 * Draws one title entry in a title list and tracks whether it is owned and selected. Init stores
 * the row, resets both states, writes the name (or a guild-built name for the worn guild title),
 * marks the worn entry, and picks a mode. In text mode four labels share one text and colour; in
 * image mode a sprite and an optional animated effect replace the labels. Owned swaps the owned
 * and unowned frames and greys or restores the image. Selected swaps the selected and normal
 * frames and labels within the current ownership state, so Owned needs to be set before Selected.
 */
using Shark;
using System;
using UnityEngine;

public class SubTitleTableItemBtn : ComponentBase
{
    public GameObject m_wareFlag;
    public GameObject m_ownedObj;
    public GameObject m_unOwnedObj;
    public GameObject m_ownedSelectedObj;
    public GameObject m_unOwnedSelectedObj;
    public UILabel m_ownedNormalNameLabel;
    public UILabel m_unownedNormalNameLabel;
    public UILabel m_ownedSelectedNameLabel;
    public UILabel m_unownedSelectedNameLabel;
    public GrayUISprite m_imageNameSprite;
    public GameObject m_effectPoint;
    public GameObject m_redPoint;

    public FB_TitleBase m_tb;
    public UISpriteAnimation m_effectAnimation;
    public UISprite m_effectSprite;

    #region  Property

    public int MainClassId
    {
        get;
        set;
    }

    public int SubClassId
    {
        get;
        set;
    }

    public int Index
    {
        get;
        set;
    }

    public SMDTitleUnitData Data
    {
        get;
        set;
    }
    #endregion

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_wareFlag = attrList.m_lstGameObj[0];
        m_ownedObj = attrList.m_lstGameObj[1];
        m_unOwnedObj = attrList.m_lstGameObj[2];
        m_ownedSelectedObj = attrList.m_lstGameObj[3];
        m_unOwnedSelectedObj = attrList.m_lstGameObj[4];
        m_ownedNormalNameLabel = attrList.m_lstGameObj[5].GetComponent<UILabel>();
        m_unownedNormalNameLabel = attrList.m_lstGameObj[6].GetComponent<UILabel>();
        m_ownedSelectedNameLabel = attrList.m_lstGameObj[7].GetComponent<UILabel>();
        m_unownedSelectedNameLabel = attrList.m_lstGameObj[8].GetComponent<UILabel>();
        m_imageNameSprite = attrList.m_lstGameObj[9].GetComponent<GrayUISprite>();
        m_effectPoint = attrList.m_lstGameObj[10];
        m_redPoint = attrList.m_lstGameObj[11];
        m_effectAnimation = attrList.m_lstGameObj[12].GetComponent<UISpriteAnimation>();
        m_effectSprite = attrList.m_lstGameObj[13].GetComponent<UISprite>();
    }

    #region Method
    public void Init(int index, FB_TitleBase tb, UIEventListener.VoidDelegate onClick)
    {
        Index = index;
        m_tb = tb;

        // Both states are reset before the row is drawn. Owned is set to false first, which greys
        // the image and hides the effect.
        Owned = false;
        Selected = false;
        m_effectPoint.SetActive(false);
        if (tb != null)
        {
            // The title with ID 130000001, when it is the one worn, shows a name built from the
            // guild name and the player's guild position instead of the table name.
            if (130000001 == tb.ID && GameManager.gameManager.PlayerDataPool.HonorData.CurrentTitleId == tb.ID)
            {
                int pos = GameManager.gameManager.PlayerDataPool.GuildPosition;
                m_ownedNormalNameLabel.text = GameManager.gameManager.PlayerDataPool.HonorData.MakeGuildTitleName(GameManager.gameManager.PlayerDataPool.GuildName, pos);
            }
            else
            {
                m_ownedNormalNameLabel.text = tb.Name;
            }
            
            m_wareFlag.SetActive(GameManager.gameManager.PlayerDataPool.HonorData.CurrentTitleId == tb.ID);
            UIManager.Set1stLevelUILabelColorByQuality(m_ownedNormalNameLabel, tb.Quality);
        }
        else
        {
            // A missing row shows a fixed dictionary string with no worn flag and is handled as a
            // text title below.
            m_wareFlag.SetActive(false);
            m_ownedNormalNameLabel.text = StrDictionary.GetClientDictionaryString(1667028);
        }

        if (m_tb == null || m_tb.Type == (int)ETitleType.Name)
        {
            // In text mode the other three labels copy the text and colour set above, so every
            // owned and selected combination reads the same and only visibility differs.
            m_unownedSelectedNameLabel.text = m_ownedNormalNameLabel.text;
            m_unownedNormalNameLabel.text = m_ownedNormalNameLabel.text;
            m_ownedSelectedNameLabel.text = m_ownedNormalNameLabel.text;

            m_unownedSelectedNameLabel.color = m_ownedNormalNameLabel.color;
            m_unownedNormalNameLabel.color = m_ownedNormalNameLabel.color;
            m_ownedSelectedNameLabel.color = m_ownedNormalNameLabel.color;

            m_unownedSelectedNameLabel.gameObject.SetActive(true);
            m_unownedNormalNameLabel.gameObject.SetActive(true);
            m_ownedSelectedNameLabel.gameObject.SetActive(true);
            m_ownedNormalNameLabel.gameObject.SetActive(true);
            m_imageNameSprite.gameObject.SetActive(false);
        }
        else
        {
            m_imageNameSprite.spriteName = m_tb.Icon;
            m_unownedSelectedNameLabel.gameObject.SetActive(false);
            m_unownedNormalNameLabel.gameObject.SetActive(false);
            m_ownedSelectedNameLabel.gameObject.SetActive(false);
            m_ownedNormalNameLabel.gameObject.SetActive(false);
            m_imageNameSprite.gameObject.SetActive(true);

            if (!string.IsNullOrEmpty(m_tb.EffectName))
            {
                // The atlas and animation prefix are only reassigned when the effect name changes;
                // since effectName starts empty, the first non-empty name always applies them.
                if(effectName != m_tb.EffectName)
                {
                    UIManager.SetTitleAtlas(m_effectSprite, m_tb.AtlasId);
                    m_effectAnimation.namePrefix = m_tb.EffectName;
                    effectName = m_tb.EffectName;
                }
                m_effectPoint.SetActive(true);
            }
            else
            {
                m_effectPoint.SetActive(false);
            }
        }
        // Assigning rather than adding the delegate means repeated Init calls leave a single click
        // handler.
        UIEventListener.Get(gameObject).onClick = onClick;

    }

    string effectName = "";
    #endregion



    bool m_selected = false;
    /// <summary>
    /// The frames chosen depend on Owned at the moment of assignment; changing Owned later does not
    /// redo them.
    /// </summary>
    public bool Selected
    {
        get {return m_selected; }
        set
        {
            m_selected = value;
            if (Owned)
            {
                m_ownedSelectedObj.SetActive(m_selected);
                m_unOwnedSelectedObj.SetActive(!m_selected);

                // Only text-mode entries swap labels; in image mode the labels stay hidden.
                if (m_tb == null || m_tb.Type==(int)ETitleType.Name)
                {
                    m_ownedSelectedNameLabel.gameObject.SetActive(m_selected);
                    m_ownedNormalNameLabel.gameObject.SetActive(!m_selected);
                }
            }
            else
            {
                m_unOwnedSelectedObj.SetActive(m_selected);
                m_ownedSelectedObj.SetActive(!m_selected);
                if (m_tb == null || m_tb.Type==(int)ETitleType.Name)
                {
                    m_unownedSelectedNameLabel.gameObject.SetActive(m_selected);
                    m_unownedNormalNameLabel.gameObject.SetActive(!m_selected);
                }
            }
        }
    }

    bool m_owned = false;
    public bool Owned
    {
        get { return m_owned; }
        set
        {
            m_owned = value;
            m_ownedObj.SetActive(m_owned);
            m_unOwnedObj.SetActive(!m_owned);
            if (!m_owned)
            {
                // Unowned entries are greyed and never show the effect.
                m_imageNameSprite.SetGray();
                m_effectPoint.SetActive(false);
            }
            else
            {
                m_imageNameSprite.ClearGray();
                // Setting true reads m_tb.EffectName, so Init must have stored a non-null row.
                // When an effect exists it hides the static image and shows the effect in its
                // place.
                if (!string.IsNullOrEmpty(m_tb.EffectName))
                {
                    m_imageNameSprite.gameObject.SetActive(false);
                    m_effectPoint.SetActive(true);
                }
                else
                {
                    m_effectPoint.SetActive(false);
                }
            }    
        }
    }

    public void ShowRedPoint(bool isShow)
    {
        m_redPoint.SetActive(isShow);
    }


}
