/*
 * An empty MonoBehaviour with no fields and no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EditorMenuSurvival : MonoBehaviour {
}
