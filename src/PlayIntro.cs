/*
 * Holds the camera's blur effect and animator for an intro. FinishCamera removes each one that is
 * present, then removes this component.
 */
using UnityEngine;

public class PlayIntro : MonoBehaviour {
    public UnityStandardAssets.ImageEffects.BlurOptimized bo;
    public Animator a;
	// Use this for initialization
	void Start () {
        // Start replaces any references set in the Inspector with this object's own components.
        bo = GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>();
        a = GetComponent<Animator>();
    }
	
    public void FinishCamera()
    {
        if (bo != null)
        {
            Destroy (bo);
        }
        if (a != null)
        {
            Destroy (a);
        }

        Destroy (this);
    }
}
