/*
 * Sets the look of one realm level entry. The lit, half-lit and dark states switch the background
 * sprite, frame and particle effects, and four font presets restyle the name. The big and small
 * frames share one m_frame sprite, so showing either swaps its sprite name and hiding either hides
 * the shared frame. SetClipRect pushes one clip rectangle into the particle renderers of all four
 * effects.
 */
using UnityEngine;
using Games.UI.UIDotween;
using Games;
using Shark;

public class RealmLevelTableItem : ComponentBase
{
    public UILabel m_nameLabel;
    public UISprite m_bg;
    public UISprite m_frame;
    public GameObject m_lightenedEffect;
    public GameObject m_achieveEffect;
    public GameObject m_bigLevelFrameEffect;
    public GameObject m_smallLevelFrameEffect;

    private MaterialPropertyBlock m_prop;

    /// <summary>
    /// BigLevel, SmallLevel and IsBig are only stored here; nothing in this class reads them.
    /// </summary>
    public eBigLevel BigLevel
    {
        get;
        set;
    }

    public eSmallLevel SmallLevel
    {
        get;
        set;
    }

    public bool IsBig
    {
        get;
        set;
    }

    public void SetName(string name)
    {
        m_nameLabel.text = name;
    }

    /// <summary>
    /// A big lighten shows the big frame and its effect, and otherwise both frames are hidden.
    /// Either way the achieve effect appears and the background becomes sprite "1", while the
    /// half-lit and dark states use "2".
    /// </summary>
    public void LightenEffect(bool isBigLighten)
    {
        m_lightenedEffect.SetActive(true);
        if (isBigLighten)
        {
            ShowBigFrame(true);
        }
        else
        {
            HideOnlyBigFrame();
            HideOnlySmallFrame();
        }
        ShowAchieveEffect(true);
        m_bg.spriteName = "1";
    }

    public void BigLevelLightenFont()
    {
        // The four font presets differ only in colour. Components are 0 to 255 values divided by
        // 255f, so 253/255f is about 0.99.
        m_nameLabel.fontSize = 32;
        m_nameLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        m_nameLabel.color = new Color(253 / 255f, 164 / 255f, 69 / 255f);
    }

    public void BigLevelDarkFont()
    {
        m_nameLabel.fontSize = 32;
        m_nameLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        m_nameLabel.color = new Color(244 / 255f, 214 / 255f, 176 / 255f);
    }

    public void SmallLevelLightenFont()
    {
        m_nameLabel.fontSize = 32;
        m_nameLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        m_nameLabel.color = new Color(253 / 255f, 215 / 255f, 115 / 255f);
    }

    public void SmallLevelDarkFont()
    {
        m_nameLabel.fontSize = 32;
        m_nameLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        m_nameLabel.color = new Color(238 / 255f, 231 / 255f, 208 / 255f);
    }

    public void HalfLightenEffect()
    {
        ShowSmallFrame(true);
        m_lightenedEffect.SetActive(false);
        ShowAchieveEffect(false);
        m_bg.spriteName = "2";
    }

    public void DarkenEffect()
    {
        m_lightenedEffect.SetActive(false);
        ShowAchieveEffect(false);
        HideOnlyBigFrame();
        HideOnlySmallFrame();
        m_bg.spriteName = "2";
    }

    public void ShutDownEffect()
    {
    }

    public void ShowBigFrame(bool isShow)
    {
        m_frame.gameObject.SetActive(isShow);
        m_frame.spriteName = "big_level_frame";
        m_bigLevelFrameEffect.SetActive(isShow);
        // Shows the big effect and hides the small one, or the reverse when isShow is false, while
        // the frame object follows isShow.
        m_smallLevelFrameEffect.SetActive(!isShow);
    }

    public void HideOnlyBigFrame()
    {
        m_frame.gameObject.SetActive(false);
        m_bigLevelFrameEffect.SetActive(false);
    }

    public void HideOnlySmallFrame()
    {
        m_frame.gameObject.SetActive(false);
        m_smallLevelFrameEffect.SetActive(false);
    }

    public void ShowSmallFrame(bool isShow)
    {
        // Unlike ShowBigFrame, this activates the frame object even when isShow is false; only the
        // two effects follow the flag.
        m_frame.gameObject.SetActive(true);
        m_frame.spriteName = "small_level_frame";
        m_bigLevelFrameEffect.SetActive(!isShow);
        m_smallLevelFrameEffect.SetActive(isShow);
    }

    public void ShowAchieveEffect(bool isShow)
    {
        m_achieveEffect.SetActive(isShow);
    }

    public void SetClipRect(float fStartX, float fStartY, float fEndX, float fEndY)
    {
        SetEffectClipRect(m_lightenedEffect, fStartX, fStartY, fEndX, fEndY);
        SetEffectClipRect(m_achieveEffect, fStartX, fStartY, fEndX, fEndY);
        SetEffectClipRect(m_bigLevelFrameEffect, fStartX, fStartY, fEndX, fEndY);
        SetEffectClipRect(m_smallLevelFrameEffect, fStartX, fStartY, fEndX, fEndY);
    }

    private void SetEffectClipRect(GameObject m_objEffect, float fStartX, float fStartY, float fEndX, float fEndY)
    {
        // GetComponentsInChildren without includeInactive skips inactive objects, so effects
        // hidden at call time do not receive the new clip values.
        ParticleSystem[] tParticleSystems = m_objEffect.GetComponentsInChildren<ParticleSystem>();
        // One MaterialPropertyBlock is created lazily and reused for every renderer.
        if (m_prop == null)
        {
            m_prop = new MaterialPropertyBlock();
        }
        for (int i = 0, length = tParticleSystems.Length; i < length; i++)
        {
            var renderer = tParticleSystems[i].GetComponent<Renderer>();
            if (renderer != null)
            {
                // Reading the renderer's current block first keeps its other properties. Only the
                // four clip bounds are overwritten before the block is written back.
                renderer.GetPropertyBlock(m_prop);
                m_prop.SetFloat(ShaderProp.MinX, fStartX);
                m_prop.SetFloat(ShaderProp.MinY, fStartY);
                m_prop.SetFloat(ShaderProp.MaxX, fEndX);
                m_prop.SetFloat(ShaderProp.MaxY, fEndY);
                renderer.SetPropertyBlock(m_prop);
            }
        }
    }
}
