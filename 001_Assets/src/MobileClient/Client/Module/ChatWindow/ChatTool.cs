/*
 * Supports the chat window. It builds, serializes, parses and repositions link records (UrlData),
 * wraps link names in NGUI color markup, turns a clicked link string into tips, UI, server
 * requests or pathfinding, and strips configured shielding characters from text. A stored link
 * list is a '|'-joined run of "ShowStr_StartPos_UrlType_param…" entries, written by
 * SetUrlDataToString and read back by GetUrlDataFromString. A click string is "UrlType_param…" as
 * produced by GetUrlString and embedded by GetFullUrlString, and both OnClickLink and SetURLColor
 * parse it by field index. The only shared state is the static shieldingSymbol set, which the
 * static constructor fills through Init before any member runs.
 */
using System;
using Common.ClientConfig;
using Common.ExtraUniversalDelegate;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Shark;
using Common.Base;
using Common.Utils;
using Common.ExtraComponent;
using Games.Item;
using Games.LogicObj;

/// <summary>
/// Has no instance state: every member is static, so all callers share the one shieldingSymbol set.
/// </summary>
internal class ChatTool
{
    // 标记
	public const string MarkString = "*";

	// 屏蔽符号
	public static HashSet<char> shieldingSymbol;
	/// <summary>
	/// Returns whatever ChatManager.AllocChatInfo hands out on the global game manager; this class
	/// keeps no reference to the result.
	/// </summary>
	public static ChatInfo AllocChat()
	{
		return GameManager.gameManager.ChatManager.AllocChatInfo();
	}
	/// <summary>
	/// Runs once, before the first use of any ChatTool member. The set is created fresh and so
	/// starts empty, which lets Init load it from the FB_ShieldingSymbol table. That table provider
	/// must be usable by the time ChatTool is first touched.
	/// </summary>
	static ChatTool()
	{
		shieldingSymbol = new HashSet<char>();

		if (shieldingSymbol.Count <= 0)
		{
			Init();
		}
	}
    /// <summary>
    /// Builds a new link record. The shown name goes through GetUrlShowName, so most types gain
    /// square brackets. Params keep their order, which matters because GetUrlString joins them
    /// after the type and OnClickLink reads them by index. Example: CreateUrlData("Sword", 4,
    /// EChatUrlType.GameItem, "10", "2") stores ShowStr "[Sword]", StartPos 4 and Params
    /// ["10","2"].
    /// </summary>
    public static UrlData CreateUrlData(string showStr, int nStartPos, EChatUrlType type, params string[] param)
    {
        UrlData urlData = new UrlData();
        string strName = GetUrlShowName(showStr, type);
        urlData.ShowStr = strName;
        urlData.StartPos = nStartPos;
        urlData.UrlType = (int)type;
        for (int i = 0; i < param.Length; i++)
        {
            urlData.Params.Add(param[i]);
        }
        return urlData;
    }
    /// <summary>
    /// Writes the same fields as CreateUrlData into an existing record and returns that same
    /// instance, so anyone holding it sees the change. Params is cleared first so no entries from
    /// the earlier use remain behind the new ones.
    /// </summary>
    public static UrlData ResetUrlData(UrlData data,string showStr, int nStartPos, EChatUrlType type, params string[] param)
    {
        string strName = GetUrlShowName(showStr, type);
        data.ShowStr = strName;
        data.StartPos = nStartPos;
        data.UrlType = (int)type;
        data.Params.Clear();
        for (int i = 0; i < param.Length; i++)
        {
            data.Params.Add(param[i]);
        }
        return data;
    }
	/// <summary>
	/// TASK and GM, and in the inner switch Player, TreasureVideo and TreasureMap, return showStr
	/// unchanged. Every other type is wrapped as "[" + showStr + "]". Example: GameItem with
	/// "Sword" gives "[Sword]", while Player with "Sword" stays "Sword". Appending a null string
	/// adds nothing, so a null name of a bracketed type becomes "[]".
	/// </summary>
	public static string GetUrlShowName(string showStr, EChatUrlType type)
	{
		string showName = showStr;
		switch (type)
		{
			
		case EChatUrlType.TASK:
        case EChatUrlType.GM:
			break;
		default:
			switch (type)
			{
			case EChatUrlType.Player:
			
			case EChatUrlType.TreasureVideo:
			
			case EChatUrlType.TreasureMap:
				break;
			default:
            {
                // The builder comes from MyStrBuilder's pool and goes back with Recycle only after
                // ToString has copied its text out.
                StringBuilder strBuilder = MyStrBuilder.Get();
				strBuilder.Append ("[");
				strBuilder.Append (showName);
				strBuilder.Append ("]");
                showName = strBuilder.ToString();
                MyStrBuilder.Recycle(strBuilder);
                break;
            }
			}
			break;
		}
		return showName;
	}
    /// <summary>
    /// Emits one entry per record: ShowStr, StartPos and UrlType joined by '_', then "_param" for
    /// each param, with '|' between entries and none at the end. Example: "[Sword]", 3, type 1 and
    /// params "10","5" become "[Sword]_3_1_10_5". A null list gives "", and so does an empty one.
    /// ShowStr and params must not contain '_' or '|' if GetUrlDataFromString is to split them back
    /// into the same fields.
    /// </summary>
    public static string SetUrlDataToString(List<UrlData> vList)
    {
        if(vList == null)
        {
            return "";
        }
        StringBuilder strBuilder = MyStrBuilder.Get();
        for(int i = 0; i< vList.Count; i++)
        {
            strBuilder.Append (vList[i].ShowStr);
            strBuilder.Append ("_");
            strBuilder.Append (vList[i].StartPos);
            strBuilder.Append ("_");
            strBuilder.Append (vList[i].UrlType);
            for(int j = 0;j < vList[i].Params.Count;j++)
            {
                strBuilder.Append ("_");
                strBuilder.Append (vList[i].Params[j]);
            }
            // The separator goes only between entries, so a single record has no '|'.
            if (i < vList.Count - 1)
            {
                strBuilder.Append ("|");
            }
        }
        string urlDataText = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        return urlDataText;
    }
    /// <summary>
    /// Hands a list back to MyListPool. Use it for lists from GetUrlDataFromString once they are
    /// done with, and do not touch the list afterwards. The UrlData objects inside are not pooled.
    /// </summary>
    public static void RecleUrlDataList(List<UrlData> list)
    {
        MyListPool<UrlData>.Recycle(list);
    }
    /// <summary>
    /// The returned list always comes from MyListPool, even when it is empty, so the caller owns it
    /// and should return it through RecleUrlDataList.
    /// </summary>
    public static List<UrlData> GetUrlDataFromString(string url)
    {
         List<UrlData> urlList = MyListPool<UrlData>.Get();

        if (string.IsNullOrEmpty(url))
        {
            return urlList;
        }
        // Any input containing "Pos:" or "FullStr:" yields an empty list without being split.
        if (url.Contains("Pos:") || url.Contains("FullStr:"))
        {
            return urlList;
        }
        // Empty segments, such as those left by a trailing or doubled '|', are skipped. Each other
        // segment needs at least three '_' fields, the second and third being integers, or the
        // indexing and int.Parse throw. Fields from the fourth on become Params. Example:
        // "[Sword]_3_1_10_5" gives ShowStr "[Sword]", StartPos 3, UrlType 1 and Params ["10","5"].
        string[] vUrlArr = url.Split('|');
        for (int j = 0; j < vUrlArr.Length; j++)
        {
            if (!string.IsNullOrEmpty(vUrlArr[j]))
            {
                string[] vParam2 = vUrlArr[j].Split('_');
                UrlData vUrlData = new UrlData();
                vUrlData.ShowStr = vParam2[0];
                vUrlData.StartPos = int.Parse(vParam2[1]);
                vUrlData.UrlType = int.Parse(vParam2[2]);
                for (int k = 3; k < vParam2.Length; k++)
                {
                    vUrlData.Params.Add(vParam2[k]);
                }
                urlList.Add(vUrlData);
            }
        }
        return urlList;
    }
    /// <summary>
    /// Expects param as pairs of a player name (string) and an id (boxed long). Even positions
    /// become the dictionary format arguments, and each name found in the resulting text becomes a
    /// Player link whose single param is the id. The note goes to the NOTE channel, and the pooled
    /// link list returns to MyListPool right after AddLocalChat.
    /// </summary>
    public static void AddTeamInfoChat(int strId, params object[] param)
    {
        string contentStr = null;
        // The array has half the param count plus one slots. With 4 params that is 3 slots, so the
        // last slot stays null. An empty call gives a zero-length array and the loop exits at
        // once.
        string[] param2 = new string[param.Length != 0 ? (param.Length / 2 + 1) : 0];
        List<UrlData> urlList;
        int paramIndex;
        for (paramIndex = 0; paramIndex < param.Length; paramIndex += 2)
        {
            if (paramIndex >= param.Length || param2.Length == 0)
            {
                break;
            }

			// Integer division maps param positions 0, 2 and 4 to slots 0, 1 and 2, so only the
			// names reach the format.
			param2 [paramIndex / 2] = param [paramIndex].ToString ();
        }
		contentStr = StrDictionary.GetClientDictionaryString (strId, param2);
        urlList = MyListPool<UrlData>.Get();
        // Needs at least one pair. For each name found in the text, the element after it is
        // unboxed as long, so that element must exist and be a boxed long.
        if (param.Length > 1)
        {
            for (int j = 0; j < param.Length; j += 2)
            {
                if (j >= param.Length)
                {
                    break;
                }
				if (!string.IsNullOrEmpty (contentStr)) 
				{
					string playerName = param [j] as string;
					// Only the first occurrence counts, and it becomes StartPos. A non-string
					// element gives null here, and IndexOf(null) throws ArgumentNullException.
					int startPos = contentStr.IndexOf (playerName);
					if (startPos >= 0) {
						urlList.Add (CreateUrlData (playerName, startPos, EChatUrlType.Player, ((long)param [j + 1]).ToString ()));
					}
				}
            }
        }
        // AddLocalChat receives the list before it is recycled, so anything it needs from the list
        // must be used or copied during the call.
        GameManager.gameManager.ChatManager.AddLocalChat(EChannalType.CHANNAL_TYPE_NOTE, contentStr, null, urlList);
        MyListPool<UrlData>.Recycle(urlList);
    }
    /// <summary>
    /// Like AddTeamInfoChat but expects triples: a name string, a second value used only as a
    /// format argument, and a boxed long id. The first two of each triple fill the format, and the
    /// third becomes the Player link param for that name.
    /// </summary>
    public static void AddTeamInfoChatContainLevel(int strId, params object[] param)
    {
        string contentStr = null;
        // The division is integer before the float cast, so FloorToInt just returns param.Length /
        // 3. Six params give 6 − 2 = 4 slots, one dropped per triple.
        string[] param2 = new string[param.Length != 0 ? (param.Length - Mathf.FloorToInt((float)(param.Length / 3))):0];
		int count = 0;
        List<UrlData> urlList;
        int paramIndex;
        for (paramIndex = 0; paramIndex < param.Length; paramIndex ++)
        {
			// Skips every third element, the id. Trace with 6 params: slots fill with p0, p1, then
			// count jumps from 2 to 3 to give p3, then p4, and the loop stops when count reaches
			// 6, leaving [p0,p1,p3,p4].
			if (count % 3 == 2) 
				count++;
			
			if (count >= param.Length || param2.Length == 0)
			{
				break;
			}
			param2 [paramIndex] = param [count].ToString();
			count++;
        }

        contentStr = StrDictionary.GetClientDictionaryString (strId, param2);
        urlList = MyListPool<UrlData>.Get();
        if (param.Length > 1)
        {
            // Steps over whole triples. The id for the name at j is read at j+2 and must be a
            // boxed long.
            for (int j = 0; j < param.Length; j += 3)
            {
                if (j >= param.Length)
                {
                    break;
                }
                if (!string.IsNullOrEmpty (contentStr)) 
                {
                    string playerName = param [j] as string;
                    int startPos = contentStr.IndexOf (playerName);
                    if (startPos >= 0) {
                        urlList.Add (CreateUrlData (playerName, startPos, EChatUrlType.Player, ((long)param [j + 2]).ToString ()));
                    }
                }
            }
        }
        GameManager.gameManager.ChatManager.AddLocalChat(EChannalType.CHANNAL_TYPE_NOTE, contentStr, null, urlList);
        MyListPool<UrlData>.Recycle(urlList);
    }
    /// <summary>
    /// Adds length to the StartPos of every record from startIdx onward whose StartPos is at or
    /// after pos. This keeps link offsets aligned after text of that length is inserted at pos, and
    /// a negative length moves them left. Example: pos 4, length 3 turns StartPos 10 into 13 and
    /// leaves StartPos 2 alone. Records before startIdx are never touched, and a null list is
    /// ignored.
    /// </summary>
    public static void ResetUrlDataStartPosition(List<UrlData> list, int startIdx, int pos, int length)
    {
        if (list == null)
        {
            return;
        }
        for (int i = startIdx; i < list.Count; i++)
        {
            if (pos <= list[i].StartPos)
            {
                list[i].StartPos += length;
            }
        }
    }
    /// <summary>
    /// Returns false when the list already holds a record with the same display name, the same type
    /// and an identical param sequence (same count, each string equal). Otherwise it returns true.
    /// showStr is first normalized through GetUrlShowName, so it compares against names as
    /// CreateUrlData stored them. An empty list returns true.
    /// </summary>
    public static bool CanAddUrlData(List<UrlData> list,string showStr, int nType, params string[] param)
    {
        string strName = GetUrlShowName(showStr, (EChatUrlType)nType);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].ShowStr == strName && list[i].UrlType == nType)
            {
                bool bParamEqual = false;
                if (list[i].Params.Count == param.Length)
                {
                    bParamEqual = true;
                    // The loop keeps going after a mismatch, but any differing param leaves
                    // bParamEqual false, so the result is the same.
                    for (int j = 0; j < list[i].Params.Count; j++)
                    {
                        if (list[i].Params[j] != param[j])
                            bParamEqual = false;
                    }
                }
                if (bParamEqual)
                    return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Produces NGUI link markup "[url=TYPE_p1_p2][u]ShowStr[/u][/url]". The url part is exactly
    /// GetUrlString's output, which GetUrlDataByUrlstr matches and OnClickLink and SetURLColor
    /// parse. Example: type 1, params "10","5" and name "[Sword]" give
    /// "[url=1_10_5][u][Sword][/u][/url]".
    /// </summary>
    public static string GetFullUrlString(UrlData vUrlData)
    {
        StringBuilder strBuilder = MyStrBuilder.Get();
		strBuilder.Append ("[url=");

        strBuilder.Append (vUrlData.UrlType.ToString());
        for (int q = 0; q < vUrlData.Params.Count; q++)
        {
			strBuilder.Append ("_");
			strBuilder.Append (vUrlData.Params [q]);
        }
		strBuilder.Append ("][u]");
		strBuilder.Append (vUrlData.ShowStr);
		strBuilder.Append ("[/u][/url]");
        string fullUrl = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        return fullUrl;
    }
    /// <summary>
    /// Returns the type followed by "_param" for each param, with neither ShowStr nor StartPos.
    /// Example: type 1 with "10","5" gives "1_10_5". Field 0 is always the type, which is what the
    /// click and color parsers expect.
    /// </summary>
    public static string GetUrlString(UrlData vUrlData)
    {
        StringBuilder strBuilder = MyStrBuilder.Get();
		strBuilder.Append (vUrlData.UrlType.ToString ());
        for (int q = 0; q < vUrlData.Params.Count; q++)
        {
			strBuilder.Append ("_");
			strBuilder.Append (vUrlData.Params [q]);
        }
		string urlString = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        return urlString;
    }
    /// <summary>
    /// Looks only at the first occurrence of anatext in text. Inside it, it finds "[:", picks the
    /// first ']' at least two characters past it, and reads the characters between as an expression
    /// id. Example: text "hi [:12] ok" with anatext "[:12]" gives index 3, index1 0 and index2 4,
    /// and the body is "12". If expression 12 exists, the result is startIdx 3, endIdx 7 and symbol
    /// "[:12]". On false, startIdx and endIdx may hold intermediate values.
    /// </summary>
    public static bool IsContainEmotion(string text, string anatext, out int startIdx, out int endIdx, out string symbol)
    {
        startIdx = 0;
        endIdx = 0;
        symbol = "";
        if (!text.Contains(anatext))
            return false;
        int index = text.IndexOf(anatext);
        startIdx = index;
        endIdx = index;

        string emotionText = anatext;
        string restText = anatext;

        // startIdx tracks the absolute position in text where emotionText now begins. Each pass
        // works on the next "[:" in what remains.
        while (true)
        {
            if (!emotionText.Contains("[:"))
                return false;
            int index1 = emotionText.IndexOf("[:");
            int index2 = 0;
            restText = anatext;
            endIdx = index;
            // Every pass rescans the whole anatext from its start. A ']' at or before the first
            // position after "[:" is skipped by moving endIdx past it, so the chosen ']' always
            // closes a body of at least one character.
            while (true)
            {
                if (!restText.Contains("]"))
                    return false;
                index2 = restText.IndexOf("]");
                if (endIdx + index2 > startIdx + index1 + 2)
                    break;
                endIdx = endIdx + (index2 + 1);
                restText = restText.Remove(0, index2 + 1);
            }
            int emojiIndex = -1;
            // A body that is not an integer ends the whole search with false. The next "[:" is not
            // tried in that case.
            if (!int.TryParse(text.Substring(index1 + startIdx + 2, endIdx + index2 - index1 - startIdx - 2), out emojiIndex))
            {
                break;
            }
            emojiIndex = -1;
            emojiIndex = int.Parse(text.Substring(index1 + startIdx + 2, endIdx + index2 - index1 - startIdx - 2));
            //是否存在
            if (FB_ChatExpressionProvider.Instance.GetDataById(emojiIndex) != null)
            {
                // Offsets become absolute: startIdx lands on '[' and endIdx on ']'. symbol is the
                // inclusive slice between them.
                bool bRet = true;
                startIdx = startIdx + index1;
                endIdx = endIdx + index2;
                symbol = text.Substring(startIdx, endIdx - startIdx + 1);
                return bRet;
            }
            // A numeric id with no expression row drops this "[:" by moving past its '[' and
            // searches the rest.
            emotionText = emotionText.Remove(0, index1 + 1);
            startIdx = startIdx + (index1 + 1);
        }
        return false;
    }

    /// <summary>
    /// Copies the label's settings into NGUI's static NGUIText state, then enables encoding and
    /// colored symbols. Because that state is shared and static, measurements such as
    /// CalculatePrintedSize must follow it before another label sets it up again.
    /// </summary>
    static public void SetUpNGUIText(UILabel nLabel)
    {
        if (nLabel == null)
        {
            return;
        }
        nLabel.UpdateNGUIText();
        NGUIText.encoding = true;
        NGUIText.symbolStyle = NGUIText.SymbolStyle.Colored;
        NGUIText.rectWidth = 1000000; // no line wrap
    }
    /// <summary>
    /// Finds the first occurrence of strUrl in the label's raw text and measures the printed
    /// prefix: through the end of strUrl when bRight is true, up to its start otherwise. It returns
    /// false and leaves nPos at zero when strUrl is empty or absent. Markup is stripped before
    /// measuring, so nPos.x is the pixel width of the last printed line of that prefix.
    /// </summary>
    public static bool GetUrlPositionInLabel(UILabel nLabel, string strUrl, out Vector3 nPos,bool bRight = true)
    {
        nPos = Vector3.zero;
        bool bRet = false;
        if (string.IsNullOrEmpty(strUrl))
        {
            return bRet;
        }
        // This must run before StripSymbols and CalculatePrintedSize, which read the static
        // settings it sets.
        SetUpNGUIText(nLabel);
        string labelText = nLabel.text;
        if (labelText.Contains(strUrl))
        {
            bRet = true;
            if (bRight)
            {
                labelText = labelText.Substring(0, labelText.IndexOf(strUrl) + strUrl.Length);
            }
            else
            {
                labelText = labelText.Substring(0, labelText.IndexOf(strUrl));
            }
            labelText = NGUIText.StripSymbols(labelText);
            int index = 0;
            Vector2 size = Vector2.zero;
            float fLineheight = nLabel.height;
            if (!string.IsNullOrEmpty(labelText))
            {
                // One line's height comes from the printed height of the first character. An empty
                // prefix keeps the label's own height instead.
                fLineheight = NGUIText.CalculatePrintedSize(labelText.Substring(0, 1)).y;
            }
            float nYAdd = 0;
            float nLineIndex = 1.0f;
            // Grows a substring from index one character at a time. When its printed height goes
            // past one line, a line break has occurred: the line count rises and measuring
            // restarts at the character just added.
            for (int i =0;i<= labelText.Length;i++)
            {
                size = NGUIText.CalculatePrintedSize(labelText.Substring(index,i - index));
                if (size.y > fLineheight)
                {
                    nYAdd = (size.y - fLineheight);
                    nLineIndex = nLineIndex + 1;
                    // The substring up to i ends at i−1, so the new line starts with the character
                    // that caused the break.
                    index = i- 1;
                }
                nPos.x = size.x;
                if (i == labelText.Length)
                {
                    // At the end, x is the last line's width, truncated to int, plus one.
                    nPos.x = (int)NGUIText.CalculatePrintedSize(labelText.Substring(index, i - index)).x + 1;
                }
            }
            // This reduces to 3 − nYAdd × (lines − 1). Example: one line gives 3. Two lines where
            // the two-line measure was 40 against a line height of 20 give nYAdd 20 and y = −(20 +
            // 20) + 20 + 3 = −17.
            nPos.y = -(nYAdd * (nLineIndex - 1) + fLineheight) + fLineheight + 3;
        }

        return bRet;
    }
    /// <summary>
    /// Returns the first record whose GetUrlString equals nUrl by ordinal, case-sensitive
    /// comparison, or null. ShowStr and StartPos play no part, so records sharing a type and params
    /// resolve to the earliest one.
    /// </summary>
    public static UrlData GetUrlDataByUrlstr(System.Collections.Generic.List<UrlData> nUrlList, string nUrl)
    {
        UrlData nUrlData = null;
        for (int i = 0; i < nUrlList.Count; i++)
        {
            if (GetUrlString(nUrlList[i]).Equals(nUrl))
            {
                nUrlData = nUrlList[i];
                break;
            }
        }
        return nUrlData;
    }
    /// <summary>
    /// Replaces ShowStr with the client dictionary string of that id whenever ShowStr parses as an
    /// integer, and leaves other names untouched. Nothing is removed, so the backward loop order
    /// does not change the result. A null list is ignored.
    /// </summary>
    public static void SetUrlShowStrIDToString(System.Collections.Generic.List<UrlData> nUrlList)
    {
        if (nUrlList != null)
        {
            for (int i = nUrlList.Count - 1; i >= 0; i--)
            {
                int nId = -1;
                if (int.TryParse(nUrlList[i].ShowStr, out nId))
                {
                    nUrlList[i].ShowStr = StrDictionary.GetClientDictionaryString(nId);
                }
            }
        }
    }
    public static void SetUrlStartPosition(string str, List<UrlData> nUrlList)
    {
        if(nUrlList == null)
        {
            return;
        }
        for(int i = nUrlList.Count -1;i>=0;i--)
        {
            string vShowStr = nUrlList[i].ShowStr;
            if(nUrlList[i].StartPos >= 0)
            {
                if (!str.Contains(vShowStr))
                {
                    nUrlList.RemoveAt(i);
                }
            }
            else
            {
                int startPos = str.IndexOf(vShowStr);
                if(startPos >= 0)
                {
                    if(str.Substring(startPos, vShowStr.Length).Equals(vShowStr))
                    {
                        nUrlList[i].StartPos = startPos;
                    }
                    else
                    {
                        nUrlList.RemoveAt(i);
                    }
                }
                else
                {
                    nUrlList.RemoveAt(i);
                }
            }
        }
    }
    /// <summary>
    /// Returns false, and changes nothing, when any argument is null or when some record's ShowStr
    /// is not among strParam. Otherwise each record whose ShowStr got a position from GetIndexDic
    /// receives it as StartPos, and the method returns true.
    /// </summary>
    public static bool SetUrlStartPosition(string str, List<UrlData> strUrl, string[] strParam)
    {
        bool bResult = false;
        if(str == null)
        {
            return false;
        }
        if(strUrl == null)
        {
            return false;
        }
        if(strParam == null)
        {
            return false;
        }
        bResult = true;
        for(int i = 0;i<strUrl.Count;i++)
        {
            string vShowStr = strUrl[i].ShowStr;
            if (!strParam.Contains(vShowStr))
            {
                bResult = false;
                break;
            }
        }
        if(bResult)
        {
            // The positions come from the "{…}" placeholders in str, matched to strParam in order.
            Dictionary<string, int> indexDic = GetIndexDic(str, "{", "}",strParam);
            for(int i = 0;i<strUrl.Count; i++)
            {
                string vShowStr = strUrl[i].ShowStr;
                if(indexDic.ContainsKey(vShowStr))
                {
                    strUrl[i].StartPos = indexDic[vShowStr];
                }
            }
        }
        return bResult;
    }
    /// <summary>
    /// Scans format for start/end marker pairs, searching each from currentIndex. Each pair whose
    /// inside parses as an integer takes the next strParam entry in array order, whatever number
    /// the placeholder holds. The first entry maps to the placeholder's start. Each later one maps
    /// to the placeholder's start plus the previous param's length minus 3. Example: "{0} hit {1}"
    /// with "AB","C" gives AB→0 and C→8+2−3 = 7. A repeated string in strParam makes Dictionary.Add
    /// throw.
    /// </summary>
    private static Dictionary<string, int> GetIndexDic(string format, string starStr, string endStr, string[] strParam)
    {
        int currentIndex = 0;
        int starIndex = 0;
        int endIndex = 0;
        int paramIndex = 0;
        Dictionary<string, int> vResult = new Dictionary<string, int>();
        while (format.IndexOf(starStr, currentIndex) != -1 && format.IndexOf(endStr, currentIndex) != -1)
        {
            starIndex = format.IndexOf(starStr, currentIndex);
            endIndex = format.IndexOf(endStr, currentIndex);
            // The scan resumes just past the end marker, so marker pairs are consumed left to
            // right and surplus placeholders after the last param are ignored.
            currentIndex = endIndex + starStr.Length;
            int tempIndex;
            if (int.TryParse(format.Substring(starIndex + 1, endIndex - starIndex - 1), out tempIndex) && paramIndex < strParam.Length)
            {
                int index = 0;
                if (paramIndex >= 1)
                {
                    index = starIndex + strParam[paramIndex - 1].Length - 3;
                }
                else
                {
                    index = starIndex;
                }
                vResult.Add(strParam[paramIndex], index);
                paramIndex++;
            }
        }
        return vResult;
    }
    /// <summary>
    /// Parses a "TYPE_p1_p2" string as GetUrlString builds it. Fewer than two fields or a
    /// non-integer type fall back to ChatURLColor[0]. Otherwise fields 1 and 2, where present, go
    /// to the typed overload. Example: "5_100_3" gives type 5, param1 "100" and param2 "3".
    /// </summary>
    public static string SetURLColor(string url,string showName)
	{
		string[] urlParam = url.Split ('_');
		if (urlParam.Length < 2)
			return SetTextColor (ColorManager.ChatURLColor [0], showName);
		int type = -1;
		if (!int.TryParse (urlParam [0], out type))
			return SetTextColor (ColorManager.ChatURLColor [0], showName);
		return SetURLColor ((EChatUrlType)type, urlParam.Length > 1 ? urlParam [1] : null,urlParam.Length > 2 ? urlParam [2] : null, showName);
	}
    /// <summary>
    /// Same as the string overload, but takes the type and the first two Params from the record. A
    /// null record gets the default color.
    /// </summary>
    public static string SetURLColor(UrlData url, string showName)
    {
        if (url == null)
            return SetTextColor(ColorManager.ChatURLColor[0], showName);
        return SetURLColor((EChatUrlType)url.UrlType, url.Params.Count > 0 ? url.Params[0] : null, url.Params.Count > 1 ? url.Params[1] : null, showName);
    }
	/// <summary>
	/// Chooses an NGUI color prefix by link type and wraps showName with SetTextColor. Any failed
	/// parse, missing table row or rejected quality falls back to ChatURLColor[0], as do unlisted
	/// types.
	/// </summary>
	public static string SetURLColor(EChatUrlType type,string param1,string param2,string showName)
	{
        switch (type)
        {
            // param2 is used directly as the quality index and is checked against
            // ChatItemQualityColor's length. Example: "2" picks ChatItemQualityColor[2], and "9"
            // on a shorter array picks the default.
            case EChatUrlType.GameItem:
                if (string.IsNullOrEmpty(param2))
                {
                    return SetTextColor (ColorManager.ChatURLColor [0], showName);
                }
			    int quality = -1;
                if (!int.TryParse(param2, out quality))
                {
                    return SetTextColor (ColorManager.ChatURLColor [0], showName);
                }
                if (quality < 0 || quality >= ColorManager.ChatItemQualityColor.Length)
                    return SetTextColor (ColorManager.ChatURLColor [0], showName);
				return SetTextColor (ColorManager.ChatItemQualityColor [quality], showName);
            // param1 is an item id, and ItemTool supplies its quality. The quality is accepted
            // when 0 ≤ quality < (int)EItemQuality.Default.
            case EChatUrlType.EQUIP:
                int itemId = -1;
                if (!int.TryParse(param1, out itemId))
                {
                    return SetTextColor(ColorManager.ChatURLColor[0], showName);
                }
                int quality1 = Games.Item.ItemTool.GetItemQuality(itemId);
                if (quality1 < 0 || quality1 >= (int)EItemQuality.Default)
                {
                    return SetTextColor(ColorManager.ChatURLColor[0], showName);
                }
                return SetTextColor(ColorManager.ChatItemQualityColor[quality1], showName);
            // For this type and the two below it, param2 is a table id, and the row's Quality
            // indexes ChatItemQualityColor as is.
            case EChatUrlType.ShenShouEquip:
                if (string.IsNullOrEmpty(param2))
                {
                    return SetTextColor(ColorManager.ChatURLColor[0], showName);
                }
                int id = -1;
                if (!int.TryParse(param2, out id))
                {
                    return SetTextColor(ColorManager.ChatURLColor[0], showName);
                }
                FB_ShenShouEquipBase shensouEquipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(id);
                if (shensouEquipData == null)
                {
                    return SetTextColor(ColorManager.ChatURLColor[0], showName);
                }
                return SetTextColor(ColorManager.ChatItemQualityColor[shensouEquipData.Quality], showName);
            case EChatUrlType.ZhanJiaEquip:
                if (string.IsNullOrEmpty(param2))
                {
                    return SetTextColor(ColorManager.ChatURLColor[0], showName);
                }
                int zhanJiaTabId = -1;
                if (!int.TryParse(param2, out zhanJiaTabId))
                {
                    return SetTextColor(ColorManager.ChatURLColor[0], showName);
                }
                FB_ShenWangZhanJiaEquip zhanjiaEquipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(zhanJiaTabId);
                if (zhanjiaEquipData == null)
                {
                    return SetTextColor(ColorManager.ChatURLColor[0], showName);
                }
                return SetTextColor(ColorManager.ChatItemQualityColor[zhanjiaEquipData.Quality], showName);
            case EChatUrlType.CombatPetEquip:
                if (string.IsNullOrEmpty(param2))
                {
                    return SetTextColor(ColorManager.ChatURLColor[0], showName);
                }
                int combatPetTabId = -1;
                if (!int.TryParse(param2, out combatPetTabId))
                {
                    return SetTextColor(ColorManager.ChatURLColor[0], showName);
                }
                FB_CommonItem combatPetEquipData = FB_CommonItemProvider.Instance.GetDataById(combatPetTabId);
                if (combatPetEquipData == null)
                {
                    return SetTextColor(ColorManager.ChatURLColor[0], showName);
                }
                return SetTextColor(ColorManager.ChatItemQualityColor[combatPetEquipData.Quality], showName);
            // RoleId uses the second URL color. HERO_INFO uses a fixed color literal instead of
            // ColorManager.
            case EChatUrlType.RoleId:
                return SetTextColor (ColorManager.ChatURLColor [1], showName);
            case EChatUrlType.HERO_INFO:
                return SetTextColor ("[96abacff]", showName);
            default:
                return SetTextColor(ColorManager.ChatURLColor[0], showName);
        }
	}
	/// <summary>
	/// 点击urlname事件
	/// </summary>
	/// <param name="url"></param>
	/// <param name="bIsRight">true从右向左弹，false从左向右弹</param>
	public static void OnClickLink(string url, bool bIsRight = true,bool isKuaFu=false,ChatInfo chatInfo=null)
    {
        // url is "TYPE_p1_…". Fewer than two fields or a non-integer type do nothing. Each case
        // reads its fields by fixed index. TryParse failures return quietly, but cases using Parse
        // or Convert throw on bad or missing fields. Tips open at PlayerDataPool.ChatUrlPosition
        // as it stands at call time. Several cases look the item up in ChatManager's cache and
        // otherwise send CG_ChatClickUrl_Ask, so no tip opens on that click.
        ChatManager chatManager = GameManager.gameManager.ChatManager;
        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        string[] vUrlParam = url.Split('_');
        if (vUrlParam.Length < 2)
        {
            return;
        }
        int nType = -1;
        if (!int.TryParse(vUrlParam[0], out nType))
        {
            return;
        }
        EChatUrlType type = (EChatUrlType)nType;
        switch (type)
        {
            case EChatUrlType.GameItem:
                int nItemId = -1;
                if (!int.TryParse(vUrlParam[1], out nItemId))
                {
                    return;
                }
                // JieYuan items get their own tip with IsOtherTips set. Every other item gets a
                // generic tip from a CItem carrying only the table id, with ItemGuid −1.
                if(Games.Item.ItemTool.GetItemClass(nItemId) == EItemClass.JieYuanItem)
                {
                    GameManager.gameManager.OtherPlayerData.IsOtherTips = true;
                    SMDJieYuanItemUnit unit = new SMDJieYuanItemUnit();
                    unit.Id = nItemId;
                    Singleton<TipsManager>.Instance.ShowCommonJieYuanTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition,true,unit);
                }
                else
                {
                    CItem vItem0 = new CItem();
                    vItem0.ItemId = nItemId;
                    vItem0.ItemGuid = -1;
                    Singleton<TipsManager>.Instance.ShowCommonItemTips(vItem0,bIsRight,GameManager.gameManager.PlayerDataPool.ChatUrlPosition);
                }
                break;
            case EChatUrlType.EQUIP:
                ulong nGuid = 0;
                if (!ulong.TryParse(vUrlParam[1], out nGuid))
                {
                    return;
                }
                // With a cached ShowItem, IsOtherTips starts true. It is cleared only when the
                // cached equip's guid matches an item in the player's own backpack or equip pack.
                // In that case the live item and the current tattoo level replace the cached ones,
                // and the own-equip tip opens with that item. Otherwise the other-player tip
                // receives the whole ShowItem.
                ShowItem showItem = chatManager.GetChatShowEquip(nGuid);
                if (showItem != null)
                {
                    CItem equipItem = null;
                    GameManager.gameManager.OtherPlayerData.IsOtherTips = true;
                    if (IsMyEquip(showItem.Equip.ItemGuid, out equipItem))
                    {
                        GameManager.gameManager.OtherPlayerData.IsOtherTips = false;
                        if (equipItem != null)
                        {
                            showItem.Equip = equipItem;
                            showItem.TattooLevel = GameManager.gameManager.PlayerDataPool.InlayData.GetTattooLevel();
                        }
                    }
                    if (GameManager.gameManager.OtherPlayerData.IsOtherTips)
                    {
                        Singleton<TipsManager>.Instance.ShowCommonEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition, bIsRight, null, false, false, null, true, showItem);
                        return;
                    }
                    Singleton<TipsManager>.Instance.ShowCommonEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition, bIsRight, showItem.Equip);
                }
                else
                {
                    CG_ChatClickUrl_Ask vEquip = new CG_ChatClickUrl_Ask();
                    vEquip.Type = (int)type;
                    vEquip.Guid = nGuid;
                    NetworkSystem.Instance.SendMessage(vEquip);
                }
                break;
            case EChatUrlType.TASK:
                int missionId = -1;
                if (!int.TryParse(vUrlParam[1], out missionId))
                {
                    return;
                }
                // Fires a FriendUI-specific event when that UI is loaded and the general one
                // otherwise, each carrying the mission id.
                if (UIManager.GetUIByUIInfo(CommonDefineManager.Instance.CommonDefine.UINameStringType.FriendUI) != null)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_OpenChatMissionPanelInFriendUI, missionId);
                }
                else
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_OpenChatMissionPanel, missionId);
                }
                break;
            case EChatUrlType.Team:
                // Fields are platform id, team id, min level and max level. A player already in
                // that team gets tip 1002 and nothing else.
                if (vUrlParam.Length < 5)
                {
                    return;
                }
                int nTempTaefamId = -1;
                if (!int.TryParse(vUrlParam[1], out nTempTaefamId))
                {
                    return;
                }
                FB_TeamPlatform teamData = FB_TeamPlatformProvider.Instance.GetDataById(nTempTaefamId);
                if (teamData == null)
                {
                    return;
                }
                int nTempTeamId = -1;
                if (!int.TryParse(vUrlParam[2], out nTempTeamId))
                {
                    return;
                }
                if (mainPlayer.IsInTeam() && mainPlayer.TeamId == nTempTeamId)
                {
                    MessageTipManager.ShowTips(1002);
                    return;
                }
                int nMinLevel = -1;
                if (!int.TryParse(vUrlParam[3], out nMinLevel))
                {
                    return;
                }
                int nMaxLevel = -1;
                if (!int.TryParse(vUrlParam[4], out nMaxLevel))
                {
                    return;
                }

                bool IsLevel = true;
                if (teamData.MinLevelLimit < 0)
                {
                    IsLevel = false;
                }

                // The platform row picks the level that is compared: Level when MinLevelLimit is
                // non-negative, BigLevel when it is negative. The range is inclusive. Example: min
                // 30, max 50 and level 51 is rejected with tip 1030.
                int teamLevel = IsLevel ? mainPlayer.BaseAttr.Level : (int)mainPlayer.BaseAttr.BigLevel;
                if (teamLevel < nMinLevel || teamLevel > nMaxLevel)
                {
                    if(IsLevel)
                        MessageTipManager.ShowTips(1030);
                    else
                        MessageTipManager.ShowTips(1031);
                    return;
                }

                // A player in another team gets a confirm box whose OK joins by team id. A player
                // with no team requests to join at once.
                if (mainPlayer.IsInTeam())
                {
                    if (mainPlayer.TeamId != nTempTeamId)
                    {
                        string teamContent = StrDictionary.GetClientDictionaryString(1052);
                        MessageBoxLogic.OpenOKCancelBox(teamContent, null, GameManager.gameManager.TeamManager.RequestJoinTeamByTeamId, null, nTempTeamId);
                    }

                    return;
                }

                GameManager.gameManager.TeamManager.RequestJoinTeam(nTempTeamId);
                break;

            case EChatUrlType.Achievement:
                {
                    // Fields are id, owner name and time. They are captured by the callback and
                    // sent with Event_ShareAchievement only after AchievementShareUI is shown.
                    if (vUrlParam.Length < 4)
                        return;
                    int id = -1;
                    if (!int.TryParse(vUrlParam[1], out id))
                        return;
                    string name = vUrlParam[2];
                    long time = -1;
                    if (!long.TryParse(vUrlParam[3], out time))
                        return;

                    UIManager.ShowUI(UIInfo.AchievementShareUI, (bSync, vParam) =>
                    {
                        AchieveParams param = new AchieveParams();
                        param.Id = id;
                        param.OwnerName = name;
                        param.AchvedTime = time;

                       CEventManager.Instance.FireEvent(EEventType.Event_ShareAchievement, param);
                    });
                }
                break;
            case EChatUrlType.RoleId:
                // With isKuaFu set, only tip 2235 shows. Otherwise field 1 is the player guid;
                // Convert.ToInt64 throws on non-numeric text, and clicking one's own link does
                // nothing. A robot ChatInfo opens PlayerInfoDlog locally with (true, chatInfo).
                // Every other case asks the server for the player's info.
                if (isKuaFu)
                {
                    MessageTipManager.ShowTips(2235);
                }
                else
                {
                    long lGuid = Convert.ToInt64(vUrlParam[1]);
                    if (mainPlayer.GUID == lGuid)
                        return;

                    if (chatInfo != null)
                    {
                        if (chatInfo.IsRobot)
                        {
                            UIManager.ShowUI(UIInfo.PlayerInfoDlog, OpenUIOnCall_PlayerDetail, true, chatInfo);
                        }
                        else
                        {
                            CG_ChatUserInfo_Ask vPlayer = new CG_ChatUserInfo_Ask();
                            vPlayer.Guid = lGuid;
                            NetworkSystem.Instance.SendMessage(vPlayer);
                        }
                    }
                    else
                    {
                        CG_ChatUserInfo_Ask vPlayer = new CG_ChatUserInfo_Ask();
                        vPlayer.Guid = lGuid;
                        NetworkSystem.Instance.SendMessage(vPlayer);
                    }
                }
                break;
            case EChatUrlType.ADD_FRIEND:
            case EChatUrlType.ADD_ENEMY:
                // Both types make the same call. The link needs six fields, and the Parse calls
                // throw on malformed ones. Argument order: field 2, field 4, field 3, field 1 as
                // long, true, then field 5.
                GameManager.gameManager.FriendManager.PreAddOrDelFriend(vUrlParam[2], int.Parse(vUrlParam[4]), int.Parse(vUrlParam[3]), long.Parse(vUrlParam[1]), true, int.Parse(vUrlParam[5]));
                break;
            case EChatUrlType.HERO_INFO:
               {
                    // Field 1 is a subtype (1 or 2 choose the tips), field 2 is the creator guid,
                    // and field 3 is an end time in ticks. The creator clicking their own link
                    // only gets a tip.
                    int nSingType = Convert.ToInt32(vUrlParam[1]);
                    long creatorId = Convert.ToInt64(vUrlParam[2]);
                    if (Singleton<ObjManager>.Instance.MainPlayer.GUID == creatorId)
                    {
                        if (nSingType == 1)
                            MessageTipManager.ShowTips(10235);
                        if (nSingType == 2)
                            MessageTipManager.ShowTips(10258);
                        return;
                    }
                    // One millisecond is 10000 ticks, so CurServerTime is scaled to ticks for
                    // comparison with the link's tick value. At or after the end time only a tip
                    // shows. Otherwise CG_ClickGuildDinnerUrl is sent with the same three fields.
                    DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime *10000);
                    DateTime endTime = new DateTime(Convert.ToInt64(vUrlParam[3]));
                    if (nowTime >= endTime)
                    {
                        if (nSingType == 1)
                            MessageTipManager.ShowTips(10240);
                        if (nSingType == 2)
                            MessageTipManager.ShowTips(10244);
                        return;
                    }
                    CG_ClickGuildDinnerUrl vInfo = new CG_ClickGuildDinnerUrl();
                    vInfo.Type = Convert.ToInt32(vUrlParam[1]);
                    vInfo.CreatorId = creatorId;
                    vInfo.EndTime = Convert.ToInt64(vUrlParam[3]);
                    NetworkSystem.Instance.SendMessage(vInfo);
                }
                break;
            case EChatUrlType.GuildPlayerInfo:
                // Cross-server clicks get tip 2235. Otherwise field 1 is sent as the guid in
                // CG_CheckOtherPlayerInfo.
                if(isKuaFu)
                {
                    MessageTipManager.ShowTips(2235);
                }
                else
                {
                    CG_CheckOtherPlayerInfo vInfo = new CG_CheckOtherPlayerInfo();
                    vInfo.Guid = Convert.ToInt64(vUrlParam[1]);
                    NetworkSystem.Instance.SendMessage(vInfo);
                }
                break;
            case EChatUrlType.WorldBoss:
                // Field 1 is a world boss id handed to RequestGotoWorldBoss.
                int nWBID = -1;
                if (!int.TryParse(vUrlParam[1], out nWBID))
                {
                    return;
                }
                GameManager.gameManager.PlayerDataPool.WorldBossData.RequestGotoWorldBoss(nWBID);
                break;
            case EChatUrlType.Position:
            case EChatUrlType.POSITION:
                {
                    // Both enum spellings share this handler. Fields are scene id, instance id, x
                    // and z, parsed with Parse, so malformed links throw; float.Parse follows the
                    // current culture. GoToPosition then asks for confirmation.
                    int nSceneId = int.Parse(vUrlParam[1]);
                    int nSceneInstId = int.Parse(vUrlParam[2]);
                    float X = float.Parse(vUrlParam[3]);
                    float fPosZ = float.Parse(vUrlParam[4]);
                    GoToPosition(nSceneId, nSceneInstId, X, fPosZ);
                }
                break;
            case EChatUrlType.GUILD_INVIT:
                // Blocked cross-server. Otherwise the Guild function-open bit must be set, or the
                // table's locked tip shows, before the guild apply request goes out with field 1
                // as the guild id.
                if (isKuaFu)
                {
                    MessageTipManager.ShowTips(2235);
                }
                else
                {
                    if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (byte)EOpenFunctionIndex.Guild))
                    {
                        MessageTipManager.ShowTips(FB_FunctionBaseProvider.Instance.GetDataById((int)EOpenFunctionIndex.Guild).LockedTipsID);
                        return;
                    }

                    CG_ApplyPlayerGuild vApplyInfo10 = new CG_ApplyPlayerGuild();
                    vApplyInfo10.GuildId = Int64.Parse(vUrlParam[1]);
                    NetworkSystem.Instance.SendMessage(vApplyInfo10);
                }
                break;
            case EChatUrlType.ENHANCE_ITEM:
                // Shows a tip from a CItem with only the table id and CuiLianLevel set, and no
                // guid.
                int strengthTabId = -1;
                if (!int.TryParse(vUrlParam[1], out strengthTabId))
                    return;
                int strengthLevel = 0;
                if (!int.TryParse(vUrlParam[2], out strengthLevel))
                    return;
                CItem vItem5 = new CItem();
                vItem5.ItemId = strengthTabId;
                vItem5.ItemGuid = -1;
                vItem5.CuiLianLevel = strengthLevel;
                Singleton<TipsManager>.Instance.ShowCommonItemTips(vItem5, bIsRight, GameManager.gameManager.PlayerDataPool.ChatUrlPosition);
                break;
            case EChatUrlType.WorldBoss2:
                // Subtypes 2 and 7 each need their own function-open bit and show their own tip
                // when it is off. Every subtype that passes opens the world boss UI with nWBType
                // passed to OnItemBtnClick.
                int nWBType = -1;
                if (!int.TryParse(vUrlParam[1], out nWBType))
                {
                    return;
                }
                if (nWBType == 2)
                {
                    if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 143))
                    {
                        MessageTipManager.ShowTips(14519);
                        return;
                    }
                }
                else if (nWBType == 7)
                {
                    if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 184))
                    {
                        MessageTipManager.ShowTips(14532);
                        return;
                    }
                }
                UIManager.ShowUI(UIInfo.WorldBossArea, WorldBossUILogic.OnItemBtnClick, nWBType);
                break;
            case EChatUrlType.ShenShouEquip:
                // Same cache-or-ask flow as EQUIP, but the cached ShowItem must also carry a
                // ShenShouItem. The item and its id are stored on PlayerDataPool before the tip
                // opens, and the tip call itself receives only the position.
                ulong shenshouguid = 0;
                if (!ulong.TryParse(vUrlParam[1], out shenshouguid))
                {
                    return;
                }
                ShowItem showItem2 = chatManager.GetChatShowEquip(shenshouguid);
                if (showItem2 != null && showItem2.ShenShouItem != null)
                {
                    GameManager.gameManager.PlayerDataPool.TipShenShouEquipItem = showItem2.ShenShouItem;
                    GameManager.gameManager.PlayerDataPool.m_ShenShouEquipId = showItem2.ShenShouItem.Id;
                    Singleton<TipsManager>.Instance.ShowShenShouEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition, true);
                }
                else
                {
                    CG_ChatClickUrl_Ask chatClickData = new CG_ChatClickUrl_Ask();
                    chatClickData.Type = (int)type;
                    chatClickData.Guid = shenshouguid;
                    NetworkSystem.Instance.SendMessage(chatClickData);
                }
                break;
            case EChatUrlType.ZhanJiaEquip:
                // Same flow as the ShenShou case, using ZhanJiaItem and its TabId.
                ulong zhanjiaguid = 0;
                if (!ulong.TryParse(vUrlParam[1], out zhanjiaguid))
                {
                    return;
                }
                ShowItem showItem3 = chatManager.GetChatShowEquip(zhanjiaguid);
                if (showItem3 != null && showItem3.ZhanJiaItem != null)
                {
                    GameManager.gameManager.PlayerDataPool.TipZhanJiaEquipItem = showItem3.ZhanJiaItem;
                    GameManager.gameManager.PlayerDataPool.m_ZhanJiaEquipId = showItem3.ZhanJiaItem.TabId;
                    Singleton<TipsManager>.Instance.ShowZhanJiaEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition, true);
                }
                else
                {
                    CG_ChatClickUrl_Ask chatClickData = new CG_ChatClickUrl_Ask();
                    chatClickData.Type = (int)type;
                    chatClickData.Guid = zhanjiaguid;
                    NetworkSystem.Instance.SendMessage(chatClickData);
                }
                break;
            case EChatUrlType.EUSERMAP:
                // Field 1 is passed to WorldServerUIControlcs.OnOpenUI as the UI opens.
                int nId = -1;
                if (!int.TryParse(vUrlParam[1], out nId))
                {
                    return;
                }
                UIManager.ShowUI(UIInfo.WorldServerUI, WorldServerUIControlcs.OnOpenUI, nId);
                break;
            case EChatUrlType.CombatPetEquip:
                // Same flow as the ShenShou case, using WarPetEquipItem and its TabId.
                ulong petEquipguid = 0;
                if (!ulong.TryParse(vUrlParam[1], out petEquipguid))
                {
                    return;
                }
                ShowItem showItem4 = chatManager.GetChatShowEquip(petEquipguid);
                if (showItem4 != null && showItem4.WarPetEquipItem != null)
                {
                    GameManager.gameManager.PlayerDataPool.TipCombatPetEquipItem = showItem4.WarPetEquipItem;
                    GameManager.gameManager.PlayerDataPool.m_WarPetEquipId = showItem4.WarPetEquipItem.TabId;
                    Singleton<TipsManager>.Instance.ShowWarPetEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition, true);
                }
                else
                {
                    CG_ChatClickUrl_Ask chatClickData = new CG_ChatClickUrl_Ask();
                    chatClickData.Type = (int)type;
                    chatClickData.Guid = petEquipguid;
                    NetworkSystem.Instance.SendMessage(chatClickData);
                }
                break;
            case EChatUrlType.FindWanMoDao:
            case EChatUrlType.FindWanMoDao2:
                {
                    // Field 1 is the instance id and is converted with Convert, which throws on
                    // bad text. When the current scene class id is 982, tip 99245 shows instead of
                    // travelling.
                    int nInstId = Convert.ToInt32(vUrlParam[1]);
                    if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 982)
                    {
                        MessageTipManager.ShowTips(99245);
                    }
                    else
                    {
                        GameManager.gameManager.PlayerDataPool.WorldBossData.GoToWanMoDao(nInstId, true);
                    }
                }
                break;
            case EChatUrlType.GameItem2:
                // Looks up the cache by guid, but the tip is built from the cached ShowItem.Id as
                // a table item with no guid.
                ulong shenshouguid2 = 0;
                if (!ulong.TryParse(vUrlParam[1], out shenshouguid2))
                {
                    return;
                }
                ShowItem showItem5 = chatManager.GetChatShowEquip(shenshouguid2);
                if (showItem5 != null)
                {
                    CItem tempCItem = new CItem();
                    tempCItem.ItemId = showItem5.Id;
                    tempCItem.ItemGuid = -1;
                    Singleton<TipsManager>.Instance.ShowCommonItemTips(tempCItem, bIsRight, GameManager.gameManager.PlayerDataPool.ChatUrlPosition);
                }
                else
                {
                    CG_ChatClickUrl_Ask chatClickData = new CG_ChatClickUrl_Ask();
                    chatClickData.Type = (int)type;
                    chatClickData.Guid = shenshouguid2;
                    NetworkSystem.Instance.SendMessage(chatClickData);
                }
                break;
            case EChatUrlType.GM:
                // A missing or non-numeric subtype leaves gmType at 0, which matches no case, so
                // nothing happens. Subtypes 1 to 6 each pick a WelfareActivityUI page. If the UI
                // is already open, the page is cached and Event_SwitchPanel fires now. Otherwise
                // the same two steps run in the ShowUI callback once it opens.
                int gmType = 0;
                int.TryParse(vUrlParam[1], out gmType);
                switch(gmType)
                {
                    case 1:
                        {
                            if (UIManager.IsAlreadyOpen(UIInfo.WelfareActivityUI))
                            {
                                UIManager.AddCacheUIInfo((int)WelfareActivityUILoic.Class.ActivityCenter);
                                CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                            }
                            else
                            {
                                UIManager.ShowUI(UIInfo.WelfareActivityUI, (bool bSync, object[] vParam) =>
                                {
                                    UIManager.AddCacheUIInfo((int)WelfareActivityUILoic.Class.ActivityCenter);
                                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                });
                            }
                        }
                        break;
                    // 恢复体力
                    case 2:
                        {
                            // The page opens only when the EMDI_Power mission data value is at
                            // least 101. Below that, tip 3339 shows.
                            int taskId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMDI_Power);
                            if (taskId >= 101)
                            {
                                //打开活动界面体力界面
                                if (UIManager.IsAlreadyOpen(UIInfo.WelfareActivityUI))
                                {
                                    UIManager.AddCacheUIInfo((int)WelfareActivityUILoic.Class.Power);
                                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                }
                                else
                                {
                                    UIManager.ShowUI(UIInfo.WelfareActivityUI, (bool bSync, object[] vParam) =>
                                    {
                                        UIManager.AddCacheUIInfo((int)WelfareActivityUILoic.Class.Power);
                                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                    });
                                }
                            }
                            else
                            {
                                MessageTipManager.ShowTips(3339);
                            }
                        }
                        break;
                    // 月卡
                    case 3:
                        {
                            // This subtype and the next three are gated by a function-open bit and
                            // show tip 3339 when it is off.
                            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (byte)EOpenFunctionIndex.Huiyuanka))
                            {
                                if (UIManager.IsAlreadyOpen(UIInfo.WelfareActivityUI))
                                {
                                    UIManager.AddCacheUIInfo((int)WelfareActivityUILoic.Class.VipCard);
                                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                }
                                else
                                {
                                    UIManager.ShowUI(UIInfo.WelfareActivityUI, (bool bSync, object[] vParam) =>
                                    {
                                        UIManager.AddCacheUIInfo((int)WelfareActivityUILoic.Class.VipCard);
                                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                    });
                                }
                            }
                            else
                            {
                                MessageTipManager.ShowTips(3339);
                            }
                        }
                        break;
                    // 点券商城
                    case 4:
                        {
                            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFunctionIndex.DianquanShop))
                            {
                                if (UIManager.IsAlreadyOpen(UIInfo.WelfareActivityUI))
                                {
                                    UIManager.AddCacheUIInfo((int)WelfareActivityUILoic.Class.DianQuanShop);
                                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                }
                                else
                                {
                                    UIManager.ShowUI(UIInfo.WelfareActivityUI, (bool bSync, object[] vParam) =>
                                    {
                                        UIManager.AddCacheUIInfo((int)WelfareActivityUILoic.Class.DianQuanShop);
                                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                    });
                                }
                            }
                            else
                            {
                                MessageTipManager.ShowTips(3339);
                            }
                        }
                        break;
                    // 领回归礼包
                    case 5:
                        {
                            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (byte)EOpenFunctionIndex.ReturnGift))
                            {
                                if (UIManager.IsAlreadyOpen(UIInfo.WelfareActivityUI))
                                {
                                    UIManager.AddCacheUIInfo((int)WelfareActivityUILoic.Class.GiftBack);
                                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                }
                                else
                                {
                                    UIManager.ShowUI(UIInfo.WelfareActivityUI, (bool bSync, object[] vParam) =>
                                    {
                                        UIManager.AddCacheUIInfo((int)WelfareActivityUILoic.Class.GiftBack);
                                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                    });
                                }
                            }
                            else
                            {
                                MessageTipManager.ShowTips(3339);
                            }
                        }
                        break;
                    // 领取资源找回
                    case 6:
                        {
                            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (byte)EOpenFunctionIndex.RetrieveResources))
                            {
                                if (UIManager.IsAlreadyOpen(UIInfo.WelfareActivityUI))
                                {
                                    UIManager.AddCacheUIInfo((int)WelfareActivityUILoic.Class.RetrieveResources);
                                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                }
                                else
                                {
                                    UIManager.ShowUI(UIInfo.WelfareActivityUI, (bool bSync, object[] vParam) =>
                                    {
                                        UIManager.AddCacheUIInfo((int)WelfareActivityUILoic.Class.RetrieveResources);
                                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                    });
                                }
                            }
                            else
                            {
                                MessageTipManager.ShowTips(3339);
                            }
                        }
                        break;
                }
                break;
            case EChatUrlType.JUMP_2_RECORD:
                {
                    // taskId holds the player's level here. It is compared with the Param of the
                    // FriendGoupLvLimite client config row, and below it a tip with id −1 shows
                    // and nothing opens.
                    int taskId = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
                    var levelNeed = FB_ClientConfigProvider.Instance.GetDataById((int)(EClientConfig.FriendGoupLvLimite));

                    if (taskId < levelNeed.Param)
                    {
                        MessageTipManager.ShowTips(-1);
                        return;
                    }
                    UIManager.ShowUI(UIInfo.FriendContactsUI);

                }
                break;
            case EChatUrlType.SENT_FLOWERS:
                {
                    // chatInfo is read inside the callback, so this link type needs a non-null
                    // chatInfo. Its name and guid go out with Event_FlowerUIOpen together with a
                    // fixed number.
                    UIManager.ShowUI(UIInfo.FlowerUI, (bool a, object[] b) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_FlowerUIOpen, chatInfo.Name, chatInfo.Guid, 103050001);
                    });
                }
                break;
        }
    }
    /// <summary>
    /// Expects vParam as (bool, ChatInfo), matching the values OnClickLink passes to ShowUI for
    /// robots. Does nothing when the dialog object cannot be found.
    /// </summary>
    private static void OpenUIOnCall_PlayerDetail(bool bSync, object[] vParam)
    {
        GameObject uiObj = UIManager.GetUIByUIInfo(UIInfo.PlayerInfoDlog);
        if (uiObj == null)
        {
            return;
        }

        PlayerDetailLogic logic = ComponentFactory.Inst.GetComponent<PlayerDetailLogic>(uiObj);
        logic.IsRobot = (bool)vParam[0];
        logic.SetRobotInfo(vParam[1] as ChatInfo);
        logic.UpdatePosition(true);
    }

    /// <summary>
    /// Returns quietly when the current scene has no table row. It refuses with tip 11003 when the
    /// current scene class Type is 2, and with 1117 when the target scene is unknown. Otherwise a
    /// confirm box names the scene followed by the instance number plus one, and OK hands the
    /// AutoSearchPoint to OnGotoPosition. Example: instance 0 of scene "Town" shows "Town1".
    /// </summary>
    public static void GoToPosition(int nSceneId, int nSceneInstId, float fPosX, float fPosZ)
    {
        FB_SceneClass currenSceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (currenSceneClass == null)
        {
            return;
        }
        if(currenSceneClass.Type == 2)
        {
            MessageTipManager.ShowTips(11003);
            return;
        }
        FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(nSceneId);
        if (sceneClass == null)
        {
            MessageTipManager.ShowTips(1117);
            return;
        }
        string title = StrDictionary.GetClientDictionaryString(1118);
        string content = StrDictionary.GetClientDictionaryString(1119, sceneClass.Name + (nSceneInstId + 1));
        AutoSearchPoint point = new AutoSearchPoint(nSceneId, fPosX, fPosZ, nSceneInstId);
        MessageBoxLogic.OpenOKCancelBox(content, title, OnGotoPosition, null, point, null, NGUIText.Alignment.Center, 5);
    }

    /// <summary>
    /// Called from the confirm box with the AutoSearchPoint; any other value does nothing.
    /// </summary>
    private static void OnGotoPosition(object vParam)
    {
        AutoSearchPoint point = vParam as AutoSearchPoint;
        if (point == null)
        {
            return;
        }
        FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(point.SceneID);
        if (sceneClass == null)
        {
            return;
        }
        // Blocks players below the scene's LevelLimit. A limit above 350 shows dictionary text
        // 11450 followed by the excess over 350, and otherwise the raw limit. Example: 360 shows
        // the text plus "10", while 300 shows 300.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < sceneClass.LevelLimit)
        {
			int prosiceLevel = sceneClass.LevelLimit - 350;
			if (prosiceLevel > 0) {
				string levelStrId = StrDictionary.GetClientDictionaryString(11450);
				string levelUpDesc = levelStrId + prosiceLevel;
				MessageTipManager.ShowTips (11002, levelUpDesc);
			}else
				MessageTipManager.ShowTips(11002, sceneClass.LevelLimit);
            return;
        }

        // For a different scene or instance that has a world boss id above 0, travel goes through
        // WorldBossData. Otherwise a path is built straight to the point.
        int nBossId = WorldBossData.GetWorldBossIdBySceneId(point.SceneID);
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId != point.SceneID || GameManager.gameManager.PlayerDataPool.CurSceneInstId != point.InstId)
        {
            if (nBossId > 0)
            {
                GameManager.gameManager.PlayerDataPool.WorldBossData.RequestGotoWorldBoss(nBossId, point);
                return;
            }
        }
        // AfterAutoFindWay is the path callback and receives the target instance id as its only
        // argument.
        GameManager.gameManager.AutoSearch.BuildPath(point, true, true, 2f, new AutoSearch.PathSearchDelegate(AfterAutoFindWay), new object[] { point.InstId });
    }
    /// <summary>
    /// Overload that takes a WorldBossData.PositionData. It builds the same path as OnGotoPosition
    /// and then closes GetModifyWin. A null or differently typed vParam throws when Point is read.
    /// </summary>
    private static void GoToPosition(object vParam)
    {
        AutoSearchPoint point = (vParam as WorldBossData.PositionData).Point;
        GameManager.gameManager.AutoSearch.BuildPath(point, true, true, 2f, new AutoSearch.PathSearchDelegate(AfterAutoFindWay), new object[] { point.InstId });
        UIManager.CloseUI(UIInfo.GetModifyWin);
    }

    public static void AfterAutoFindWay(params object[] vParams)
    {
        // vParams[0] is the instance id packed by the BuildPath calls. When the player is in a
        // different instance, a CG_ChangeSceneMirror switch is requested through the main player.
        int nSceneInstId = int.Parse(vParams[0].ToString());
        if (GameManager.gameManager.PlayerDataPool.CurSceneInstId != nSceneInstId)
        {
            CG_ChangeSceneMirror changeScene = new CG_ChangeSceneMirror();
            changeScene.SceneInstId = nSceneInstId;
            Singleton<ObjManager>.Instance.MainPlayer.ChangeScene(changeScene);
        }
    }
    
    /// <summary>
    /// Searches the backpack before the equip pack and returns the first item with this guid as a
    /// live reference, or false with vItem null.
    /// </summary>
    private static bool IsMyEquip(long lGuid,out CItem vItem)
    {
        vItem = null;
        List<CItem> vBackCitemList = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        List<CItem> vEquipCitemList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        for (int i = 0; i < vBackCitemList.Count; i++)
        {
            if (vBackCitemList[i].ItemGuid == lGuid)
            {
                vItem = vBackCitemList[i];
                return true;
            }
        }
        for (int i = 0; i < vEquipCitemList.Count; i++)
        {
            if (vEquipCitemList[i].ItemGuid == lGuid)
            {
                vItem = vEquipCitemList[i];
                return true;
            }
        }
        return false;
    }

	/// <summary>
	/// Returns color + content + "[-]", and "[-]" closes an NGUI color span. color must therefore
	/// be a complete opener such as one from GetStringByColor. Example: ("[ff0000]", "Hi") gives
	/// "[ff0000]Hi[-]".
	/// </summary>
	public static string SetTextColor (string color,string content)
	{
        StringBuilder strBuilder = MyStrBuilder.Get();
		strBuilder.Append (color);
		strBuilder.Append (content);
		strBuilder.Append ("[-]");
        string coloredText = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        return coloredText;
	}
	/// <summary>
	/// Brackets UIManager's color string into an NGUI color opener that SetTextColor can use.
	/// </summary>
	public static string GetStringByColor(Color color)
	{
        StringBuilder strBuilder = MyStrBuilder.Get();
		strBuilder.Append ("[");
		strBuilder.Append (UIManager.Instance ().GetColorString (color));
		strBuilder.Append ("]");
        string colorText = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        return colorText;
	}
	/// <summary>
	/// Several channels borrow another channel's slot: TOP uses CLUB, AROUND and AROUND_SNAP use
	/// SCENE, BATTLE and BATTLE_SNAP use FRIEND, and the three WORLD kinds use TEAM. A slot outside
	/// ChannalColor returns null.
	/// </summary>
	public static string GetChannalColor(EChannalType type, int style = 0)
	{
        int nChannalType = (int)type;
        if (type == EChannalType.CHANNAL_TYPE_TOP)
        {
            nChannalType = (int)EChannalType.CHANNAL_TYPE_CLUB;
        }
        else if (type == EChannalType.CHANNAL_TYPE_AROUND || type == EChannalType.CHANNAL_TYPE_AROUND_SNAP)
        {
            nChannalType = (int)EChannalType.CHANNAL_TYPE_SCENE;
        }
        else if(type == EChannalType.CHANNAL_TYPE_BATTLE || type == EChannalType.CHANNAL_TYPE_BATTLE_SNAP)
        {
            nChannalType = (int)EChannalType.CHANNAL_TYPE_FRIEND;
        }
        else if (type == EChannalType.CHANNAL_TYPE_WORLD || type == EChannalType.CHANNAL_TYPE_WORLD_GOODS || type == EChannalType.CHANNAL_TYPE_WORLD_INFO)
        {
            nChannalType = (int)EChannalType.CHANNAL_TYPE_TEAM;
        }
        if (nChannalType < 0 || nChannalType >= ColorManager.ChannalColor.Length)
            return null;
        // Each style selects the block of 8 entries further along. Example: slot 3 with style 1
        // reads index 11 when the array is longer than 11, and otherwise falls back to the style-0
        // slot 3.
        if(nChannalType + style * 8 < ColorManager.ChannalColor.Length)
        {
            return ColorManager.ChannalColor[nChannalType + style * 8];
        }
        return ColorManager.ChannalColor[nChannalType];
	}
	/// <summary>
	/// Maps each channel to a sprite name, with TOP sharing CLUB's. Channels not listed, such as
	/// WORLD and BATTLE_SNAP, get an empty name.
	/// </summary>
	public static string GetChannalSprite(EChannalType type)
	{
		string sprite = "";
		switch((EChannalType)type)
		{
		case EChannalType.CHANNAL_TYPE_TEAM:
			sprite = "talk_4";
			break;
		case EChannalType.CHANNAL_TYPE_WORLD_GOODS:
			sprite = "talk_3";
			break;
		case EChannalType.CHANNAL_TYPE_WORLD_INFO:
			sprite = "talk_5";
			break;
		case EChannalType.CHANNAL_TYPE_FRIEND:
			sprite = "talk_1";
			break;
		case EChannalType.CHANNAL_TYPE_GUILD:
			sprite = "talk_2";
			break;
		case EChannalType.CHANNAL_TYPE_HORN:
			sprite = "talk_7";
			break;
		case EChannalType.CHANNAL_TYPE_SCENE:
			sprite = "talk_6";
			break;
		case EChannalType.CHANNAL_TYPE_CLUB:
			sprite = "talk_8";
			break;
        case EChannalType.CHANNAL_TYPE_TOP:
            sprite = "talk_8";
            break;
        case EChannalType.CHANNAL_TYPE_AROUND:
			sprite = "talk_9";
			break;
        case EChannalType.CHANNAL_TYPE_AROUND_SNAP:
            sprite = "talk_10";
            break;
        case EChannalType.CHANNAL_TYPE_BATTLE:
			sprite = "talk_11";
			break;
		}
		return sprite;
	}
    /// <summary>
    /// Gives the localized channel label from the client dictionary. CLUB and BATTLE_SNAP reuse
    /// FRIEND's string id, and unlisted channels get an empty string.
    /// </summary>
    public static string GetChannelLabel(EChannalType channel)
    {
        string content = "";
        switch (channel)
        {
            case EChannalType.CHANNAL_TYPE_TEAM:
                content = StrDictionary.GetClientDictionaryString(1672085);
                break;
            case EChannalType.CHANNAL_TYPE_WORLD_GOODS:
                content = StrDictionary.GetClientDictionaryString(1672086);
                break;
            case EChannalType.CHANNAL_TYPE_WORLD_INFO:
                content = StrDictionary.GetClientDictionaryString(1672087);
                break;
            case EChannalType.CHANNAL_TYPE_FRIEND:
                content = StrDictionary.GetClientDictionaryString(1672088);
                break;
            case EChannalType.CHANNAL_TYPE_GUILD:
                content = StrDictionary.GetClientDictionaryString(1672089);
                break;
            case EChannalType.CHANNAL_TYPE_HORN:
                content = StrDictionary.GetClientDictionaryString(1672090);
                break;
            case EChannalType.CHANNAL_TYPE_SCENE:
                content = StrDictionary.GetClientDictionaryString(1672091);
                break;
            case EChannalType.CHANNAL_TYPE_AROUND:
                content = StrDictionary.GetClientDictionaryString(1672092);
                break;
            case EChannalType.CHANNAL_TYPE_CLUB:
                content = StrDictionary.GetClientDictionaryString(1672088);
                break;
            case EChannalType.CHANNAL_TYPE_BATTLE:
                content = StrDictionary.GetClientDictionaryString(1672095);
                break;
            case EChannalType.CHANNAL_TYPE_TOP:
                content = StrDictionary.GetClientDictionaryString(1672084);
                break;
            case EChannalType.CHANNAL_TYPE_AROUND_SNAP:
                content = StrDictionary.GetClientDictionaryString(1672094);
                break;
            case EChannalType.CHANNAL_TYPE_BATTLE_SNAP:
                content = StrDictionary.GetClientDictionaryString(1672088);
                break;
        }
        return content;
    }

    /// <summary>
    /// Copies the fields into a new record with its own Params list. Adding to or clearing the
    /// clone's params leaves the source unchanged, and the strings themselves are immutable.
    /// </summary>
    public static UrlData CloneUrlData(UrlData vSource)
    {
        UrlData urlData = new UrlData();
        urlData.ShowStr = vSource.ShowStr;
        urlData.StartPos = vSource.StartPos;
        urlData.UrlType = vSource.UrlType;
        for (int i = 0; i < vSource.Params.Count; i++)
        {
            string param = vSource.Params[i];
            urlData.Params.Add(param);
        }
        return urlData;
    }
    // 初始化屏蔽符号数据
    public static void InitShieldingSymbolData()
	{
		// Rebuilds the set from scratch, so calling it again after the table reloads replaces the
		// old contents. Only the first character of each StrSymbol is kept, and empty entries are
		// skipped.
		shieldingSymbol.Clear();
		List<FB_ShieldingSymbol> tableData = FB_ShieldingSymbolProvider.Instance.ListData;
		for (int i = 0; i < tableData.Count; i++)
		{
			if (tableData[i].StrSymbol.Length > 0 && !shieldingSymbol.Contains(tableData[i].StrSymbol[0]))
			{
				shieldingSymbol.Add(tableData[i].StrSymbol[0]);
			}
		}
	}
	// 清洗字符串
	public static string CleanString(string source)
	{
		// 获得在符号表中的字符
		List<int> symbolCharIndex = MyListPool<int>.Get();
		// Collects the indexes of shielded characters first. It then removes them from last to
		// first so earlier indexes stay valid as the string shrinks. Example: with {'*'}, "a*b*"
		// gives indexes 1 and 3, and removing 3 then 1 leaves "ab".
		for (int i = 0; i < source.Length; i++)
		{
			if (shieldingSymbol.Contains(source[i]))
			{
				symbolCharIndex.Add(i);
			}
		}
		string cleanText = source;
		// 从后向前把所有的特殊符号都去掉
		for (int i = symbolCharIndex.Count - 1; i >= 0; i--)
		{
			cleanText = cleanText.Remove(symbolCharIndex[i], 1);
		}
        // The pooled index list returns to MyListPool before the result is handed back.
        MyListPool<int>.Recycle(symbolCharIndex);
		return cleanText;
	}
	/// <summary>
	/// Called by the static constructor. Calling it later reloads the set from the table.
	/// </summary>
	public static void Init()
	{
		InitShieldingSymbolData();
	}

    #region 屏蔽词功能！
    /// <summary>
    /// Returns text as given. lstUrl, channal and bUserSend have no effect on the result.
    /// </summary>
    public static string CheckShieldString(string text, List<UrlData> lstUrl = null, EChannalType channal = EChannalType.CHANNAL_TYPE_FRIEND, bool bUserSend = false)
    {
        return text;
    }
    #endregion

}
