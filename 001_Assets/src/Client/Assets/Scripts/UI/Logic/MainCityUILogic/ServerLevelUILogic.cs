/*
 * Shows a bonus-experience button when the player data pool reports an extra experience rate for
 * the player's level. Clicking the button opens a small info panel showing that rate and the
 * server level. Server-level and player-level events refresh the rate, which is cached in nRate
 * for the panel text. While the panel is open, each Update checks for a mouse press or touch and
 * closes the panel unless the press lands on the button or the panel background.
 */
using Games.ActorData;
using Games.GlobeDefine;
using Games.Item;
using Games.MainPlayerExp;
using Shark;
using UnityEngine;

/// <summary>
/// 服务器等级UI
/// </summary>
public class ServerLevelUILogic : ComponentBase
{

    public GameObject PlusExp;
    public GameObject PlusExpInfoPanel;
    public GameObject PanelBg;

    public UILabel Title;
    public UILabel Desc;
    public UILabel Rate;
    public UILabel ServerLevel;
    /// <summary>
    /// True while the info panel is open; CheckToClose does nothing until it is set.
    /// </summary>
    bool IsShowInfo;
    /// <summary>
    /// Filled by GetExtraExpRate; the panel divides it by 100 for display.
    /// </summary>
    int nRate;

    public override void Awake()
    {
        IsShowInfo = false;
        UpdateServerLevel();

        // A frame update timer is requested here; Update in turn drives CheckToClose.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateServerLevel, UpdateServerLevel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainPlayerLevel, UpdateServerLevel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateServerLevel, UpdateServerLevel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainPlayerLevel, UpdateServerLevel);
    }

    public override void Update()
    {
        CheckToClose();
    }

    // Plus Exp按钮点击事件
    public void OnPlusExpBtnClick()
    {
        InitPlusExpInfoPanel();
        PlusExpInfoPanel.SetActive(true);
        IsShowInfo = true;
    }


    public void UpdateServerLevel()
    {
        int Level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
        // The bool that GetExtraExpRate returns decides whether the button shows, and the call
        // writes the rate into nRate through ref.
        PlusExp.SetActive(GameManager.gameManager.PlayerDataPool.GetExtraExpRate(Level, ref nRate));
    }

    /// <summary>
    /// 服务器等级奖励说明面板
    /// </summary>
    void InitPlusExpInfoPanel()
    {
        // With no positive rate, the panel is closed instead of filled.
        if (nRate <= 0)
        {
            ClosePlusExpInfoPanel();
            return;
        }

        string strTitle = StrDictionary.GetClientDictionaryString(50301);
        string strDesc = StrDictionary.GetClientDictionaryString(50302);
        // Integer division: a rate of 1500 displays as 15.
        string strRate = StrDictionary.GetClientDictionaryString(50303, nRate / 100);

        UIManager.SetLabel(Title, strTitle);
        UIManager.SetLabel(Desc, strDesc);
        UIManager.SetLabel(Rate, strRate);
        UIManager.SetLabel(ServerLevel, StrDictionary.GetClientDictionaryString(2003157) + GameManager.gameManager.PlayerDataPool.ServerLevel.ToString());
    }

    void ClosePlusExpInfoPanel()
    {
        IsShowInfo = false;
        PlusExpInfoPanel.SetActive(false);
    }

    void CheckToClose()
    {
        if (!IsShowInfo)
        {
            return;
        }
        // Editor and desktop builds react to a left mouse press only in the frame the button goes
        // down. Other builds react in any frame with at least one touch.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool canClose = true;
                var tmpPos = Input.mousePosition;
                var ray = UICamera.mainCamera.ScreenPointToRay(tmpPos);
                var hitList = Physics.RaycastAll(ray);
                for (int i = 0; i < hitList.Length; ++i)
                {
                    var curHit = hitList[i];
                    // A hit on the button or the panel background keeps the panel open. A press
                    // that hits neither closes it.
                    if (curHit.collider.gameObject == PlusExp
                        || curHit.collider.gameObject == PanelBg)
                    {
                        canClose = false;
                        break;
                    }
                }
                if (canClose)
                {
                    ClosePlusExpInfoPanel();
                }
            }
        }
        else
        {

            // Every touch is raycast. One touch on the button or the background keeps the panel
            // open, even if other touches land elsewhere.
            if (Input.touchCount > 0)
            {
                bool canClose = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    var t = Input.GetTouch(i);
                    var ray = UICamera.mainCamera.ScreenPointToRay(t.position);
                    var hitList = Physics.RaycastAll(ray);
                    for (int j = 0; j < hitList.Length; ++j)
                    {
                        var curHit = hitList[j];
                        if (curHit.collider.gameObject == PlusExp
                        || curHit.collider.gameObject == PanelBg)
                        {
                            canClose = false;
                            break;
                        }
                    }
                    if (!canClose)
                    {
                        break;
                    }
                }

                if (canClose)
                {
                    ClosePlusExpInfoPanel();
                }
            }
        }
    }
}
