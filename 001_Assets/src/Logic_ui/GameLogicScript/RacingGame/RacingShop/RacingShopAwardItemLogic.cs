/*
 * Holds an active marker and an obtained icon; InitInfo resets both to hidden, and each setter
 * calls SetActive only when the state actually changes.
 */
using UnityEngine;

public class RacingShopAwardItemLogic
{
    GameObject m_Active;
    UIItemCtrl m_Item;
    GameObject m_GetIcon;

    void InitInfo()
    {
        SetActive();
        SetGetIcon();
    }

    void SetActive(bool isActive = false)
    {
        if (m_Active.activeSelf != isActive)
        {
            m_Active.SetActive(isActive);
        }
    }

    void SetGetIcon(bool isGet = false)
    {
        if(m_GetIcon.activeSelf != isGet)
        {
            m_GetIcon.SetActive(isGet);
        }
    }
}
