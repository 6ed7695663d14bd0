/*
 * Static helpers for NGUI screens: name checks, hit tests against clipped panels, time-to-text
 * formatters, label spacing, digit-sprite numbers, scene labels and reuse of pooled children. Most
 * formatters split a count into units with division and remainder and pad each unit below 10 with
 * a leading zero. They build the text in a StringBuilder taken from MyStrBuilder and hand it back
 * with Recycle after ToString, so the builder must not be touched after that call.
 */
#pragma warning disable 0219, 0414, 0168

using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Games;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

internal class UITool
{
    /// <summary>
    /// True when the name contains any GlobeVar.SpecialSymbol entry, the full-width space U+3000,
    /// or a match of GlobeVar.DangerousPattern; the checks run in that order and stop at the first
    /// hit.
    /// </summary>
    public static bool ContainSpecialSymbol(string strUserName)
    {
        for (int i = 0; i < GlobeVar.SpecialSymbol.Length; i++)
        {
            if (strUserName.Contains(GlobeVar.SpecialSymbol[i]))
            {
                return true;
            }
        }

        if (strUserName.Contains("　"))
        {
            return true;
        }

        if (Regex.IsMatch(strUserName, GlobeVar.DangerousPattern))
        {
            return true;
        }

        return false;
    }

    public static bool HaveShieldStr(string str)
    {
        return false;
    }

