/*
 * Shows one tag button in the copy-scene shop. Init sets the tag's label text and ID. A click
 * plays the common button sound and broadcasts that ID and label text through
 * Event_CopySceneShopJie.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class CopysceneShopTag : ComponentBase
{
    UILabel m_TagName;

    private void InitInspector()
    {
        List<UnityEngine.GameObject> vGameObjList = transform.GetComponent<AttributeList>().m_lstGameObj;

        List<UILabel> vLabelList = transform.GetComponent<AttributeList>().m_lstLabel;
        // The label and the button come from fixed positions in the AttributeList, so the prefab's
        // list order must match these indices.
        m_TagName = vLabelList[0];

        List<UIButton> vUIBtnLit = transform.GetComponent<AttributeList>().m_lstUIButton;

        vUIBtnLit[0].onClick.Add(new EventDelegate(OnClickTag));
    }

    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    int TagId;

    public void Init(string vTagName, int nTagId)
    {
        // Init can run before Awake has resolved the widgets, so the label is looked up here on
        // demand.
        if (null == m_TagName)
        {
            InitInspector();
        }
        m_TagName.text = vTagName;
        TagId = nTagId;
    }

    public void OnClickTag()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Games.GlobeDefine.CommonAudioEffect.INTERFACE_COMMON_COMMONBUTTON);
        // Listeners receive the tag ID and the label text as it was last set by Init.
        CEventManager.Instance.FireEvent<int, string>(EEventType.Event_CopySceneShopJie, TagId, m_TagName.text);
    }
}
