/*
 * Waits one second after the component starts, then calls a player check whose body is empty.
 */
using UnityEngine;

[System.Serializable]
public class AiBehaviorsCheckForPlayers : MonoBehaviour
{
    System.Collections.IEnumerator Start() {
        yield return new WaitForSeconds(1);
        _CheckForPlayers();
    }

    public void _CheckForPlayers() {
    }
}
