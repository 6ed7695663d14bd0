/*
 * Tip panel that offers two options for a copy scene request and sends the player's choice. Awake
 * binds the objects, wires six buttons and reads a mission data value into bFlag. It also compares
 * the current stage with a maximum count to pick the label text and which pair of option objects
 * is shown. A check mark mirrors bFlag. While the mark is shown, closing or pressing either option
 * sends TowerType 1. Otherwise the options send 2 or 3, and unticking sends 4.
 */
using Shark;
using UnityEngine;

public class TipJuHunZhaoHuan : ComponentBase
{
    private bool bFlag;

    /// <summary>
    /// Cast to EMissionDataId to read the stored tick state; only a value of 1 counts as ticked.
    /// </summary>
    public const int AutoMD = 449;

    private GameObject m_Gou;

    private UILabel m_DicInfo;

    private GameObject m_yuanbao;

    private GameObject m_mojing;

    private GameObject m_noyuanbao;

    private GameObject m_nomojing;
    private AttributeList m_attrlist;
    public override void Awake()
    {
        InitBind();
        InitClick();
        // The stage comes from the copy scene data pool, and the maximum comes from mission data.
        int missionDataById = GameManager.gameManager.PlayerDataPool.JuHunCSData.Stage;
        int missionDataById2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_JuHunCopySceneMaxNum);

        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)AutoMD) == 1)
        {
            bFlag = true;
        }
        else
        {
            bFlag = false;
        }

        // A stage above the maximum picks text 86006 and the first object pair. An equal or lower
        // stage picks 86005 and the second pair.
        if (missionDataById > missionDataById2)
        {
            m_DicInfo.text = StrDictionary.GetClientDictionaryString_WithNameSex(86006);
            m_yuanbao.SetActive(true);
            m_mojing.SetActive(true);
            m_noyuanbao.SetActive(false);
            m_nomojing.SetActive(false);
        }
        else
        {
            m_DicInfo.text = StrDictionary.GetClientDictionaryString_WithNameSex(86005);
            m_yuanbao.SetActive(false);
            m_mojing.SetActive(false);
            m_noyuanbao.SetActive(true);
            m_nomojing.SetActive(true);
        }

        if (!bFlag)
        {
            m_Gou.SetActive(false);
        }
        else
        {
            m_Gou.SetActive(true);
        }

        OnEnable();
    }

    private void InitClick()
    {
        // Buttons 0, 4 and 5 all close the panel, button 1 toggles the tick, and buttons 2 and 3
        // are the two options.
        UIEventListener.Get(m_attrlist.m_lstUIButton[0].gameObject).onClick = CloseBtn;
        UIEventListener.Get(m_attrlist.m_lstUIButton[1].gameObject).onClick = GouXuanBtn;
        UIEventListener.Get(m_attrlist.m_lstUIButton[2].gameObject).onClick = YuanBaoBtn;
        UIEventListener.Get(m_attrlist.m_lstUIButton[3].gameObject).onClick = NoYuanBaoBtn;
        UIEventListener.Get(m_attrlist.m_lstUIButton[4].gameObject).onClick = CloseBtn;
        UIEventListener.Get(m_attrlist.m_lstUIButton[5].gameObject).onClick = CloseBtn;
    }

    private void InitBind()
    {
        m_attrlist = GetAttrList();
        m_Gou = m_attrlist.m_lstGameObj[0];
        m_DicInfo = m_attrlist.m_lstGameObj[1].GetComponent<UILabel>();
        m_yuanbao = m_attrlist.m_lstGameObj[2];
        m_mojing = m_attrlist.m_lstGameObj[3];
        m_noyuanbao = m_attrlist.m_lstGameObj[4];
        m_nomojing = m_attrlist.m_lstGameObj[5];
    }

    public void CloseBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        // Closing sends a request only while the mark is shown, and the panel closes either way.
        if (m_Gou.activeSelf)
        {
            CG_JuHunCopyScene_Ask cG_JuHunCopyScene_Ask = new CG_JuHunCopyScene_Ask();
            cG_JuHunCopyScene_Ask.AskType = 2;
            cG_JuHunCopyScene_Ask.TowerType = 1;
            NetworkSystem.Instance.SendMessage(cG_JuHunCopyScene_Ask);
        }

        UIManager.CloseUI(325);
    }

    public void GouXuanBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The mark is set from the old flag before the flag flips, so afterwards the mark's
        // visibility equals the new bFlag.
        m_Gou.SetActive(!bFlag);
        bFlag = !bFlag;
        // Only unticking sends a request. Ticking stays local until a close or option button sends
        // TowerType 1.
        if (!bFlag)
        {
            CG_JuHunCopyScene_Ask cG_JuHunCopyScene_Ask = new CG_JuHunCopyScene_Ask();
            cG_JuHunCopyScene_Ask.AskType = 2;
            cG_JuHunCopyScene_Ask.TowerType = 4;
            NetworkSystem.Instance.SendMessage(cG_JuHunCopyScene_Ask);
        }
    }

    public void YuanBaoBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        CG_JuHunCopyScene_Ask cG_JuHunCopyScene_Ask = new CG_JuHunCopyScene_Ask();
        cG_JuHunCopyScene_Ask.AskType = 2;
        // The mark overrides the option, so a ticked panel sends 1 instead of 2.
        if (m_Gou.activeSelf)
        {
            cG_JuHunCopyScene_Ask.TowerType = 1;
        }
        else
        {
            cG_JuHunCopyScene_Ask.TowerType = 2;
        }

        NetworkSystem.Instance.SendMessage(cG_JuHunCopyScene_Ask);
        UIManager.CloseUI(325);
    }

    public void NoYuanBaoBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        CG_JuHunCopyScene_Ask cG_JuHunCopyScene_Ask = new CG_JuHunCopyScene_Ask();
        cG_JuHunCopyScene_Ask.AskType = 2;
        cG_JuHunCopyScene_Ask.AskType = 2;
        // A ticked panel sends 1 instead of 3.
        if (m_Gou.activeSelf)
        {
            cG_JuHunCopyScene_Ask.TowerType = 1;
        }
        else
        {
            cG_JuHunCopyScene_Ask.TowerType = 3;
        }

        NetworkSystem.Instance.SendMessage(cG_JuHunCopyScene_Ask);
        UIManager.CloseUI(325);
    }
}
