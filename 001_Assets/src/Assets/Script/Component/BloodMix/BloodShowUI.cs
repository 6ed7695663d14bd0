/*
 * Shows the player's model in a presentation window with a countdown. Enabling closes tip windows,
 * stops auto pathing, loads the model into a render texture and starts a ten-second timer. When
 * the timer ends or the button is clicked, the window closes, the path of mission 61 resumes if
 * that mission exists, and the UI of function 60 opens and fires Event_InitGetSkill once shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.FakeObject;
using Games.GlobeData;
using Shark;

public class BloodShowUI : ComponentBase
{
    FakeObject m_BigIcon;
    UITexture texFakeObj;
    GameObject effectPoint;
    UILabel timeLabel;
    UILabel desLabel;
    UIButton m_btnClose;

    public override void Awake()
    {
        texFakeObj = transform.Find("ModelPanel/FakeObject").GetComponent<UITexture>();
        effectPoint = transform.Find("btn/EffectPoint").gameObject;
        timeLabel = transform.Find("btn/Label").GetComponent<UILabel>();
        desLabel = transform.Find("ModelPanel/Right/Label").GetComponent<UILabel>();
        m_btnClose = transform.Find("btn").GetComponent<UIButton>();
        m_btnClose.onClick.Add(new EventDelegate(OnClickClose));

        // Awake calls OnEnable itself, so the setup also runs on the first show.
        OnEnable();
    }

    public override void OnEnable()
    {
        // 把界面UI都关了，防止点击模型穿透
        UIManager.CloseAllTipUI();
        Init();

        //关闭寻路
        GameManager.gameManager.AutoSearch.Stop();

    }
    public override void OnDisable()
    {
        if (m_BigIcon != null)
        {
            m_BigIcon.HideFakeObj(true);
        }
    }

    public void Init()
    {
        // The model object is created once and reused on later enables; OnDisable only hides it.
        if (m_BigIcon == null)
        {
            m_BigIcon = new FakeObject();
        }

        desLabel.text = StrDictionary.GetClientDictionaryString(14523);

        // The model ID is 599999 plus the sect ID divided by ten; for example, sect 20 gives
        // 600001.
        m_BigIcon.initFakeObject(599999 + GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10
                                , GameManager.gameManager.ActiveScene.FakeObjTrans
                                , GameDefine_Globe.EFakeObjType.MainPlayer
                                , -1, -1, -1, -1, -1, -1, -1
                                , EFakeObjActivityAvatarType.Type_UIShow
                                , null, null, -1, -1);
        m_BigIcon.HideWeapons();

        // The texture displays what the scene's fake-object camera renders.
        texFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        texFakeObj.gameObject.SetActive(true);

        AddAndProcessCoroutine(AutoClickAfterWait(10));
    }

    IEnumerator AutoClickAfterWait(int WaitTime)
    {
        timeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11173, WaitTime);

        int LeftTime = WaitTime;
        // Example with 10: the label starts at 10 and drops by one each second down to 0, then the
        // window closes.
        for (int i = 0; i < WaitTime; i++)
        {
            yield return new WaitForSeconds(1);
            LeftTime--;
            timeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11173, LeftTime);
        }

        OnClickClose();
        yield break;
    }

    void OnClickClose()
    {
        UIManager.CloseUI(UIWindowsEnums.BLOODSHOW);

        var path = GameManager.gameManager.MissionManager.GetMissionUnit(61);
        if (path != null)
        {
            GameManager.gameManager.MissionManager.OnMissionPathSearch(path);
        }

        var func = FB_FunctionBaseProvider.Instance.GetDataById(60);
        if (func != null)
        {
            UIManager.ShowUI((int)func.UIId, (bool bSync, object[] vParam) =>
            {
                // Fired only after the function UI reports it is shown, so that UI can receive the
                // event.
                CEventManager.Instance.FireEvent(EEventType.Event_InitGetSkill, func, 0);
            });
        }
    }

}
