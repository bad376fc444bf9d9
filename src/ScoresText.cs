/*
 * Copies GameController's score into the attached Text every frame; UpdSc can also be called
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoresText : MonoBehaviour
{
    private Text txt;
    
    void Awake(){
        txt = GetComponent<Text>();
    } 
    void Update(){
        UpdSc();
    }
    public void UpdSc()
    {
        txt.text = GameController.Instance.scores.ToString();
    }

}
