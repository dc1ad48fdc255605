using UnityEngine;

/// <summary>
/// The in-game radar; the tutorial switches it on once the player may move freely.
/// </summary>
public class RadarSystem : MonoBehaviour {
}
