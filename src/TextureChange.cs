using UnityEngine;

/// <summary>
/// Puts the texture of the given name, loaded from Resources, on this object's renderer.
/// </summary>
[System.Serializable]
public class TextureChange : MonoBehaviour {
	
	public virtual void ChangeTexture (string name){
		renderer.material.mainTexture = Resources.Load(name, typeof(Texture2D)) as Texture2D;
	}
}
