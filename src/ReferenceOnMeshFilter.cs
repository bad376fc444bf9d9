/*
 * Holds a MeshFilter reference plus position, rotation and scale offsets, with no behaviour.
 */
using UnityEngine;


public class ReferenceOnMeshFilter : MonoBehaviour
{
    public MeshFilter Mesh;
    public Vector3 offsetPosition;
    public Vector3 offsetRotation;
    public Vector3 offsetScale;
}
