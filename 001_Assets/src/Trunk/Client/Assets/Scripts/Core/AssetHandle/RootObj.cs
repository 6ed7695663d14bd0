/*
 * Pairs a root GameObject with a string-keyed map of ComponentBase instances; the constructor
 * leaves rootTransform unset.
 */
using UnityEngine;
using System.Collections.Generic;

public class RootObj
{
    public GameObject rootObj;
    public Transform rootTransform;
    public Dictionary<string, ComponentBase> components;

    public RootObj(GameObject o)
    {
        components = new Dictionary<string, ComponentBase>();
        rootObj = o;
    }
}
