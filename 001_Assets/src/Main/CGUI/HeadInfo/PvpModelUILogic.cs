/*
 * Shows the one indicator object that matches the PK mode id in the enter-scene cache when the
 * InitPkModelName event fires. Clicking any of the four indicators toggles the NPC select mode UI.
 * Awake takes the four objects from attribute list positions 0 to 3 and attaches the same click
 * handler to each. It then registers the event.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class PvpModelUILogic : ComponentBase
{

    public GameObject m_peaceModelGo;

    public GameObject m_forceModelGo;

    public GameObject m_allModelGo;

    public GameObject m_campModelGo;

    public override void Awake()
    {
        List<GameObject> gameObjectList = GetAttrList().m_lstGameObj;
        m_peaceModelGo = gameObjectList[0];
        m_forceModelGo = gameObjectList[1];
        m_allModelGo = gameObjectList[2];
        m_campModelGo = gameObjectList[3];

        SetBtnGoClick(m_peaceModelGo);
        SetBtnGoClick(m_forceModelGo);
        SetBtnGoClick(m_allModelGo);
        SetBtnGoClick(m_campModelGo);

        OnEnable();
    }


    private void SetBtnGoClick(GameObject obj)
    {
        // Each object must carry a UIButton. All four share one handler, so which one was clicked
        // makes no difference.
        obj.GetComponent<UIButton>().onClick.Add(new EventDelegate(ChangePkModeBtn));
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_InitPkModelName, InitPkModelName);
    }


    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitPkModelName, InitPkModelName);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }


    private void InitPkModelName()
    {
        // Only ids 0, 4, 5 and 16 change visibility; any other id leaves the previous indicator
        // state as it is. The select mode UI is closed in every case.
        switch (GameManager.gameManager.PlayerDataPool.EnterSceneCache.PkModelId)
        {
            case 0:
                m_peaceModelGo.SetActive(true);
                m_forceModelGo.SetActive(false);

                m_allModelGo.SetActive(false);
                m_campModelGo.SetActive(false);
                break;

            case 4:
                m_peaceModelGo.SetActive(false);
                m_forceModelGo.SetActive(true);

                m_allModelGo.SetActive(false);
                m_campModelGo.SetActive(false);
                break;

            case 5:
                m_peaceModelGo.SetActive(false);
                m_forceModelGo.SetActive(false);

                m_allModelGo.SetActive(true);
                m_campModelGo.SetActive(false);
                break;
            case 16:    // 阵营PK
                m_peaceModelGo.SetActive(false);
                m_forceModelGo.SetActive(false);

                m_allModelGo.SetActive(false);
                m_campModelGo.SetActive(true);
                break;
        }
        UIManager.CloseUI(EUIID.UI_NPCSelectMode,true);
    }

    public void ChangePkModeBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundData.EKeyType.Common_BtnClick, 1);
        // Toggles: closes the select mode UI if it is open, otherwise shows it.
        if (UIManager.GetUIByUIInfo(EUIID.UI_NPCSelectMode))
        {
            UIManager.CloseUI(EUIID.UI_NPCSelectMode,true);
        }
        else
        {
            UIManager.ShowUI(EUIID.UI_NPCSelectMode);
        }
    }

}
