/*
 * Lets the player pick one of three options listed in the FB_MarryWuNvBase table and sends the
 * chosen one to the server. Each option's label is filled from its table row, and a highlight
 * object marks the current choice. nTagId holds the selection: the tag buttons set it from their
 * GameObject names, and the confirm button sends it in CG_CreateMarryWuNv_Ask before closing.
 */
using UnityEngine;
using Shark;

public class WuNvUI : ComponentBase
{
    public GameObject[] m_Sprite = new GameObject[3];

    public GameObject m_TagList;

    public UILabel m_Label;

    /// <summary>
    /// 1-based option id; m_Sprite is indexed with nTagId - 1, so the default of 1 highlights the
    /// first option.
    /// </summary>
    int nTagId = 1;

    public override void Awake()
    {
        AttributeList al = transform.GetComponent<AttributeList>();
        m_TagList = al.m_lstGameObj[0];
        m_Sprite[0] = al.m_lstGameObj[1];
        m_Sprite[1] = al.m_lstGameObj[2];
        m_Sprite[2] = al.m_lstGameObj[3];
        m_Label = al.m_lstGameObj[4].GetComponent<UILabel>();

        al.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        al.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickTag, al.m_lstUIButton[1].gameObject));
        al.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickTag, al.m_lstUIButton[2].gameObject));
        al.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickTag, al.m_lstUIButton[3].gameObject));
        al.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickBtn));
        al.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickClose));
        // Awake calls Start directly, so labels, highlight and hint text are set as soon as the
        // widgets are bound.
        Start();
    }

    public void Start()
    {
        InitPanel();
        UpdateTag();
        m_Label.text = StrDictionary.GetClientDictionaryString(34595);
    }

    void InitPanel()
    {
        var vTab = FB_MarryWuNvBaseProvider.Instance.ListData;
        for (int i = 0; i < vTab.Count; i++)
        {
            var vData = vTab[i];
            if(vData != null)
            {
                string vStr = StrDictionary.GetClientDictionaryString(34569, vData.MoneyNum, vData.Num, vData.Value);
                // Row ID picks the child of m_TagList: ID 2 fills the "Label" under the second
                // child, so IDs must lie between 1 and the number of children.
                m_TagList.transform.GetChild(vData.ID - 1).Find("Label").GetComponent<UILabel>().text = vStr;
            }
        }

    }

    public void OnClickTag(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SystemSoundType.Button_Common_Close);
        // The button's object name must be a whole number from 1 to 3: int.Parse throws on other
        // text, and larger numbers go past the end of m_Sprite.
        int nId = int.Parse(go.name);
        // The old highlight is hidden before nTagId changes, so only one highlight is ever shown.
        if (m_Sprite[nTagId-1].activeSelf)
        {
            m_Sprite[nTagId-1].SetActive(false);
        }

        nTagId = nId;

        UpdateTag();
    }

    public void UpdateTag()
    {
        if (!m_Sprite[nTagId-1].activeSelf)
        {
            m_Sprite[nTagId-1].SetActive(true);
        }
    }

    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SystemSoundType.Button_Common_Close);
        UIManager.CloseUI(UIInfo.WuNvUI);
    }

    public void OnClickBtn()
    {
        CG_CreateMarryWuNv_Ask cmsg = new CG_CreateMarryWuNv_Ask();
        // Sends the 1-based option id as chosen on the panel.
        cmsg.Id = nTagId;
        NetworkSystem.Instance.SendMessage(cmsg);

        OnClickClose();
    }
}
