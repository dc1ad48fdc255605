/*
 * Steps the Animator's "animer" integer on the target model forward or back by one, storing the
 * value read and the value written.
 */
using UnityEngine;

[System.Serializable]
public class AnimationManager : MonoBehaviour
{
    public AnimationClip[] animationsList;
    public int currentAnim;
    public int nextAnim;

    public GameObject targetModel;

	// Use this for initialization
	void Start ()
    {
	
	}
    
    public void NextAnim()
    {
        // Reads the Animator's current value rather than the cached field, so changes made
        // elsewhere are kept.
        currentAnim = targetModel.GetComponent<Animator>().GetInteger("animer");
        nextAnim = currentAnim + 1;
        targetModel.GetComponent<Animator>().SetInteger("animer", nextAnim);
    }

    public void PrevAnim()
    {
        currentAnim = targetModel.GetComponent<Animator>().GetInteger("animer");
        nextAnim = currentAnim - 1;
        targetModel.GetComponent<Animator>().SetInteger("animer", nextAnim);
    }
}
