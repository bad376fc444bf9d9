/*
 * Copies the GameController singleton's player level into this object's Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLevel : MonoBehaviour
{
    private Text txt;

    void Awake ()
    {
        txt = GetComponent<Text>();
    }

    void Update ()
    {
        txt.text = GameController.Instance.playerLVL.ToString();
    }
}
