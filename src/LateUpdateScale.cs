/*
 * Forces the attached Scrollbar's handle size to 0 every frame in LateUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

public class LateUpdateScale : MonoBehaviour {
    
    Scrollbar sb;
    void Awake() {
        sb = GetComponent<Scrollbar>();
    }
    void LateUpdate()
    {
        sb.size = 0;
    }

}
