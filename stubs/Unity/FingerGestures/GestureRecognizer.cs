// Stand-in for FingerGestures' GestureRecognizer: where it would send its gesture messages (no touches here, so none are sent).
using UnityEngine;

public abstract class GestureRecognizer : MonoBehaviour
{
	public string EventMessageName;
	public GameObject EventMessageTarget;
}
