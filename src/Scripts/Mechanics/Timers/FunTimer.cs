/*
 * Declares an empty component that RestartTimers holds in a field.
 */
using UnityEngine;

public class FunTimer : MonoBehaviour {
}
