/*
 * Each frame writes the player's health, food, energy and oxygen as rounded current/max text, and
 * writes scores as the gold count.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdatePlayerStatsText : MonoBehaviour
{
    public Text textHealth;
    public Text textFood;
    public Text textEnergy;
    public Text textOxygen;
    public Text textGold;

    private void Update()
    {

        // Adding 0.5 before the int cast rounds non-negative values to the nearest whole number,
        // so 74.6 shows as 75 and 74.4 as 74.
        textHealth.text = ((int)(GameController.Instance.playerData.healthCurrent + 0.5f)).ToString() + "/" + ((int)(GameController.Instance.playerData.healthMax + 0.5f)).ToString();
        textFood.text = ((int)(GameController.Instance.playerData.fulnessCurrent + 0.5f)).ToString() + "/" + ((int)(GameController.Instance.playerData.fulnessMax + 0.5f)).ToString(); ;
        textEnergy.text = ((int)(GameController.Instance.playerData.energyCurrent + 0.5f)).ToString() + "/" + ((int)(GameController.Instance.playerData.energyMax + 0.5f)).ToString();
        textOxygen.text = ((int)(GameController.Instance.playerData.oxygenCurrent + 0.5f)).ToString() + "/" + ((int)(GameController.Instance.playerData.oxygenMax + 0.5f)).ToString();
        // scores gets the same add-0.5 rounding before display.
        textGold.text =((int)(GameController.Instance.scores + 0.5f)).ToString() ;
    }
}
