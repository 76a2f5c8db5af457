using UnityEngine;

/// <summary>
/// The level timer, on the object tagged "Level". StartCount switches it off for the countdown and
/// on at "Go".
/// </summary>
public class TimerReduce : MonoBehaviour {
}
