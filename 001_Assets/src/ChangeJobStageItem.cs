/*
 * One row in the phase list. Init stores the phase ID, shows the numbered marker for the row index
 * and sets both name labels, and SetSelect swaps between the selected and unselected roots. The
 * current-stage markers are set only in Init, so they keep marking the player's processing stage
 * while the selection moves.
 */
using UnityEngine;
using System;
using Shark;

public class ChangeJobStageItem : ComponentBase
{
    //选中状态

    public UILabel m_IndexLabel;
    public UILabel m_SelectNameLabel;

    public GameObject m_Select1;
    public GameObject m_Select2;
    public GameObject m_Select3;
    public GameObject m_Select4;
    public GameObject m_SelectCurrentObj;

    public UILabel m_UnSelectNameLabel;

    public GameObject m_Unselect1;
    public GameObject m_Unselect2;
    public GameObject m_Unselect3;
    public GameObject m_Unselect4;
    public GameObject m_UnselectCurrentObj;

    public GameObject m_SelectObj;
    public GameObject m_UnSelectObj;

    public int StageId
    {
        get;
        set;
    }

    public override void Awake()
    {
        base.Awake();

        InitInspector();
    }

    private void InitInspector()
    {
        AttributeList mAttrList = GetAttrList();
        var go_list = mAttrList.m_lstGameObj;
        // List positions 0 to 3 and 5 to 8 are the per-index markers, 4 and 9 the current-stage
        // markers, and 10 and 11 the selected and unselected roots; labels 0 to 2 are the index
        // and the two names.
        m_Select1 = go_list[0];
        m_Select2 = go_list[1];
        m_Select3 = go_list[2];
        m_Select4 = go_list[3];
        m_SelectCurrentObj = go_list[4];
        m_Unselect1 = go_list[5];
        m_Unselect2 = go_list[6];
        m_Unselect3 = go_list[7];
        m_Unselect4 = go_list[8];
        m_UnselectCurrentObj = go_list[9];
        m_SelectObj = go_list[10];
        m_UnSelectObj = go_list[11];

        var label_list = mAttrList.m_lstLabel;
        m_IndexLabel = label_list[0];
        m_SelectNameLabel = label_list[1];
        m_UnSelectNameLabel = label_list[2];
    }

    public void Init(int nIndex, FB_ChangeJobPhase vChangeJobPhase)
    {
        // With a null phase nothing changes, and StageId keeps its previous value.
        if (vChangeJobPhase != null)
        {
            StageId = vChangeJobPhase.ID;
            // Only the first four indexes have their own markers. From index 4 on, all markers are
            // hidden and the index label is shown instead; for example, nIndex 5 shows the text 6.
            m_Select1.SetActive(nIndex == 0);
            m_Unselect1.SetActive(nIndex == 0);
            m_Select2.SetActive(nIndex == 1);
            m_Unselect2.SetActive(nIndex == 1);
            m_Select3.SetActive(nIndex == 2);
            m_Unselect3.SetActive(nIndex == 2);
            m_Select4.SetActive(nIndex == 3);
            m_Unselect4.SetActive(nIndex == 3);

            m_IndexLabel.text = Convert.ToString(nIndex + 1);
            m_IndexLabel.gameObject.SetActive(nIndex > 3);
            m_SelectNameLabel.text = vChangeJobPhase.Name;
            m_UnSelectNameLabel.text = vChangeJobPhase.Name;

            SetSelect(vChangeJobPhase.ID == GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage);

            m_SelectCurrentObj.SetActive(StageId == GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage);
            m_UnselectCurrentObj.SetActive(StageId == GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage);
        }
    }

    public void SetSelect(bool bSelect)
    {
        m_SelectObj.SetActive(bSelect);
        m_UnSelectObj.SetActive(!bSelect);
    }
}
