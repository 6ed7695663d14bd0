/*
 * Popup offering a free run of the next trial stage. Enter takes the highest stage id from
 * ZhanJiaData and finds its copy scene limit, then sends a free challenge request and a
 * go-to-copy-scene request. It stores the stage and the checkbox state in ZhanJiaData, fires
 * Event_ResetExitState and closes UI 596. The checkbox button flips m_Select and shows or hides
 * m_Obj to match.
 */
using Shark;
using UnityEngine;

public class ZhanJiaCSNextTip : ComponentBase
{
    #region 外部components
    GameObject m_Obj = null;
    #endregion

    /// <summary>
    /// Checkbox state, copied to m_ShowNextSelect when entering.
    /// </summary>
    private bool m_Select = false;
    public override void Awake()
    {
        AttributeList attr = GetAttrList();
        m_Obj = attr.m_lstGameObj[0];
        // Buttons 0 and 2 both close the popup.
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseOnClick));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(EnterBtnOnClick));
        attr.m_lstUIButton[2].onClick.Add(new EventDelegate(CloseOnClick));
        attr.m_lstUIButton[3].onClick.Add(new EventDelegate(SelectOnClick));
        
    }
    private void CloseOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1);
        UIManager.CloseUI(596);
    }

    private void EnterBtnOnClick()
    {
        int chapterId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetMaxChapterId();
        // A negative id stops here with no request sent.
        if (chapterId < 0)
        {
            return;
        }
        FB_ShenWangZhanJiaCsBase data = FB_ShenWangZhanJiaCsBaseProvider.Instance.GetDataById(chapterId);
        FB_CopySceneLimit limit = FB_CopySceneLimitProvider.Instance.GetDataById(data.CopySceneId);
        if (limit == null)
        {
            return;
        }

        CG_RequestZhanJiaChallenge msg = new CG_RequestZhanJiaChallenge();
        msg.ChallengeId = chapterId;
        // Marked free, unlike the entry from the main trial screen.
        msg.IsFreeChallenge = true;
        NetworkSystem.Instance.SendMessage(msg);

        CG_RequestGoToCopyScene msgGoto = new CG_RequestGoToCopyScene();
        msgGoto.CopySceneId = limit.Id;
        NetworkSystem.Instance.SendMessage(msgGoto);
        GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurCSChapterId = chapterId;
        GameManager.gameManager.PlayerDataPool.ZhanJiaData.ShowNextBtn = false;
        GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_ShowNextSelect = m_Select;

        CEventManager.Instance.FireEvent(EEventType.Event_ResetExitState);

        CloseOnClick();
    }


    private void SelectOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        if (!m_Select)
        {
            m_Select = true;
            m_Obj.SetActive(true);
        }
        else
        {
            m_Select = false;
            m_Obj.SetActive(false);
        }
    }
}
