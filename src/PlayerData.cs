/*
 * Holds the player's survival stats and mirrors them onto StatBar widgets. In the Play state,
 * UpdateStats adds a per-call drift to each enabled stat, turns any negative stat into health
 * damage, then clamps every stat and refreshes the bars. The Change methods make one-off
 * adjustments through the same clamp-and-refresh helpers. Drift rates are multiplied by
 * Time.fixedDeltaTime, so the per-second figures hold only if UpdateStats runs once per fixed
 * step. Reaching zero health calls PlayerController.Death.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour {

    public UnderwaterCamera underwaterCamera;

    public Animator redEffectAnimator;

    public WeaponController wc;
    public int numberofweapon;
    public ItemType typeofitem;

    public int Score;

    public GameState gameState;

    public RecipeList recList;

    public bool useEnergy = true;
    public float energyRegenPerSecond = 2;
    /// <summary>
    /// Caches energyRegenPerSecond × fixedDeltaTime on first read; 2 × 0.02 gives 0.04 per call.
    /// Because 0 means "not cached", later changes to the per-second rate are ignored once a value
    /// is stored.
    /// </summary>
    private float energyRegenModifier {
        get {
            if (energyRegenStore == 0) {
                energyRegenStore = energyRegenPerSecond * Time.fixedDeltaTime;
            }
            return energyRegenStore;
        }
    }
    private float energyRegenStore = 0;
    private float fulnessRegenStore = 0;
    public bool useFulness = true;
    public float fulnessRegenPerSecond = -0.2f;
    /// <summary>
    /// Same caching as energy; the default -0.2 × 0.02 gives -0.004 per call.
    /// </summary>
    private float fulnessRegenModifier {
        get {
            if (fulnessRegenStore == 0) {
                fulnessRegenStore = fulnessRegenPerSecond * Time.fixedDeltaTime;
            }
            return fulnessRegenStore;
        }
    }
    /// <summary>
    /// Fraction of fulnessMax below which the hunger message repeats every hungryTime seconds.
    /// </summary>
    public float hungryModifier = 0.3f;
    public string hungryText = "I am hungry";
    public float hungryTimer = 0;
    public float hungryTime = 20;
    private float oxygenUnderRegenStore = 0;
    private float oxygenOverRegenStore = 0;
    private float waterRegenStore = 0;
    public bool useOxygen = true;
    public float oxygenUnderRegenPerSecond = -3;
    /// <summary>
    /// Underwater drain: -3 per second, or -0.06 per call at a 0.02 step.
    /// </summary>
    private float oxygenUnderRegenModifier {
        get {
            if (oxygenUnderRegenStore == 0) {
                oxygenUnderRegenStore = oxygenUnderRegenPerSecond * Time.fixedDeltaTime;
            }
            return oxygenUnderRegenStore;
        }
    }
    /// <summary>
    /// Refill above water: 11 per second.
    /// </summary>
    public float oxygenOverRegenPerSecond = 11;
    private float oxygenOverRegenModifier {
        get {
            if (oxygenOverRegenStore == 0) {
                oxygenOverRegenStore = oxygenOverRegenPerSecond * Time.fixedDeltaTime;
            }
            return oxygenOverRegenStore;
        }
    }
    public bool useWater = true;
    public float waterRegenPerSecond = -0.2f;
    private float waterRegenModifier {
        get {
            if (waterRegenStore == 0) {
                waterRegenStore = waterRegenPerSecond * Time.fixedDeltaTime;
            }
            return waterRegenStore;
        }
    }
    public int InventoryMaxSize = 15;
    public int InventorySize;

    public float warmmax;
    public float warmcurrent;
    ///  WARM DATA НАЧАЛО

    public bool useWarm = true;
    public float WarmResistance = 3f;
    public float warmModifier = 0.2f;
    public string warmText = "I am ...";
    public float warmTime = 20;

    public float _WarmRegenPerSecond;
    private float WarmRegenStore;
    public float warmTimer = 0;

    /// <summary>
    /// Recomputed on every read: -30 / (WarmResistance × 60). The default 3 gives -30 / 180 ≈
    /// -0.167 per second, and a higher resistance cools more slowly.
    /// </summary>
    public float WarmRegenPerSecond {
        get {
            _WarmRegenPerSecond = -30 / (WarmResistance * 60);
                return _WarmRegenPerSecond;
            }
        }
   

    /// <summary>
    /// Unlike the other modifiers this is never cached, so a change to WarmResistance takes effect
    /// on the next call.
    /// </summary>
    private float WarmRegenModifier {
        get {
                WarmRegenStore = WarmRegenPerSecond * Time.fixedDeltaTime;
                return WarmRegenStore;
            }
    }
        ///  WARM DATA КОНЕЦ


    // These values can be raised by drinking potions or whatever
    public float healthMax;
    public float healthCurrent;
    public float energyMax;
    public float energyCurrent;
    public float fulnessMax;
    public float fulnessCurrent;
    public float oxygenMax;
    public float oxygenCurrent;
    public float waterMax;
    public float waterCurrent;
    

    public StatBar barHealth;
    public StatBar barEnergy;
    public StatBar barFulness;
    public StatBar barOxygen;
    public StatBar barWater;
    public StatBar barWarm;

    public UnityEngine.UI.Text WeaponStats;

    public GameObject goBarOxygen;

    private PlayerController playerController;

    public System.Collections.Generic.List<int> counterKilled;
    public System.Collections.Generic.List<int> counterGathered;

    /// <summary>
    /// Every stat starts full. The int casts drop fractions for the bars. barWater is optional; the
    /// other bars are used directly. PlayerController is found here for UpdateHealth.
    /// </summary>
    void Awake() {
        healthCurrent = healthMax;
        energyCurrent = energyMax;
        fulnessCurrent = fulnessMax;
        oxygenCurrent = oxygenMax;
        waterCurrent = waterMax;
        warmcurrent = warmmax;

        barHealth.SetMax((int)healthMax);
        barHealth.SetCurrent((int)healthCurrent);
        barEnergy.SetMax((int)energyMax);
        barEnergy.SetCurrent((int)energyCurrent);
        barFulness.SetMax((int)fulnessMax);
        barFulness.SetCurrent((int)fulnessCurrent);
        barOxygen.SetMax((int)oxygenMax);
        barOxygen.SetCurrent((int)oxygenCurrent);
        barWarm.SetMax((int)warmmax);
        barWarm.SetCurrent((int)warmcurrent);
        if(barWater != null) {
            barWater.SetMax((int)waterMax);
            barWater.SetCurrent((int)waterCurrent);
        }
        playerController = FindObjectOfType<PlayerController>();
    }

    /// <summary>
    /// Health is clamped first. An empty stat drifts slightly below 0 each call, deals that much
    /// damage, and is clamped back to 0 at the end. So an empty fulness costs about 0.2 health per
    /// second, and each of those calls also fires the red flash.
    /// </summary>
    public void UpdateStats() {
        UpdateHealth();
        if (gameState == GameState.Play) {
            if (useEnergy) {
                energyCurrent += energyRegenModifier;
            }
            if (useFulness) {
                fulnessCurrent += fulnessRegenModifier;
                if (fulnessCurrent < 0) {
                    ChangeHealth(fulnessCurrent);
                }
            }
            if (useWarm) {
                warmcurrent += WarmRegenModifier;
                if (warmcurrent < 0) {
                    ChangeHealth(warmcurrent);
                }
            }
            if (useOxygen) {
                // underwaterCamera.isUnder chooses between draining and refilling.
                if (underwaterCamera.isUnder) {
                    oxygenCurrent += oxygenUnderRegenModifier;
                }
                else {
                    oxygenCurrent += oxygenOverRegenModifier;
                }
                if (oxygenCurrent < 0) {
                    ChangeHealth(oxygenCurrent);
                }
            }
            if (useWater) {
                waterCurrent += waterRegenModifier;
                if (waterCurrent < 0) {
                    ChangeHealth(waterCurrent);
                }
            }
        }
        UpdateEnergy();
        UpdateFulness();
        UpdateOxygen();
        UpdateWater();
        UpdateWarm();
    }

    /// <summary>
    /// Death is called only when time is not paused and playerController.isActive is true.
    /// </summary>
    public void UpdateHealth() {
        healthCurrent = Mathf.Clamp(healthCurrent, 0, healthMax);

        barHealth.SetCurrent((int)healthCurrent);

        if (healthCurrent <= 0 && Time.timeScale > 0 && playerController.isActive) {
            playerController.Death();
        }
    }
    public void UpdateEnergy() {
        energyCurrent = Mathf.Clamp(energyCurrent, 0, energyMax);

        barEnergy.SetCurrent((int)energyCurrent);
    }
    /// <summary>
    /// Below hungryModifier × fulnessMax (30% by default) the timer counts down. hungryTimer starts
    /// at 0, so the first message appears at once and then every hungryTime (20) seconds.
    /// </summary>
    public void UpdateFulness() {
        fulnessCurrent = Mathf.Clamp(fulnessCurrent, 0, fulnessMax);

        if (fulnessCurrent < hungryModifier * fulnessMax) {
            hungryTimer -= Time.fixedDeltaTime;
            if (hungryTimer <= 0) {
                GameController.Instance.lootJournal.AddText(hungryText, true);
                hungryTimer = hungryTime;
            }
        }

        barFulness.SetCurrent((int)fulnessCurrent);
    }
    /// <summary>
    /// Same pattern as hunger, with warmModifier (20% of warmmax) and warmTime.
    /// </summary>
    public void UpdateWarm() {  
        warmcurrent = Mathf.Clamp(warmcurrent, 0, warmmax);

        if (warmcurrent < warmModifier * warmmax) {
            warmTimer -= Time.fixedDeltaTime;
            if (warmTimer <= 0) {
                GameController.Instance.lootJournal.AddText(warmText, true);
                warmTimer = warmTime;
            }
        }

        barWarm.SetCurrent((int)warmcurrent);
    }
    public void UpdateOxygen() {
        oxygenCurrent = Mathf.Clamp(oxygenCurrent, 0, oxygenMax);

        barOxygen.SetCurrent((int)oxygenCurrent);
    }

    public void UpdateWater() {
        waterCurrent = Mathf.Clamp(waterCurrent, 0, waterMax);

        if (barWater != null) {
            barWater.SetCurrent((int)waterCurrent);
        }
    }

    /// <summary>
    /// A loss flashes red and a gain flashes green; 0 flashes nothing.
    /// </summary>
    public void ChangeHealth(float amount) {
        if (amount < 0) {
            redEffectAnimator.SetTrigger("AnimateRed");
        }
        else if (amount > 0) {
            redEffectAnimator.SetTrigger("AnimateGreen");
        }

        healthCurrent += amount;
        UpdateHealth();
    }

    public void ChangeEnergy(float amount) {
        if (useEnergy) {
            energyCurrent += amount;
            UpdateEnergy();
        }
    }
    /// <summary>
    /// Health takes damage only when a decrease drives the stat below zero, and it takes the whole
    /// amount. For example, fulness 1 with amount -3 becomes -2, deals 3 damage, then clamps to 0.
    /// </summary>
    public void ChangeFulness(float amount) {
        if (useFulness) {
            fulnessCurrent += amount;
            if (fulnessCurrent < 0 && amount < 0) {
                ChangeHealth(amount);
            }
            UpdateFulness();
        }
    }
    public void ChangeWarm(float amount) {
        if (useWarm) {
            warmcurrent += amount;
            if (warmcurrent < 0 && amount < 0) {
                ChangeHealth(amount);
            }
            UpdateWarm();
        }
    }
    public void ChangeOxygen(float amount) {
        if (useOxygen) {
            oxygenCurrent += amount;
            if (oxygenCurrent < 0 && amount < 0) {
                ChangeHealth(amount);
            }
            UpdateOxygen();
        }
    }
    public void ChangeWater(float amount) {
        if (useWater) {
            waterCurrent += amount;
            if (waterCurrent < 0 && amount < 0) {
                ChangeHealth(amount);
            }
            UpdateWater();
        }
    }
    /// <summary>
    /// Applies the deltas in this order; warmth is not included.
    /// </summary>
    public void ChangeStats(float health, float energy, float fulness, float oxygen, float water) {
        ChangeHealth(health);
        ChangeEnergy(energy);
        ChangeFulness(fulness);
        ChangeOxygen(oxygen);
        ChangeWater(water);
    }

    /// <summary>
    /// Only adds to the limits and to WarmResistance; current values are not raised here.
    /// </summary>
    public void ChangeMaxStats(float health, float energy, float warm, float warmCoaf) {
        healthMax += health;
        energyMax += energy;
        warmmax += warm;
        WarmResistance += warmCoaf;
    }

}
