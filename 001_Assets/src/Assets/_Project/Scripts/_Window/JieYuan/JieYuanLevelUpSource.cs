/*
 * Shows the slot resonance panel. It adds up the strengthen levels of the equipped items, finds
 * where that total falls in the resonance table, and fills a reached-tier block and a next-tier
 * block of labels. Awake caches both blocks and hooks the close button through InitInspector, then
 * runs OnEnable, which needs those cached blocks. OnEnable picks one of three layouts: no tier
 * reached yet, a reached tier with a next one, or the highest tier reached.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using VacuumShaders.CurvedWorld;

public class JieYuanLevelUpSource : ComponentBase
{
	/// <summary>
	/// Block for the tier already reached, taken from index 0 of the attribute list; when no tier
	/// is reached it shows the current total and has its matching attribute rows hidden.
	/// </summary>
	private GameObject m_OldAttrInfo;
	/// <summary>
	/// Block for the next tier, taken from index 1 of the attribute list; it is hidden once the
	/// highest tier is reached.
	/// </summary>
	private GameObject m_NewAttrInfo;

	/// <summary>
	/// Read from the player data pool on every access, so OnEnable always sees the current
	/// equipment and strengthen levels.
	/// </summary>
	private JieYuanData JieYuanData
	{
		get { return GameManager.gameManager.PlayerDataPool.JieYuanData; }
	}

	public override void Awake()
	{
		InitInspector();
		// Called after InitInspector because it writes through m_OldAttrInfo and m_NewAttrInfo,
		// which are null until InitInspector sets them.
		OnEnable();
	}

	private void InitInspector()
	{
        AttributeList list = GetAttrList();
        List<GameObject> lstGo = list.m_lstGameObj;
        List<UIButton> lstCloseButton = list.m_lstUIButton;

		// Expects the attribute list to hold at least two objects and one button, in this order.
		m_OldAttrInfo = lstGo[0];
		m_NewAttrInfo = lstGo[1];
		lstCloseButton[0].onClick.Add(new EventDelegate(CloseUI));
	}

	public override void OnDestroy() 
	{
		m_OldAttrInfo = null;
		m_NewAttrInfo = null;
	}

	public override void OnEnable()
	{
        // Sum of the strengthen level of each filled slot. Component is one-based, so Component 3
        // reads StrengthenLevel[2]. Empty slots and items missing from the table add nothing.
        int LeJiesValue = 0;
        for (int i = 0; i < JieYuanData.EquipList.Count; i++)
        {
            SMDJieYuanItemUnit unit = JieYuanData.EquipList[i];
            if (unit != null)
            {
                var data = FB_JieYuanBaseProvider.Instance.GetDataById(unit.Id);
                if (data != null)
                {
                    LeJiesValue += JieYuanData.StrengthenLevel[data.Component - 1];
                }
            }
        }
        List<FB_JieYuanSlotResonance> list = FB_JieYuanSlotResonanceProvider.Instance.ListData;
        FB_JieYuanSlotResonance NowLevel = null;
        if (list != null)
        {
            // Stops at the first tier whose MinLevel is above the total; if none is, NowLevel is
            // left at the last entry. Example with MinLevel 10, 20, 30 under IDs 1, 2, 3: a total
            // of 25 stops at ID 3.
            for (int i = 0; i < list.Count; i++)
            {
                NowLevel = list[i];
                if (NowLevel != null && LeJiesValue < NowLevel.MinLevel)
                {
                    break;
                }
            }
            if (NowLevel == null)
            {
                return;
            }
            // The reached tier is looked up by the previous ID, so the IDs must run consecutively
            // in table order. For a total of 25 this finds ID 2; for a total of 5 it looks up ID
            // 0, which gives null when no such entry exists.
            var oldData = FB_JieYuanSlotResonanceProvider.Instance.GetDataById(NowLevel.ID - 1);
            // True only when the loop ran off the end, as with a total of 35 in the example: the
            // last tier becomes the reached one and there is no next tier.
            if (LeJiesValue >= NowLevel.MinLevel)
            {
                //当前激活状态
                oldData = NowLevel;
                NowLevel = null;
            }
            // No tier reached: the next tier's attributes go into the new block, and the old
            // block's matching rows are hidden.
            if (oldData == null)
            {
                // 读新的
                m_OldAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>().text
                    = StrDictionary.GetClientDictionaryString(25725);
                for (int i = 0; i < NowLevel.AttrIDListLength; i++)
                {
                    if (NowLevel.GetAttrIDList(i) != -1)
                    {
                        // The value and the attribute ID are packed into one number for
                        // formatting; for example, value 50 with ID 3 gives 500003.
                        string strValue = UIManager.GetAttrValueTxtByAttrAndValue((NowLevel.GetAttrValueList(i) * 10000) + NowLevel.GetAttrIDList(i));
                        string strDictionary = FB_StrDictionaryProvider.Instance.GetDataById(NowLevel.GetAttrIDList(i)).StrDictionary;
                        m_NewAttrInfo.transform.Find("Attr" + (i + 1))
                            .GetComponent<UILabel>().text = strDictionary + "+" + strValue;
                        m_OldAttrInfo.transform.Find("Attr" + (i + 1)).gameObject.SetActive(false);
                    }
                }
                m_OldAttrInfo.transform.Find("RealLabel")
                                 .GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(25724, LeJiesValue.ToString());
                m_OldAttrInfo.transform.Find("RealLabel").localPosition = new Vector3(0, 87);
                m_NewAttrInfo.SetActive(true);
                m_NewAttrInfo.transform.localPosition = new Vector3(-458, -210);
                m_NewAttrInfo.transform.Find("TipLabel")
                             .GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(25726);
                m_NewAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>().text
                    = StrDictionary.GetClientDictionaryString(25727, NowLevel.MinLevel);
            }
            else
            {
                // Highest tier: the reached attributes fill the old block, and the new block is
                // hidden after its tip text and position are set.
                if (NowLevel == null)
                {
                    // 激活最高级
                    m_OldAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>().text
                        = StrDictionary.GetClientDictionaryString(25727, oldData.MinLevel);
                    for (int i = 0; i < oldData.AttrIDListLength; i++)
                    {
                        if (oldData.GetAttrIDList(i) != -1)
                        {
                            string strValue = UIManager.GetAttrValueTxtByAttrAndValue((oldData.GetAttrValueList(i) * 10000) + oldData.GetAttrIDList(i));
                            string strDictionary = FB_StrDictionaryProvider.Instance.GetDataById(oldData.GetAttrIDList(i)).StrDictionary;
                            m_OldAttrInfo.transform.Find("Attr" + (i + 1))
                                .GetComponent<UILabel>().text = strDictionary + "+" + strValue;
                            m_NewAttrInfo.transform.Find("Attr" + (i + 1)).gameObject.SetActive(false);
                        }
                    }
                    m_OldAttrInfo.transform.Find("RealLabel")
                                 .GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(25724, LeJiesValue.ToString());

                    m_NewAttrInfo.transform.Find("TipLabel")
                                 .GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(25728);

                    m_NewAttrInfo.transform.Find("TipLabel").localPosition = new Vector3(0, 9);

                    m_NewAttrInfo.transform.localPosition = new Vector3(-458, -130);

                    m_NewAttrInfo.transform.Find("TopLabel").gameObject.SetActive(false);
                    m_NewAttrInfo.SetActive(false);
                }
                else
                {
                    // Reached tier with a next one: row i of each block shows attribute i of its
                    // own tier, so both tiers are read at the same index.
                    m_OldAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>().text
                        = StrDictionary.GetClientDictionaryString(25727, oldData.MinLevel);
                    for (int i = 0; i < oldData.AttrIDListLength; i++)
                    {
                        if (oldData.GetAttrIDList(i) != -1)
                        {
                            string strValue = UIManager.GetAttrValueTxtByAttrAndValue((oldData.GetAttrValueList(i) * 10000) + oldData.GetAttrIDList(i));
                            string strDictionary = FB_StrDictionaryProvider.Instance.GetDataById(oldData.GetAttrIDList(i)).StrDictionary;
                            string strDictionaryNew = FB_StrDictionaryProvider.Instance.GetDataById(NowLevel.GetAttrIDList(i)).StrDictionary;
                            string strValueNew = UIManager.GetAttrValueTxtByAttrAndValue((NowLevel.GetAttrValueList(i) * 10000L) + oldData.GetAttrIDList(i));
                            m_OldAttrInfo.transform.Find("Attr" + (i + 1))
                                .GetComponent<UILabel>().text = strDictionary + "+" + strValue;
                            m_NewAttrInfo.transform.Find("Attr" + (i + 1)).GetComponent<UILabel>().text
                                = strDictionaryNew + "+" + strValueNew;
                        }
                    }
                    m_OldAttrInfo.transform.Find("RealLabel")
                                 .GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(25724, LeJiesValue.ToString());
                    m_NewAttrInfo.SetActive(true);
                    // Each layout moves the new block to its own height: -210 with no tier
                    // reached, -130 at the highest tier and -280 here.
                    m_NewAttrInfo.transform.localPosition = new Vector3(-458, -280);
                    m_NewAttrInfo.transform.Find("TipLabel")
                                 .GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(25726);
                    m_NewAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>().text
                        = StrDictionary.GetClientDictionaryString(25727, NowLevel.MinLevel);
                }
            }
        }
    }


    public void CloseUI()
    {
        // Closes this window through UIManager by its UIInfo entry.
        UIManager.CloseUI(UIInfo.JieyuanLevelUpInfoUI);
    }
}
