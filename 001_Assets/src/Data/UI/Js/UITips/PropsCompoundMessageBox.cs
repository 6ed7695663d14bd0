/*
 * Confirmation box for compounding one item or all of it. Each choice button stores which was
 * picked. If the saved no-more-warning flag is off, a warning dialog opens first, and confirming
 * it continues with the stored choice. Continuing hides the box. The checkbox writes its value
 * straight into the player data pool flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Games.GlobeDefine;
using Games.GeneralDefine;
using Games.Item;
using GCGame.Table;
using Games.LogicObj;
using DataCenter;
using GCGame;
using Games;
using Games.AchievementData;
using ILRuntime.Runtime.Intepreter;
using Decode;
using Shark;
using GCGame.Manager;
using SoylentGames.VacuumShaders.TerrainToMesh;
using Object = UnityEngine.Object;

//夹心弹框提示
public class PropsCompoundMessageBox : ComponentBase
{
    public UILabel m_titleLabel;
    public UILabel m_contentLabel;

    private int m_itemId;
    private bool m_isCompoundOne;

    public GameObject m_warningDlg;
    public UIToggle m_noMoreWarningChkBox;

    public void Init(int itemId, string title, string content)
    {
        m_itemId = itemId;
        m_titleLabel.text = title;
        m_contentLabel.text = content;
        m_warningDlg.SetActive(false);

        // The checkbox shows the saved flag each time the box is filled.
        m_noMoreWarningChkBox.value = GameManager.gameManager.PlayerDataPool.InlayData.PropsCompoundNoMoreWarningFlag;
    }

    void PropsCompound(int itemId, bool isCompoundOne)
    {
        // Continuing ends by hiding the whole box.
        CloseBtnOnClick();
    }

    /// <summary>
    /// Returns true only when the warning has been turned off. Otherwise it opens the warning
    /// dialog and returns false, so the caller stops.
    /// </summary>
    private bool checkWarning()
    {
        if (!GameManager.gameManager.PlayerDataPool.InlayData.PropsCompoundNoMoreWarningFlag)
        {
            m_warningDlg.SetActive(true);
            return false;
        }
        return true;
    }

    public void CompoundOneBtnOnClick()
    {
        // The choice is stored before the check so ConfirmBtnOnClick can continue with it after
        // the warning.
        m_isCompoundOne = true;
        if (!checkWarning())
            return;
        PropsCompound(m_itemId, m_isCompoundOne);
    }

    public void CompoundAllBtnOnClick()
    {
        m_isCompoundOne = false;
        if (!checkWarning())
            return;
        PropsCompound(m_itemId, m_isCompoundOne);
    }

    public void CloseBtnOnClick()
    {
        this.gameObject.SetActive(false);
    }

    public void CancleBtnOnClick()
    {
        m_warningDlg.SetActive(false);
    }

    public void ConfirmBtnOnClick()
    {
        // The warning closes and the stored choice is carried out.
        m_warningDlg.SetActive(false);
        PropsCompound(m_itemId, m_isCompoundOne);
    }

    public void ToggleBtnValueOnChange()
    {
        // Saves the value at once, so it holds for later boxes even if the warning is then
        // cancelled.
        GameManager.gameManager.PlayerDataPool.InlayData.PropsCompoundNoMoreWarningFlag = m_noMoreWarningChkBox.value;
    }

}
