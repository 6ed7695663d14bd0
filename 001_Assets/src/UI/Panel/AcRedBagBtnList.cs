/*
 * Lays out one button per red packet whose status is 0. It reuses existing grid children by
 * position and adds new ones from the item template only when the grid runs out. Init also works
 * out where the current packet sits among the shown buttons, so SetNewRedBagState can hide that
 * one button. The grid transform is held in a public static property that OnDestroy clears.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class AcRedBagBtnList : ComponentBase
{
    public static Transform AcRedBagBtnListTrans { get; private set; }
    private GameObject m_AcRedBagBtnItem;
    private UIGrid m_TableBtns;

    private int m_CurNewRBIndex;
    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    public override void OnDestroy()
    {
        ResetInspector();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="isHide">是否隐藏新红包 True表示隐藏</param>
    public void Init(bool isHide)
    {
        // Counts null or nonzero-status entries before the current packet, since those get no
        // button.
        int tempRBHaveGet = 0;
        m_CurNewRBIndex = -1;
        List<SMDTianCiHongFuData> m_tempRBData = GameManager.gameManager.PlayerDataPool.AcRedBagData.AcRedbagDataList;
        if (m_tempRBData == null || m_tempRBData.Count < 0)
        {
            return;
        }
        SMDTianCiHongFuData tempNewRB = GameManager.gameManager.PlayerDataPool.AcRedBagData.CurAcRedbagData;
        GameObject tempAcRedItem = null;
        int curShowNum = 0;
        for (int i = 0; i < m_tempRBData.Count; i++)
        {
            SMDTianCiHongFuData m_TianCi = m_tempRBData[i];
            if (tempNewRB != null && m_TianCi != null && m_TianCi.GetRedPackageIndex == tempNewRB.GetRedPackageIndex && m_TianCi.RedPackageStatu == 0)
            {
                // This is an index into the data list; it is converted to a child position after
                // the loop.
                m_CurNewRBIndex = i;
            }
            if (m_TianCi != null && m_TianCi.RedPackageStatu == 0)
            {
                if (m_TableBtns != null)
                {
                    // The n-th shown packet always lands on child n, so buttons keep the data-list
                    // order.
                    if (AcRedBagBtnListTrans.childCount > curShowNum)
                    {
                        tempAcRedItem = AcRedBagBtnListTrans.GetChild(curShowNum).gameObject;
                    }
                    else
                    {
                        tempAcRedItem = NGUITools.AddChild(m_TableBtns.gameObject, m_AcRedBagBtnItem, false);
                    }
                }
                if (tempAcRedItem != null)
                {
                    CheckAndAddComp<AcRedBagBtnItem>(tempAcRedItem, true).Init(m_TianCi);
                    if (!tempAcRedItem.activeSelf)
                    {
                        tempAcRedItem.SetActive(true);
                    }
                }
                curShowNum++;
            }
            // Because m_CurNewRBIndex is set earlier in the same iteration, entries from the
            // current packet onward stop being counted.
            if ((m_TianCi == null || m_TianCi.RedPackageStatu != 0) && m_CurNewRBIndex == -1)
            {
                tempRBHaveGet++;
                //新红包之前未显示的红包数
            }
        }
        if (m_CurNewRBIndex != -1)
        {
            // Converts the data index to a child index. For example, statuses 1,0,1,0 with the
            // current packet at index 3 give two skipped entries before it, so 3−2=1, the second
            // button.
            m_CurNewRBIndex = m_CurNewRBIndex - tempRBHaveGet;
        }
        //隐藏多余红包
        if (m_TableBtns != null && curShowNum < AcRedBagBtnListTrans.childCount)
        {
            // Surplus children stay in the grid but are deactivated, ready for reuse by a later
            // Init.
            for (int i = curShowNum; i < AcRedBagBtnListTrans.childCount; i++)
            {
                Transform temp = AcRedBagBtnListTrans.GetChild(i);
                if (temp != null && temp.gameObject.activeSelf)
                {
                    temp.gameObject.SetActive(false);
                }
            }
        }
        SetNewRedBagState(isHide);
    }

    private void InitInspector()
    {
        List<GameObject> tempAttrList = GetAttrList().m_lstGameObj;
        m_TableBtns = tempAttrList[0].GetComponent<UIGrid>();
        m_AcRedBagBtnItem = tempAttrList[1];
        AcRedBagBtnListTrans = m_TableBtns.transform;
    }

    private void ResetInspector()
    {
        m_AcRedBagBtnItem = null;
        m_TableBtns = null;
        AcRedBagBtnListTrans = null;
    }

    private void SetNewRedBagState(bool isHide)
    {
        // Hides the button only when asked to, when the current packet is shown, and when its
        // position is within the child count; otherwise nothing changes.
        if (isHide && m_TableBtns != null && m_CurNewRBIndex != -1 && m_CurNewRBIndex < AcRedBagBtnListTrans.childCount)
        {
            Transform tempNewTeRBTF = AcRedBagBtnListTrans.GetChild(m_CurNewRBIndex);
            if (tempNewTeRBTF != null && tempNewTeRBTF.gameObject.activeSelf)
            {
                tempNewTeRBTF.gameObject.SetActive(false);
            }
        }
    }
}
