/*
 * One pooled item tip. Init fills the icon and a quality-coloured name from an item and restarts
 * the move and fade tweens. When the fade tween finishes, the widget moves itself aside and
 * returns to its EquipMessageTips.
 */
using Games.Item;
using UnityEngine;
using Shark;

/// <summary>
/// 
/// 装备提示Item
/// 
/// 功能：装备提示Item
/// 
/// </summary>
public class EquipTipItem : ComponentBase
{
    private GameObject m_TweenPositionRoot;
    private GameObject m_TweenAlphaRoot;
    
    private UIItemCtrl m_ItemCtrl;
    private UILabel m_NameLabel;

    private AttributeList m_AttriList;

    public EquipMessageTips m_Logic;

    public void Init(CItem vItem)
    {
        // References and the finish callback are set up only on the first Init, so a reused widget
        // does not add the callback a second time.
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            m_TweenPositionRoot = m_AttriList.m_lstGameObj[0];
            m_TweenAlphaRoot = m_AttriList.m_lstGameObj[1];

            m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(m_AttriList.m_lstGameObj[2]);
            m_NameLabel = m_AttriList.m_lstLabel[0];

            EventDelegate tweenParamFinish = new EventDelegate(RecycleItem);
            m_TweenAlphaRoot.GetComponent<TweenAlpha>().onFinished.Add(tweenParamFinish);
        }
        m_ItemCtrl.ChangeItem(vItem, Utils.GetBitNumOfItemShowTypeList(ItemShowType.ShowType_FastTip));
        m_ItemCtrl.ClearQualityEffect();

        m_NameLabel.text = vItem.GetName();
        UIManager.SetLabelColor(m_NameLabel, ColorManager.ItemQualityColor[vItem.GetQuality()]);

        TweenPosition[] positionArray = m_TweenPositionRoot.GetComponents<TweenPosition>();
        for (int i = 0; i < positionArray.Length; ++i)
        {
            // Resetting before playing starts each tween again from its first values, so a reused
            // widget animates from the beginning.
            positionArray[i].ResetToBeginning();
            positionArray[i].PlayForward();
        }

        TweenAlpha[] alphaArray = m_TweenAlphaRoot.GetComponents<TweenAlpha>();
        for (int i = 0; i < alphaArray.Length; ++i)
        {
            alphaArray[i].ResetToBeginning();
            alphaArray[i].PlayForward();
        }
    }

    public void RecycleItem()
    {
        // The recycled widget is moved to x = 200 before it is handed back. Without a manager set,
        // it only moves.
        transform.localPosition = new Vector3(200, 0, 0);

        if (m_Logic != null)
            m_Logic.RecycleItem(this);
    }
}
