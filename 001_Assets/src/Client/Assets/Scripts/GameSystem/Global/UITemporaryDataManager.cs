/*
 * DaDianTempData is a holder of static values for UI display data. Any code can read or write
 * them, and nothing in this class resets them.
 */
using System.Collections.Generic;

/// <summary>
/// 存储UI显示数据
/// </summary>
public class DaDianTempData
{
    // 点击扫荡
    public static bool DaDian_MopUp = false;

    /// <summary>
    /// Starts at 0, and nothing in this class assigns it.
    /// </summary>
    public static int DaDian_SceneID = 0;

    // 点击查看玩家信息
    public static bool DaDian_PlayerInfo = false;

    // 点击兑换CDK
    public static bool DaDian_CDK = false;

    /// <summary>
    /// A fixed lookup from one int ID to another. Each key must appear only once, because a
    /// duplicate key in this collection initializer would throw when the type is first initialised.
    /// </summary>
    public static Dictionary<int, int> ActivityIdDict = new Dictionary<int, int>()
    {
        {135,8},
        {297,9},
        {151,28},
        {488,35},
        {496,36},
        {270,43},
        {302,46},
        {347,50},
        {490,64},
        {301,80},
        {100,81},
        {492,900},
        {318,1001},
        {407,1003},
        {340,1004},
        {243,1009},
        {396,1011},
        {398,1012},
        {424,1014},
        {495,1060},
        {500,1061},
        {505,1062},
        {507,1100},
        {514,1200},
        {515,1300},
        {516,1301},
        {524,1400},
        {525,1500},
        {529,1510},
        {550,1600},
        {560,1700},
        {582,1800},
        {590,1900},
        {610,2000},
        {642,2001},
        {760,2100},
        {1645,3000}
    };
}
