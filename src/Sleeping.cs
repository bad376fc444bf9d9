/*
 * Lets the player sleep inside a trigger zone. Entering the zone shows the sleep button. Sleeeep
 * starts a 6-second sequence that fades to black, skips time, refills health and energy, and fades
 * back, hiding the joystick until the end.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sleeping : MonoBehaviour
{
    public  DayNightSurvival daynight;
    public  GameObject      textSleeping;
    public  Image           faderBlack1;
    public  Image           faderBlack2;
    public float timer;
    bool timeskip;
    float t;

    private void Awake()
    {
        timer = 0;
        daynight = GameController.Instance.daynight;
        textSleeping = GameController.Instance.textSleeping;
        faderBlack1 = GameController.Instance.faderBlack1;
        faderBlack2 = GameController.Instance.faderBlack2;
    }

    public void Sleeeep()
    {
        timer = 6;
        textSleeping.SetActive(true);
        GameController.Instance.HideJOY();
        GameController.Instance.btnSleep.SetActive(false);
        // Lets the time skip and refill happen only once per sleep, on the first fully black
        // frame.
        timeskip = true;
    }
    private void OnTriggerEnter(Collider col) {
        if (col.CompareTag("Player")) {
            GameController.Instance.btnSleep.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider col) {
        if (col.CompareTag("Player")) {
            GameController.Instance.btnSleep.SetActive(false);
        }
    }
    private void Update()
    {
        if (timer > 0)
        {
            timer -= Time.deltaTime;
            // t = |timer − 3| − 1, clamped to [0, 1], and alpha is 1 − t. From 6 to 4 seconds the
            // screen fades in (t goes 1 to 0). From 4 to 2 it stays black, which is when the skip
            // happens. From 2 to 0 it fades out.
            t = Mathf.Abs(timer - 3) - 1;
            if (t > 1) t = 1;
            else if (t < 0) { 
                t = 0;
                if (timeskip) {
                    daynight.AddTime(0.3f);
                    GameController.Instance.playerData.healthCurrent = GameController.Instance.playerData.healthMax;
                    GameController.Instance.playerData.energyCurrent = GameController.Instance.playerData.energyMax;
                    timeskip = false;
                }
            }
            faderBlack1.color = new Color(0f, 0f, 0f, 1-t);
            faderBlack2.color = new Color(0f, 0f, 0f, 1-t);
            if(timer <= 0)
            {
                timer = 0;
                GameController.Instance.ShowJOY();
                textSleeping.SetActive(false);
            }
        }
    }
}
