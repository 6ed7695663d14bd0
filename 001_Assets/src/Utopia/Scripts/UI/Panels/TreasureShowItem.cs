/*
 * Draws one item in the treasure result grid. Init sets the item and turns on the Effect child
 * only for star values 1 and 2, and PlayEffect loads the visual effect into that child the first
 * time only.
 */
using Games.Item;

using UnityEngine;

public class TreasureShowItem : ComponentBase
{
    public UIItemCtrl m_ItemCtrl;

    public GameObject m_PlayEffect;

    private int m_BitNum;

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6305);

        m_PlayEffect = transform.Find("Effect").gameObject;

        AttributeList Lst_GameObj = transform.GetComponent<AttributeList>();

        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(Lst_GameObj.m_lstGameObj[0], true, null);
    }

    public override void OnDestroy()
    {
        m_ItemCtrl = null;

        m_PlayEffect = null;
    }

    public void Init(CItem vItem, int starNum)
    {
        m_ItemCtrl.ChangeItem(vItem, m_BitNum);

        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

        if (starNum == 2 || starNum == 1)
        {
            m_PlayEffect.SetActive(true);
        }
        else
        {
            m_PlayEffect.SetActive(false);
        }
    }

    /// <summary>
    /// The effect is created only while the node has no children, so repeated calls do not stack
    /// copies.
    /// </summary>
    public void PlayEffect()
    {
        if (m_PlayEffect.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xunbao_02", m_PlayEffect, 0, "BG_FirstEffect");
        }
    }
}