    //检查角色名是否能够使用
    public static bool CanUseName(string strName)
    {
        // Null or empty fails first. Because HaveShieldStr returns false for every input, the
        // result rests on MyUtility.CanUseName returning Success.
        if (string.IsNullOrEmpty(strName))
        {
            return false;
        }

        if (HaveShieldStr(strName))
        {
            return false;
        }

        if (MyUtility.CanUseName(strName) != EChangeNameResule.Success)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 判断当前点击位置是否在该窗口范围内
    /// </summary>
    public static bool IsHitVisibal(Vector3 worldPoint, GameObject go)
    {
        // An object without a UIWidget counts as hit, and an invisible widget never does.
        UIWidget widget = go.GetComponent<UIWidget>();

        if (widget == null)
            return true;

        if (widget.isVisible == false)
        {
            return false;
        }

        UIPanel panel = NGUITools.FindInParents<UIPanel>(go);

        // Walks from the nearest UIPanel up through parentPanel, so the point must lie inside
        // every enclosing panel's visible area.
        while (panel != null)
        {
            if (panel.IsVisible(worldPoint) == false)
            {
                return false;
            }

            panel = panel.parentPanel;
        }

        return true;
    }

    /// <summary>
    /// Floors 1 to 7 map to consecutive dictionary strings; any other floor returns null, which
    /// callers must handle.
    /// </summary>
    public static string GetFloorName(int nFloor)
    {
        if (1 == nFloor)
        {
            return StrDictionary.GetClientDictionaryString(1672074);
        }

        if (2 == nFloor)
        {
            return StrDictionary.GetClientDictionaryString(1672075);
        }

        if (3 == nFloor)
        {
            return StrDictionary.GetClientDictionaryString(1672076);
        }

        if (4 == nFloor)
        {
            return StrDictionary.GetClientDictionaryString(1672077);
        }

        if (5 == nFloor)
        {
            return StrDictionary.GetClientDictionaryString(1672078);
        }

        if (6 == nFloor)
        {
            return StrDictionary.GetClientDictionaryString(1672079);
        }

        if (7 == nFloor)
        {
            return StrDictionary.GetClientDictionaryString(1672080);
        }

        return null;
    }

    /// <summary>
    /// Pads to at least three digits: 7 gives 007, 42 gives 042 and 123 stays 123.
    /// </summary>
    public static string GetSortingName(int nId)
    {
        if (nId < 10)
        {
            return  "00" + nId.ToString();
        }

        if (nId < 100)
        {
            return "0" + nId.ToString();
        }

        return nId.ToString();
    }

    /// <summary>
    /// lTime is a server timestamp in milliseconds, and a past time gives 00:00:00. Hours are not
    /// wrapped: 3723000 ms left gives 01:02:03 and 100 hours gives 100:00:00. Convert.ToInt32
    /// throws OverflowException when the difference exceeds int range, about 24.8 days.
    /// </summary>
    public static string GetLeftTimeString(long lTime)
    {
        int nLeftTime = 0;

        if (lTime > ServerTimeHelper.CurServerTime)
        {
            nLeftTime = Convert.ToInt32(lTime - ServerTimeHelper.CurServerTime);
        }

        if (nLeftTime < 0)
        {
            nLeftTime = 0;
        }

        int nHour = nLeftTime / 3600000;
        nLeftTime = nLeftTime % 3600000;
        int nMinute = nLeftTime / 60000;
        nLeftTime = nLeftTime % 60000;
        int nSecond = nLeftTime / 1000;

        StringBuilder strHour = MyStrBuilder.Get();
        if (nHour < 10)
        {
            strHour.Append("0");
        }

        strHour.Append(nHour);
        strHour.Append(":");

        if (nMinute < 10)
        {
            strHour.Append("0");
        }

        strHour.Append(nMinute);
        strHour.Append(":");

        if (nSecond < 10)
        {
            strHour.Append("0");
        }

        strHour.Append(nSecond);

        string result = strHour.ToString();
        MyStrBuilder.Recycle(strHour);
        return result;
    }

    /// <summary>
    /// Seconds to HH:MM:SS; for example, 3725 gives 01:02:05.
    /// </summary>
    public static string GetTimeStringBySec(int left)
    {
        int hour = left / 3600;
        left = left % 3600;
        int minute = left / 60;
        left = left % 60;
        int second = left;

        StringBuilder sb = MyStrBuilder.Get();
        if (hour < 10)
        {
            sb.Append("0");
        }

        sb.Append(hour);
        sb.Append(":");

        if (minute < 10)
        {
            sb.Append("0");
        }

        sb.Append(minute);
        sb.Append(":");

        if (second < 10)
        {
            sb.Append("0");
        }

        sb.Append(second);

        string result = sb.ToString();
        MyStrBuilder.Recycle(sb);
        return result;
    }

    /// <summary>
    /// Reads nTime as packed HHMMSS digits, not a duration: 93005 gives 09:30:05.
    /// </summary>
    public static string GetWorldBossKillTime(int nTime)
    {
        int nHour = nTime / 10000;
        nTime = nTime % 10000;
        int nMinute = nTime / 100;
        nTime = nTime % 100;
        int nSeconds = nTime;

        StringBuilder strLeftTime = MyStrBuilder.Get();

        if (nHour < 10)
        {
            strLeftTime.Append("0");
        }

        strLeftTime.Append(nHour);
        strLeftTime.Append(":");

        if (nMinute < 10)
        {
            strLeftTime.Append("0");
        }

        strLeftTime.Append(nMinute);
        strLeftTime.Append(":");

        if (nSeconds < 10)
        {
            strLeftTime.Append("0");
        }

        strLeftTime.Append(nSeconds);

        string result = strLeftTime.ToString();
        MyStrBuilder.Recycle(strLeftTime);
        return result;
    }

    /// <summary>
    /// Keeps only the last four digits as MMSS and drops any hour part: 123456 gives 34:56.
    /// </summary>
    public static string GetTimeString(int nTime)
    {
        nTime = nTime%10000;
        int nMinute = nTime / 100;
        nTime = nTime % 100;
        int nSeconds = nTime;

        StringBuilder strLeftTime = MyStrBuilder.Get();

        if (nMinute < 10)
        {
            strLeftTime.Append("0");
        }

        strLeftTime.Append(nMinute);
        strLeftTime.Append(":");

        if (nSeconds < 10)
        {
            strLeftTime.Append("0");
        }

        strLeftTime.Append(nSeconds);

        string result = strLeftTime.ToString();
        MyStrBuilder.Recycle(strLeftTime);
        return result;
    }

    /// <summary>
    /// Whole seconds left until lEndTime in milliseconds, floored at 0. Minutes are not wrapped, so
    /// 3700 s gives 61:40.
    /// </summary>
    public static string GetLeftTimeMinAndSec(long lEndTime)
    {
        int nLeftTime = Mathf.Max(0, (int) ((lEndTime - ServerTimeHelper.CurServerTime)/1000));

        int nMinute = nLeftTime / 60;
        int nSecond = nLeftTime % 60;

        StringBuilder strLeftTime = MyStrBuilder.Get();
        if (nMinute < 10)
        {
            strLeftTime.Append("0");
        }

        strLeftTime.Append(nMinute);
        strLeftTime.Append(":");

        if (nSecond < 10)
        {
            strLeftTime.Append("0");
        }

        strLeftTime.Append(nSecond);

        string result = strLeftTime.ToString();
        MyStrBuilder.Recycle(strLeftTime);
        return result;
    }

    /// <summary>
    /// Same HH:MM:SS output as GetTimeStringBySec: 59 gives 00:00:59.
    /// </summary>
    public static string GetTimeFromSecondFillZero(int nTime)
    {
        int nHour = nTime/3600;
        nTime = nTime%3600;
        int nMinute = nTime/60;
        nTime = nTime%60;
        int nSecond = nTime;

        StringBuilder strLeftTime = MyStrBuilder.Get();
        if (nHour < 10)
        {
            strLeftTime.Append("0");
        }

        strLeftTime.Append(nHour);
        strLeftTime.Append(":");

        if (nMinute < 10)
        {
            strLeftTime.Append("0");
        }

        strLeftTime.Append(nMinute);
        strLeftTime.Append(":");

        if (nSecond < 10)
        {
            strLeftTime.Append("0");
        }

        strLeftTime.Append(nSecond);

        string result = strLeftTime.ToString();
        MyStrBuilder.Recycle(strLeftTime);
        return result;
    }

    /// <summary>
    /// Skips a zero hour or minute part but always writes seconds: 3605 gives 1 with Utils.Hour,
    /// then 5 with Utils.Second, and no minute part.
    /// </summary>
    public static string GetTimeFromSecond(int nTime)
    {
        int nHour = nTime / 3600;
        nTime = nTime % 3600;
        int nMinute = nTime/60;
        nTime = nTime%60;
        int nSecond = nTime;

        StringBuilder strLeftTime = MyStrBuilder.Get();
        if (nHour > 0)
        {
            strLeftTime.Append(nHour);
            strLeftTime.Append(Utils.Hour);
        }

        if (nMinute > 0)
        {
            strLeftTime.Append(nMinute);
            strLeftTime.Append(Utils.Minute);
        }

        strLeftTime.Append(nSecond);
        strLeftTime.Append(Utils.Second);

        string result = strLeftTime.ToString();
        MyStrBuilder.Recycle(strLeftTime);
        return result;
    }

    /// <summary>
    /// Minutes appear only when positive. Seconds appear when positive or when there are no
    /// minutes, and are padded to two digits only after minutes. So 125 s gives 2 minutes then 05
    /// seconds, 120 s gives only 2 minutes, and 0 gives 0 seconds.
    /// </summary>
    public static string GetLeftTime(long lEndTime)
    {
        int nLeftTime = Mathf.Max(0, (int) ((lEndTime - ServerTimeHelper.CurServerTime)/1000));

        int nMinute = nLeftTime / 60;
        int nSecond = nLeftTime % 60;

        StringBuilder strLeftTime = MyStrBuilder.Get();
        if (nMinute > 0)
        {
            strLeftTime.Append(nMinute);
            strLeftTime.Append(Utils.Minute);
        }

        if (nSecond > 0 || nMinute <= 0)
        {
            if (nSecond < 10 && nMinute > 0)
            {
                strLeftTime.Append("0");
            }

            strLeftTime.Append(nSecond);
            strLeftTime.Append(Utils.Second);
        }

        string result = strLeftTime.ToString();
        MyStrBuilder.Recycle(strLeftTime);
        return result;
    }

    /// <summary>
    /// Walks days, hours, minutes and seconds and returns after two non-zero units. On the seconds
    /// step, the value is raised to at least 1 when the minute value was 0. So 0 gives 1 second,
    /// 3605 gives 1 hour 5 seconds, 90061 gives 1 day 1 hour, and 60 gives 1 minute only.
    /// </summary>
    public static string GetBuffLeftTime(int nTime)
    {
        int nNum = 0;
        string strResult = "";
        int nTemp = 0;


        for (int i = 0; i < 4; i++)
        {
            int nLeftTime = nTime / GetTimeUnit(4 - i);
            if (nTemp <= 0 && i >= 3)
            {
                nLeftTime = Mathf.Max(1, nLeftTime);
            }

            if (nLeftTime > 0)
            {
                strResult = strResult + nLeftTime + GetTimeName(4 - i);
                nNum++;
            }

            nTime %= GetTimeUnit(4 - i);

            nTemp = nLeftTime;

            if(nNum >= 2)
                return strResult;
        }

        return strResult;
    }

    /// <summary>
    /// Seconds per unit for GetBuffLeftTime: 1 is second, 2 minute, 3 hour and 4 day; any other
    /// index gives 1.
    /// </summary>
    public static int GetTimeUnit(int nIndex)
    {
        switch (nIndex)
        {
            case 1:
                return 1;
            case 2:
                return 60;
            case 3:
                return 3600;
            case 4:
                return 86400;
        }

        return 1;
    }

    /// <summary>
    /// Unit labels for the same indexes, falling back to seconds.
    /// </summary>
    public static string GetTimeName(int nIndex)
    {
        switch (nIndex)
        {
            case 1:
                return Utils.Second;
            case 2:
                return Utils.Minute2;
            case 3:
                return Utils.Hour2;
            case 4:
                return Utils.Day;
        }

        return Utils.Second;
    }

    /// <summary>
    /// Two-digit suffix: 5 gives JJ05 and 12 gives JJ12.
    /// </summary>
    public static string GetJingJieSprite(int nLevel)
    {
        if (nLevel < 10)
        {
            return "JJ0" + nLevel.ToString();
        }
        return "JJ" + nLevel.ToString();
    }

    public static string GetCurrentTitleSprite(int nTitleID)
    {
        FB_TitleBase tTitle =  FB_TitleBaseProvider.Instance.GetDataById(nTitleID);

        if (tTitle != null)
        {
            return tTitle.Icon;
        }

        return string.Empty;
    }

    public static void SetParent(Transform child, Transform parenet)
    {
        // Assigning parent keeps the world transform, so local position, rotation and scale are
        // reset afterwards to sit exactly at the parent's origin.
        child.parent = parenet;
        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.identity;
        child.localScale = Vector3.one;
    }

    public static string GetPassiveDesc(FB_PassiveSkillBase data) {
        if (data == null) return "";

        return StrDictionary.GetClientDictionaryString(data.SkillDescId);
    }

    public static void AdjustLabelXSpace(UILabel vLabel, string sColon = "：")
    {
        StringBuilder sbStr = MyStrBuilder.Get();
        string sName = vLabel.text;
        // A two-character name gets a hidden copy of itself between its characters, and a
        // three-character name gets a hidden x between each pair. NGUI reads [00000000] as a
        // colour with zero alpha, so the hidden text only adds width. Other lengths just get the
        // colon.
        if (sName.Length == 2)
        {
            vLabel.text = sbStr.Append(sName.Substring(0, 1)).Append("[00000000]").Append(sName)
                .Append("[-]").Append(sName.Substring(1)).Append(sColon).ToString();
        }
        else if (sName.Length == 3)
        {
            vLabel.text = sbStr.Append(sName.Substring(0, 1)).Append("[00000000]x[-]")
                .Append(sName.Substring(1, 1)).Append("[00000000]x[-]")
                .Append(sName.Substring(2)).Append(sColon).ToString();
        }
        else
        {
            vLabel.text = sbStr.Append(sName).Append(sColon).ToString();
        }

        MyStrBuilder.Recycle(sbStr);
    }

    /// <summary>
    /// Builds the same padded text as AdjustLabelXSpace but returns it instead of writing to a
    /// label.
    /// </summary>
    public static string FormatAttrStr(string str, string sColon = "：")
    {
        StringBuilder sbStr = MyStrBuilder.Get();
        string sName = str;
        if (sName.Length == 2)
        {
            sbStr.Append(sName.Substring(0, 1)).Append("[00000000]").Append(sName)
                .Append("[-]").Append(sName.Substring(1)).Append(sColon);
        }
        else if (sName.Length == 3)
        {
            sbStr.Append(sName.Substring(0, 1)).Append("[00000000]x[-]")
                .Append(sName.Substring(1, 1)).Append("[00000000]x[-]")
                .Append(sName.Substring(2)).Append(sColon);
        }
        else
        {
            sbStr.Append(sName).Append(sColon);
        }

        string sRet = sbStr.ToString();
        MyStrBuilder.Recycle(sbStr);
        return sRet;
    }

    /// <summary>
    /// Writes digits right to left, one per child sprite named sp plus the digit, and stops when no
    /// digits remain. It then hides the children left of the highest digit. With six children, 305
    /// fills indexes 5, 4 and 3 with 5, 0 and 3 and hides 0 to 2. A value of 0 shows a single 0,
    /// and digits beyond the child count are not shown.
    /// </summary>
    public static void SetCombat(long nCombat, UIGrid parent, string sp = "")
    {
        int nl = 0;
        long m = nCombat;
        for (int i = parent.transform.childCount - 1; i >= 0; i--)
        {
            long n = m % 10;
            Component sp0 = parent.transform.GetChild(i);
            sp0.gameObject.SetActive(true);
            UIManager.SetSprite(sp0.GetComponent<UISprite>(), sp + n, null);
            nl = i;
            m = m / 10;
            if (0 >= m)
                break;
        }

        for (int j = 0; j < nl; j++)
        {
            parent.transform.GetChild(j).gameObject.SetActive(false);
        }

        parent.Reposition();
    }


    public static void SetSceneLabel(UILabel label, int nSceneClassId, int nSceneInstId, bool bShowLine = true)
    {
        FB_SceneClass scene = FB_SceneClassProvider.Instance.GetDataById(nSceneClassId);
        if (scene != null)
        {
            bool showLine = true;
            // Type 2 scenes skip the line suffix, and so does scene 100 when bShowLine is false.
            // The suffix shows nSceneInstId plus one, and a missing scene row leaves the label
            // unchanged.
            if (2 == scene.Type)
            {
                showLine = false;
            }
            else if (scene.SceneID == 100 && !bShowLine)
                showLine = false;

            string str = scene.Name;
            if (showLine)
            {
                str += StrDictionary.GetClientDictionaryString(1672081, nSceneInstId+1);
            }

            UIManager.SetLabel(label, str);
        }
    }

    /// <summary>
    /// 获取通过ID获取属性名称
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public static string GetFormatAttrName(int nId, bool isFormat = true)
    {
        string str = StrDictionary.GetClientDictionaryString(nId);
        // Only strings of at most two characters get the ChatTool.SetTextColor result inserted
        // after their first character.
        if (isFormat && str.Length <= 2)
        {
            str = str.Insert(1, ChatTool.SetTextColor("[00000000]", str));
        }
        return str;
    }

    /// <summary>
    /// 获取对象池里的子节点
    /// </summary>
    /// <param name="nIndex"></param>
    /// <param name="parent"></param>
    /// <param name="prefab"></param>
    /// <returns></returns>
    public static GameObject GetOrCreateGo(int nIndex, Transform parent, GameObject prefab)
    {
        GameObject vGo = null;
        // Reuses the child at nIndex or appends a new prefab copy. AddChild appends at the end, so
        // indexes must be requested in order from 0 for index and child to match; pair this with
        // SetChildActiveFalse to hide leftovers.
        if (nIndex < parent.childCount)
        {
            vGo =  parent.GetChild(nIndex).gameObject;
        }
        else
        {
            vGo = NGUITools.AddChild(parent.gameObject, prefab);
        }

        vGo.SetActive(true);
        return vGo;
    }

    /// <summary>
    /// 设置某节点下的子节点不可见
    /// </summary>
    /// <param name="nStartIndex"></param>
    /// <param name="parent"></param>
    public static void SetChildActiveFalse(int nStartIndex, Transform parent)
    {
        // Hides every child from nStartIndex on; a start at or past childCount does nothing.
        for (int i= nStartIndex; i < parent.childCount; ++i)
        {
            parent.GetChild(i).gameObject.SetActive(false);
        }
    }
}
