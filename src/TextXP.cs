/*
 * Each frame shows XP against the next-level threshold, and fills ind by the player's progress
 * within the current level.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextXP : MonoBehaviour
{
    public Image ind;
    private GameController gc;
    private Text txt;

    void Awake ()
    {
        gc = GameController.Instance;
        txt = GetComponent<Text>(); 
    }

    void Update ()
    {
        // For example, with a previous threshold of 100, a next threshold of 200 and 150 XP,
        // (150-100)/(200-100) gives 0.5, a half-full bar.
        ind.fillAmount = (float)(gc.playerXP-gc.playerXPtogetLVLprev)/(gc.playerXPtogetLVL-gc.playerXPtogetLVLprev);
        txt.text = gc.playerXP.ToString() + "/" + gc.playerXPtogetLVL.ToString();
	}
}
