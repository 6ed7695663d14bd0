/*
 * Declares an empty ComponentBase subclass with no members of its own.
 */
using UnityEngine;
using Shark;
using Games.GlobeDefine;

public class LingGangZhiYuanUI : ComponentBase
{
}
