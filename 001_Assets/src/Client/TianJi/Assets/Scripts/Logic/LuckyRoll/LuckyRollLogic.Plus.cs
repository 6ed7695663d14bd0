/*
 * Keeps the last seconds value that CountDown shows in the activity timer, so the countdown label
 * is rebuilt only when that value changes.
 */
using UnityEngine;
using UnityEngine.UI;
using ILRuntime.Runtime;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using Games.Item;
using ILRuntime.Other;
using Games.GlobeDefine;
using Games.Item.Task;
using System.Net.Http;
using System.Security.Cryptography;
using Lidgren.Network;
using Common.EventManager;
using Games.LogicObj;
using Games.Mission;
using Games.Scene;
using Games.Chat;
using Games.Tip;
using Share;
using Xft;

public partial class LuckyRollLogic
{
    /// <summary>
    /// Starts at -1, which never equals a TimeSpan.Seconds value of 0 to 59, so the first CountDown
    /// call always builds the label.
    /// </summary>
    private int nTime1 = -1;
}
