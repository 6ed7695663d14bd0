// Stand-in for NGUI's UIWidgetContainer: the base of scripts that lay out or wrap widgets.
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}
