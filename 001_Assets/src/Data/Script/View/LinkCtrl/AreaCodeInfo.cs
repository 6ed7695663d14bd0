/*
 * Plain data holders: an array of area records, each carrying area, code and description strings.
 */
using Common;
using Common.Utils;
using Games;
using GUI;
using Shark;
using UnityEngine;

public class AreaCodeInfo
{
    public AreaData[] Data;
}

public class AreaData
{
    public string Area;
    public string AreaCode;
    public string Description;
}
