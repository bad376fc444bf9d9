/*
 * Public methods that load a scene by name or by build index through Application.LoadLevel.
 */
using UnityEngine;


public class LevelLoader : MonoBehaviour {
	
	
	public void LoadLevel(string levelName)
	{
		Application.LoadLevel(levelName);
	}

	public void LoadLevel(int levelNumber)
	{
		Application.LoadLevel(levelNumber);
	}
}
