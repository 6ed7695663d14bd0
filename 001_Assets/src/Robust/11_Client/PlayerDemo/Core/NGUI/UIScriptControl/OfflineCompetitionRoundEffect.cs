/*
 * Empty component that adds nothing to what it inherits.
 */
using Shark;
using BraneNo.UI;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.ChatData;
using UnityEngine;

public class OfflineCompetitionRoundEffect : ComponentBase {

}
