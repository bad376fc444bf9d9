/*
 * Respawns a pickup. Awake gives the item's LootItem a reference back to this object; once
 * SetActive(false) marks the item taken, the timer counts down and reactivates it.
 */
using UnityEngine;

public class SpawnItems : MonoBehaviour
{
    private bool itemTaken;
    public GameObject itemGO;

    private float _respawnTimer;

    public bool doRespawn = true;
    public float respawnTimerBase = 90;
    public float randomModifier = 10;

    private void Awake() {
        _respawnTimer = respawnTimerBase;
        itemGO.GetComponent<LootItem>().spawnItems = this;
    }

    void Update() {
        if (itemTaken && doRespawn) {
            _respawnTimer -= Time.deltaTime;
        }

        if (doRespawn && _respawnTimer <= 0) {
            // The next wait is respawnTimerBase plus 0 to randomModifier seconds, so 90 to 100 by
            // default; the first wait is the base alone.
            _respawnTimer = respawnTimerBase + Random.Range(0, randomModifier);
            SetActive(true);
        }
    }

    public void SetActive(bool on) {
        itemGO.SetActive(on);
        itemTaken = !on;
    }
}
