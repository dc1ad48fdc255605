using UnityEngine;

/// <summary>
/// Marks the carcass part, with a Rigidbody, that a hunter's hinge holds.
/// </summary>
[System.Serializable]
public class CatchPoint : MonoBehaviour {
}
