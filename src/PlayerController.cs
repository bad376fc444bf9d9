/*
 * Passes entering and leaving Loot-tagged triggers to GameController.ProcessLoot as true and
 * false; Death stops play and shows the lose screen.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public PlayerData playerData;
    public bool isActive = true;
    public int money;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Loot"))
        {
            GameController.Instance.ProcessLoot(other, true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Loot"))
        {
            GameController.Instance.ProcessLoot(other, false);
        }
    }

    public void Death()
    {
        GameController gc = GameController.Instance;
        isActive = false;
        // A time scale of 0 halts physics and scaled time; Update still runs.
        Time.timeScale = 0f;
        gc.HideJOY();
        gc.ScreenLose.SetActive(true);
        gc.textToNewLife.text = gc.scoresToNewLife.ToString();
    }
}
