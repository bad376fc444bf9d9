/*
 * Instantiates each object in prefabs once, in array order, on Awake.
 */
using UnityEngine;

public class Initializer : MonoBehaviour
{
    public Object[] prefabs; 

	void Awake () 
    {
        foreach(Object o in prefabs)
        {
            Instantiate(o); 
        }
	}
}
