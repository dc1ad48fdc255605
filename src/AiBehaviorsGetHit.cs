/*
 * Tracks an object's health and reacts to damage until it dies. Start chooses a random texture
 * name for two type codes and sends it to a child TextureChange. Damage subtracts health, shows
 * floating text, spawns a blood effect and calls Death once health reaches zero. Death spawns a
 * ragdoll with the same texture, reports the type to the "Info" object, messages the player, and
 * destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class AiBehaviorsGetHit : MonoBehaviour
{
    public float health = 1, HPmax = 1;

    public int type;

    public GameObject FloatingText;
    public GameObject BloodEffect;
    public GameObject ragdoll;

    public string texture_name;

    void Start()
    {
        // Random.Range with integers excludes the upper bound, so the suffix is 0, 1 or 2.
        if (type == 101) {
            texture_name = "STANDARD_WOLF_" + Random.Range(0, 3);
            GetComponentInChildren<TextureChange>().SendMessage("ChangeTexture", texture_name, SendMessageOptions.DontRequireReceiver);
        }
        else if (type == 10002) {
            texture_name = "male0" + Random.Range(0, 3);
            GetComponentInChildren<TextureChange>().SendMessage("ChangeTexture", texture_name, SendMessageOptions.DontRequireReceiver);
        }
    }

    void Update()
    {
    }

    public void Damage(int _damage)
    {
        // Once health is zero, later hits do nothing, so Death runs only once.
        if (health > 0) {
            health -= _damage;
            AddFloatingText(transform.position + Vector3.up, _damage.ToString());

            if (BloodEffect) Instantiate(BloodEffect, transform.position, transform.rotation);

            // Example: health 1 and damage 3 give -2, which is clamped to 0 before Death runs.
            if (health <= 0) {
                health = 0;
                Death();
            }
        }
    }

    public void Death()
    {
        if (ragdoll) {
            var obj = Instantiate(ragdoll, transform.position, transform.rotation) as GameObject;
            // The ragdoll gets the texture chosen in Start, so types that never set a name keep
            // the ragdoll's own texture.
            if (!string.IsNullOrEmpty(texture_name)) {
                var textureChange = obj.GetComponentInChildren<TextureChange>();
                textureChange.ChangeTexture(texture_name);
            }
        }

        var info = GameObject.Find("Info");        
        // Sends the type code so the "Info" object can record which kind of object died.
        if (info) { info.SendMessage("Hunt", type, SendMessageOptions.DontRequireReceiver); }
        info = null;

        var player = GameObject.FindGameObjectWithTag("Player");
        if (player) { player.SendMessage("_TriggerExit", SendMessageOptions.DontRequireReceiver); }

        Destroy(gameObject);
    }

    public void AddFloatingText(Vector3 pos, string text)
    {
        if (FloatingText) {
            var obj = Instantiate(FloatingText, pos, transform.rotation) as GameObject;
            obj.SendMessage("SetText", text, SendMessageOptions.DontRequireReceiver);
            // The floating text removes itself after one second.
            Destroy(obj, 1);
        }
    }
}
