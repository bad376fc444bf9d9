/*
 * Describes a loot source: what it gives, how many uses it has and, for random boxes, contents
 * rolled at start. Start also tags the object "Loot". LootCountDecrese disables or destroys the
 * source when its uses reach zero.
 */
using UnityEngine;

public class LootItem : MonoBehaviour {

    public CraftingIngredient[] whatToLoot = new CraftingIngredient[1];
    public int lootsCount = 1;
    public bool isFinite = true;
    public bool isBox = true;
    public int CurrenSize;
    public int MaxSize = 5;
    public bool isRandomBox;
    public int RandomPercent = 2;
    public SpawnItems spawnItems;

    public float slowRepeatRate = 1f;
    public bool hasRefreshingPeriod = true;
    public float refreshingPeriod = 5f;

    float refreshingTimer;

    void Start() {
        if ((isFinite)&&(isRandomBox))
        {
            // Random.Range with int bounds excludes the maximum, so a box gets 0 to 3 slots. A
            // slot where no roll succeeds keeps its default CraftingIngredient.
            whatToLoot = new CraftingIngredient[UnityEngine.Random.Range(0, 4)];
            for(int i = 0; i < whatToLoot.Length; i++)
            {
                whatToLoot[i] = new CraftingIngredient();
                foreach (var type in ItemsSetup.Instance.itemsDictionary.Keys)
                {
                    // Range(0, 100) gives 0 to 99, so RandomPercent 2 passes on 0, 1 or 2, a 3 in
                    // 100 chance per type. The first passing type whose usingType is None or Eat,
                    // and which is not ItemType.None, fills the slot with 1 or 2 units.
                    if (UnityEngine.Random.Range(0, 100) <= RandomPercent)
                    {
                        ItemStats st = ItemsSetup.Instance.itemsDictionary[type];
                        if (st.usingType == ItemUsingType.None || st.usingType == ItemUsingType.Eat)
                        {
                            if (st.type != ItemType.None)
                            {
                                whatToLoot[i].type = type;
                                whatToLoot[i].count = UnityEngine.Random.Range(1, 3);
                                break;
                            }
                        }
                    }
                }
            }
        }
        refreshingTimer = refreshingPeriod;
        if (lootsCount > 1 && hasRefreshingPeriod)
        {
            // Only sources with more than one use and a refresh period start the repeating
            // countdown.
            InvokeRepeating("SlowUpdate", slowRepeatRate, slowRepeatRate);
        }

        gameObject.tag = "Loot";

    }
    /// <summary>
    /// Counts down by slowRepeatRate on each call and restarts at refreshingPeriod when it reaches
    /// zero; with 5 and 1 it restarts on every fifth call.
    /// </summary>
    void SlowUpdate() {
        refreshingTimer -= slowRepeatRate;
        if (refreshingTimer <= 0) {
            refreshingTimer = refreshingPeriod;
        }
    }

	public void LootCountDecrese()
	{
		// Uses are counted down only when isFinite is false. At zero, spawnItems is switched off
		// if it is set; otherwise the object is destroyed.
		if(!isFinite)
        {
            lootsCount--;
			if(lootsCount <= 0 && spawnItems != null)
				spawnItems.SetActive(false);
			else if(lootsCount <= 0)
				Destroy(gameObject);
		}
	}
}
