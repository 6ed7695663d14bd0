/*
 * Drives one chapter entry in a list. The constructor finds the Select, Des and Lock children and
 * hooks the click. Init stores the chapter data and callback and must run before any click. A
 * click moves the highlight from the previously selected entry to this one and passes its data to
 * the callback.
 */
using Games.Item;
using LitJson;
using Shark;
using System;
using UnityEngine;

public class TheInheritChapterItem
{
    //选择
    private GameObject bg;
    //描述
    private UILabel des;
    //锁
    private GameObject lockObj;
    private FB_TheInherit data;
    private Action<FB_TheInherit> action;
    /// <summary>
    /// Shared by all instances, so only one entry is highlighted at a time.
    /// </summary>
    private static TheInheritChapterItem select;

    public TheInheritChapterItem(GameObject go)
    {
        bg = go.transform.Find("Select").gameObject;
        des = go.transform.Find("Des").GetComponent<UILabel>();
        lockObj = go.transform.Find("Lock").gameObject;
        UIEventListener.Get(go).onClick = OnClick;
    }
    public void Init(int index, int curChapter, FB_TheInherit data, Action<FB_TheInherit> action)
    {
        this.data = data;
        this.action = action;
        // The text comes from the string table offset by index; for example, index 2 reads entry
        // 350014.
        des.text = StrDictionary.GetClientDictionaryString(350012 + index);
        //已完成的话就不需要显示锁。
        lockObj.SetActive(data.Id > curChapter);
    }
    public void OnClick(GameObject go)
    {
        if (select != null && select.bg != null)
        {
            select.bg.SetActive(false);
            UIManager.SetLabelColor(select.des, "[FFE9C0FF]");
        }
        select = this;
        select.bg.SetActive(true);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        UIManager.SetLabelColor(select.des, "[2D303CFF]");
        action(data);
    }
}
