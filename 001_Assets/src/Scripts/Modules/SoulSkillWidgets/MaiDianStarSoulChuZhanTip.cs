/*
 * Pops up a list of the player's suits above level 0 and closes itself when the user clicks or
 * taps off its background. Awake binds the grid and the item template, registers the init event
 * through OnEnable, and builds one child per leveled suit from the shared MaiDianStarSoulData. It
 * also creates a frame update timer, and Update checks for closing. When
 * Event_MaiDianStarSoulChuZhanInit fires with a selected suit ID and a slot index, every child is
 * updated with them.
 */
using UnityEngine;
using UnityEngine.Assertions;
using Shark;

public class MaiDianStarSoulChuZhanTip : ComponentBase
{
    private UIGrid m_grid;
    private UnityEngine.GameObject m_itemGo;

    /// <summary>
    /// Read from the player data pool on each access, so the list reflects whatever the data class
    /// last filtered.
    /// </summary>
    private MaiDianStarSoulData MaiDianStarSoulPanelData => GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData;

    private void InitInspector()
    {
        var lstGameObj = GetAttrList().m_lstGameObj;
        m_grid = lstGameObj[0].GetComponent<UIGrid>();
        m_itemGo = lstGameObj[1];
    }

    public override void Awake()
    {
        InitInspector();
        // OnEnable is called here so the event handler is registered as soon as Awake runs.
        OnEnable();
        InitPanel();
        this.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int,int>(EEventType.Event_MaiDianStarSoulChuZhanInit, UpdatePanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_MaiDianStarSoulChuZhanInit, UpdatePanel);
    }

    public override void Update()
    {
        CheckToClose();
    }


    /// <summary>
    /// Only suits above level 0 get a child. Each child is named after its suit ID and given that
    /// ID through Init, and the grid is repositioned once after all children are added.
    /// </summary>
    private void InitPanel()
    {
        for (int i = 0; i < MaiDianStarSoulPanelData.SuitList.Count; ++i)
        {
            if(MaiDianStarSoulPanelData.SuitList[i].Level > 0)
            {
                UnityEngine.GameObject defItemGO = NGUITools.AddChild(m_grid.gameObject, m_itemGo);
                if (defItemGO != null)
                {
                    defItemGO.name = MaiDianStarSoulPanelData.SuitList[i].Id.ToString();
                    MaiDianStarSoulChuZhanTipItem item = CheckAndAddComp<MaiDianStarSoulChuZhanTipItem>(defItemGO);
                    item.Init(MaiDianStarSoulPanelData.SuitList[i].Id);
                }
            }
        }
        m_grid.Reposition();
    }

    /// <summary>
    /// Every child gets the same slot index, and only the one whose SuitId matches the selected
    /// suit is marked as the current selection.
    /// </summary>
    private void UpdatePanel(int curSelectSuitId, int indexId)
    {
        for (int i = 0; i < m_grid.transform.childCount; ++i)
        {
            UnityEngine.GameObject go = m_grid.transform.GetChild(i).gameObject;
            MaiDianStarSoulChuZhanTipItem item = CheckAndAddComp<MaiDianStarSoulChuZhanTipItem>(go);
            item.SetCurTitleActive(item.SuitId == curSelectSuitId);
            item.ChuZhanIndex = indexId;
        }
    }

    /// <summary>
    /// 检测是否关闭
    /// </summary>
    private void CheckToClose()
    {
        // On editor and standalone builds, a left click closes the tip unless a raycast from the
        // UI camera hits a collider named MaiDianStarSoulChuZhanTipBg.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool isCheckFail = true;
                UnityEngine.Vector3 pos = UnityEngine.Input.mousePosition;
                RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(pos));
                int maxCount = hits.Length;
                for (int i = 0; i < maxCount; ++i)
                {
                    if (hits[i].collider.gameObject.name == "MaiDianStarSoulChuZhanTipBg")
                    {
                        isCheckFail = false;
                        break;
                    }
                }
                if (isCheckFail)
                {
                    OnClickCloseBtn();
                    return;
                }
            }
        }
        else
        {
            // On touch devices, any touch in the Moved, Ended or Stationary phase keeps the tip
            // open. Only touches in other phases, such as Began, are raycast, and the tip closes
            // when none of them hits the background collider.
            if (Input.touchCount > 0)
            {
                bool isCheckFail = true;
                for (int j = 0; j < Input.touchCount; ++j)
                {
                    Touch touch = Input.GetTouch(j);
                    if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
                    {
                        isCheckFail = false;
                        break;
                    }
                    UnityEngine.Vector3 pos = touch.position;
                    RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(pos));
                    int hitsCount = hits.Length;
                    for (int i = 0; i < hitsCount; ++i)
                    {
                        if (hits[i].collider.gameObject.name == "MaiDianStarSoulChuZhanTipBg")
                        {
                            isCheckFail = false;
                            break;
                        }
                    }
                    if (!isCheckFail) break;
                }
                if (isCheckFail)
                {
                    OnClickCloseBtn();
                }
            }
        }
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    public void OnClickCloseBtn()
    {
        // Reached from CheckToClose as well as from the close button.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(811);
    }
}
