/*
 * Per-entry view for one recharge product in a list. Awake pulls its widgets from the prefab's
 * attribute list by fixed index, OnInitData fills the icon and number labels from an FB_RMB row,
 * and PlayTweenAlpha fades the entry in. The owning panel calls OnInitData before PlayTweenAlpha;
 * OnInitData leaves the widget fully transparent, so the entry stays invisible until the tween
 * runs.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;
using LuaInterface;

/// <summary>
/// 天鱼买量积分物品组件
/// </summary>
public class TianYuProductItem : ComponentBase
{
    GameObject m_MoneyContainer;
    /// <summary>
    /// 小红点
    /// </summary>
    GameObject m_RedPoint;
    /// <summary>
    /// 返利
    /// </summary>
    public GameObject m_FanLi;

    #region Component
    UILabel m_TianYuNumLabel;
    UILabel m_RMBNumLabel;
    UISprite m_ItemIcon;
    UISprite m_MoneyIcon;

    TweenAlpha m_TweenAlpha;
    TweenPosition m_TweenPos;
    UIButtonScale m_ButtonScale;

    #endregion

    #region FBData

    /// <summary>
    /// 充值的RMBData
    /// </summary>
    public FB_RMB m_rmbData;

    #endregion

 
    public override void Awake()
    {
        SetAttributes();
    }

    #region Set Attributes
    /// <summary>
    /// Slot order in the attribute list is fixed by the prefab: game objects 0 to 2, labels 0 to 1
    /// and sprites 0 to 1 map to the fields in the order below, so reordering the prefab lists
    /// swaps these fields. GetComponent yields null when a tween is absent, which PlayTweenAlpha
    /// checks.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> lstGo = attrList.m_lstGameObj;
        m_MoneyContainer = lstGo[0];
        m_FanLi = lstGo[1];
        m_RedPoint = lstGo[2];
     
        List<UILabel> lstUILable = attrList.m_lstLabel;
        m_TianYuNumLabel = lstUILable[0];
        m_RMBNumLabel = lstUILable[1];

        List<UISprite> lstUISprite = attrList.m_lstSprite;
        m_ItemIcon = lstUISprite[0];
        m_MoneyIcon = lstUISprite[1];

        m_TweenAlpha = gameObject.GetComponent<TweenAlpha>();
        m_TweenPos = gameObject.GetComponent<TweenPosition>();

        m_ButtonScale = gameObject.GetComponent<UIButtonScale>();
    }
    #endregion

    #region Data Init
    /// <summary>
    /// 初始化物品数据
    /// </summary>
    public void OnInitData(FB_RMB vRmbData, int index)
    {
        // A null row, or one granting no TianYu, returns before anything is touched, so m_rmbData
        // keeps whatever it held before.
        if (vRmbData == null || vRmbData.TianYu <= 0)
        {
            return;
        }

        m_rmbData = vRmbData;

        // The 1-based position drives both the object name and the icon, e.g. index 0 gives the
        // name "1" and the sprite TianYu_Icon_1.
        gameObject.name = (index + 1).ToString();

        gameObject.GetComponent<UIWidget>().alpha = 0f;

        // 根据索引设置图片
        int iImgIndex = index + 1;
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append("TianYu_Icon_");
        sb.Append(iImgIndex);
        string strSpName = sb.ToString();
        MyStrBuilder.Recycle(sb);

        m_ItemIcon.spriteName = strSpName;
        m_ItemIcon.MakePixelPerfect();

        // The "###,###" format adds group separators, so 12000 shows as 12,000; having no zero
        // placeholder, a value of 0 would print as an empty string.
        m_TianYuNumLabel.text = vRmbData.TianYu.ToString("###,###");
        m_RMBNumLabel.text = vRmbData.Price.ToString("###,###");
    }

    private void SetMoneyIconPos()
    {
    }
    #endregion

    /// <summary>
    /// 播放Tween Alpha
    /// </summary>
    public void PlayTweenAlpha()
    {
        if (m_TweenAlpha == null)
        {
            return;
        }

        // Alpha is reset before replaying so a repeat call restarts the fade from invisible rather
        // than from the current value.
        gameObject.GetComponent<UIWidget>().alpha = 0f;
        m_TweenAlpha.enabled = true;
        m_TweenAlpha.PlayForward();
    }
}
