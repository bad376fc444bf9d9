/*
 * Runs the player-side game loop of a Unity scene and exposes it through a lazily found singleton.
 * Start grants and equips fists, may open the intro, then rebuilds progress from PlayerPrefs: XP
 * and level, day time, item counts under "item" plus the enum number, player position and worn
 * clothing slots. SaveAllItems writes the same keys. Every inventory change goes through
 * LootTheItem or ConsumeItem, which update the backpack, hot panel and recipe windows together and
 * set canloot so crafting, cooking and box looting know whether the gain fitted. Pausing,
 * world-object placement through the Creator, police aggression and the delayed reload after
 * Replay are also driven from here.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;


// Игровая логика
// Интерфейсы (инвентарь, крафт и т.д.)
// Логика лута
// Логика создания структур
// Логика сохранений/загрузок игры
// Логика ботов

[RequireComponent(typeof(PlayerData))]
public class GameController : MonoBehaviour 
{
	//GameController singleton field.
	private static GameController _instance;
	//Field for storing GameController singleton value. Use Instance property instead.
    [Header("Звуки")]
    public AudioSource sndEat; //звук еды
    public AudioSource sndFry; //звук приготовления пищи

    [Header("Список ботов")]
    public List<Collider> botsInRange;
    /// <summary>
    /// The list below holds the loot trigger colliders the player is inside. ProcessLoot fills and
    /// empties it. It may hold null or inactive colliders, which LootTheItem skips and then clears.
    /// </summary>
    [Header("Список объектов")]
    public  List<Collider> lootsInRange;

    [Header("Параметры игрока")]
    public int scores; //очки игрока
    public int playerXP; //опыт игрока
    public int playerLVL; //уровень игрока
    /// <summary>
    /// This is a cumulative XP total, not a per-level amount, at which PlayerXPAdd raises the
    /// level. It equals (int)(L*sqrt(L))*75 for level L.
    /// </summary>
    public int playerXPtogetLVL; //сколько нужно XP для перехода на следующий уровень
    /// <summary>
    /// Uses the same formula for the level below, e.g. 75 at level 2 and 0 at level 1. It is set
    /// alongside playerXPtogetLVL and not read in this class.
    /// </summary>
    public int playerXPtogetLVLprev; //xp для перехода с предыдущего уровня на текущий
    [HideInInspector]
    public Transform pltr; //позиция игрока
    public int scoresToNewLife; //сколько особых очков нужно, чтобы возродиться
    public PlayerController playerController;
    public WeaponController weaponController;
    public PlayerData playerData;

    //Dictionary holding all GameObjects for every slot
    public Dictionary<Slot, ItemType> Slots = new Dictionary<Slot, ItemType>();

    private Dictionary<Slot, bool> _Slots;

    [Header("Параметры ботов")]
    public int botMax; //максимум ботов
    public int botNum; //сколько уже ботов
    public int botCounter; //Счетчик появления ботов для показывания экранов

    [Header("GUI")]
	//Link to screen object.
    public GameObject ScreenWin;
    public GameObject ScreenLose;
    public GameObject ScreenGameGUI;
    public GameObject tutor;
    public GameObject intro;
    public GameObject joy;
    public UnityEngine.UI.Image joystickImage;
    //Link to building objects
    public GameObject btnCreator; //button cancel building ghost
	public GameObject Slider; //building ghost rotational slider
    public GameObject btnLoot;
    private bool tutorOpened = false; //is tutor opened?

    public GameObject CookButton; //button to cook friedmeat
    public bool canCook = false; //can we cook?
    public UnityEngine.UI.Text textToNewLife; //respawn text
    public GameObject[] PMapa; //map parts
    public GameObject inventorypanel;
    public GameObject boxpanel;
    public GameObject plaingpanel;

    //Items to build
    [Header("Объекты для крафта")]
	public GameObject fireplacePrefab;
    public GameObject bTable;
    public GameObject bTableM;
    public GameObject bTableS;
    public GameObject bFloor;
    public GameObject bWall;
    public GameObject bWallWW;
    public GameObject bWallWD;
    public GameObject bStair;
    public GameObject bSunflower;
    public GameObject bCarrot;
    public GameObject bCorn;
    public GameObject bBed;
    public GameObject bBox;
    public GameObject bRoof;
    public GameObject bTorch;
    public GameObject bTableW;
    public GameObject bTableA;
    public GameObject bTableB;
    public GameObject bMetalTrap;

    public Creator creator;
    public BuildSaver buildsaver;
    private Transform creatorTr;

    public HealthBarResources healthBarForResources;

    [Header("Сообщения")]
    //Journal
    public LootJournal lootJournal;
    public StatBar savebar; //Save progress bar controller
    public UnityEngine.UI.Text save;
    /// <summary>
    /// Holds the result of the latest LootTheItem(ItemType) call: true when the item fitted. Cook
    /// and CraftItem read it to decide whether to take the inputs.
    /// </summary>
    public bool canloot;

    [Header("Сон")]
    //Sleep
    public DayNightSurvival daynight; //День/ночь
    public GameObject textSleeping; //Установка текста сна
    public UnityEngine.UI.Image faderBlack1; //Спрайты затемнения
    public UnityEngine.UI.Image faderBlack2; //Спрайты затемнения
    public GameObject btnSleep; //Кнопка сна
    public Sleeping bbed; //Контроллер сна

    [Header("Полиция")]
    //police
    public int status = 0; //Статус преступника
    public int agression = 0; //Агрессия игрока
    /// <summary>
    /// Threshold factor: AgreessionControl raises status while agression exceeds multiple*status.
    /// </summary>
    public float multiple; //Коэффициет изменения статуса
    /// <summary>
    /// AgreessionControl treats values below 1 as the condition both for starting to hide and for
    /// running the hide countdown.
    /// </summary>
    public float aggroCount = 0; //Счетчик агра(проверяет, присутствует ли игрок по близости)
    public bool hide = false;
    /// <summary>
    /// Seconds left before aggression and status reset. AgreessionControl sets it to 10 whenever
    /// status is 0, so the 15 here holds only until the first call.
    /// </summary>
    public float time2hide = 15;

    public GameObject explosion;

    [Header("Одежда")]
    //add for change friedsource on gui
    public UnityEngine.UI.Image Head;
    public UnityEngine.UI.Image Body;
    public UnityEngine.UI.Image Lags;
    public UnityEngine.UI.Image Hands;
    public UnityEngine.UI.Image Steps;

    [Header("Звуки")]
    //sound
    public AudioSource SoundChopWood; //Звук рубки
    public AudioSource SoundChopStone; //Звук разбивания

    //Size (width) of one cube in building ghost-grid. FloorWood.size.x is divided by this variable to get grids size
    public float fbGridSize = 2.72f;

    //Format of text that would be displayed in Journal on item loot
    public string lootPhraseFormat = "You picked up a {0}";

    public static GameController Instance
	{
		get
		{
			//Check if _instance is null
			if(_instance == null)
			{
				//Try to find GameController on the scene
				_instance = FindObjectOfType<GameController>();
				
				//If GameController was not found, create new one
				if(_instance == null)
				{
					//Create new game object
					GameObject container = new GameObject("GameController");
					//Add GameController component and instantiate _instance field
					_instance = container.AddComponent<GameController>();
				}
			}
			return _instance;
		}
	}
	//if any method was called but _instance is NULL then _instance being searched
	//if yet _instance wasn`t found then new instance would be created

    private GameObject go; //объект, который будем создавать

    private float ktk;
    private float ktk2;
    /// <summary>
    /// Ground hit found by the downward raycast in CreateItem. CreateObject reads its point to
    /// place the new instance, so the raycast must happen first.
    /// </summary>
    private RaycastHit hitInfo;

    /// <summary>
    /// Counts calls and shows GBNHZshow on every fourth one: the counter goes 1, 2, 3, 4, then 4
    /// &gt; 3 resets it to 0 and calls Show. An object with exactly that name must exist, since
    /// GameObject.Find returns null otherwise.
    /// </summary>
    public void AddBotCounter() //добавление счетчика, от которого зависит, когда будут появляться тексты ботов
    {
        botCounter++;
        if (botCounter > 3)
        {
            botCounter = 0;
            GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().Show();
        }
    }

    //Функция кнопки сна
    public void BtnSleep()
    {
        bbed.Sleeeep();
    }

    /// <summary>
    /// XP is cumulative and never reset, so thresholds grow as (int)(L*sqrt(L))*75: 75 for level 1,
    /// 150 for level 2 (2.83 truncated to 2), 375 for level 3 (5.19 to 5), 600 for level 4. For
    /// example, XP 70 plus 10 gives 80 ≥ 75, so the level becomes 2 with threshold 150 and previous
    /// 75. At most one level is gained per call, even if x crosses several thresholds.
    /// </summary>
    public void PlayerXPAdd(int x) //добавить XP игроку
    {
        playerXP += x;
        if (playerXP >= playerXPtogetLVL)
        {
            playerLVL++;
                playerXPtogetLVL = (int)(playerLVL * Mathf.Sqrt(playerLVL)) * 75;
                playerXPtogetLVLprev = (int)((playerLVL -1) * Mathf.Sqrt(playerLVL-1)) * 75;

            // Reports the new level through the component on the object found by name as
            // LANRIDORFlurry.
            GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventNameKeyVal("Reach XP Level", "Reach XP Level", "Level "+playerLVL.ToString());
        }
    }

    /// <summary>
    /// Grants one of each listed type and two YBody. Each goes through LootTheItem, so each is
    /// subject to the inventory-size limit and produces a journal message.
    /// </summary>
    public void AddItems()
    {
        LootTheItem(ItemType.Wood);
        LootTheItem(ItemType.Stone);
        LootTheItem(ItemType.Iron);
        LootTheItem(ItemType.Flower);
        LootTheItem(ItemType.Bottle);
        LootTheItem(ItemType.Campfire);
        LootTheItem(ItemType.AnimalSkin);
        LootTheItem(ItemType.Charcoal);
        LootTheItem(ItemType.Flint);
        LootTheItem(ItemType.Fiber);
        LootTheItem(ItemType.Stick);
        LootTheItem(ItemType.Rope);
        LootTheItem(ItemType.Nail);
        LootTheItem(ItemType.FirstAidAdd);
        LootTheItem(ItemType.YBody);
        LootTheItem(ItemType.YBody);
        LootTheItem(ItemType.YHands);
        Debug.Log("<color=green>AddItems Ok...</color>");
    }

    public void LoadAllItems()
    {
        //Load max stats
        playerXP = PlayerPrefs.HasKey("playerXP") ? PlayerPrefs.GetInt("playerXP") : 0;
        // Missing keys fall back to a fresh game: level 1, which gives threshold 75 and previous
        // 0.
        playerLVL = PlayerPrefs.HasKey("playerLVL") ? PlayerPrefs.GetInt("playerLVL") : 1;
        playerXPtogetLVL = (int)(playerLVL * Mathf.Sqrt(playerLVL)) * 75;
        playerXPtogetLVLprev = (int)((playerLVL - 1) * Mathf.Sqrt(playerLVL-1)) * 75;
        scores = PlayerPrefs.HasKey("scores") ? PlayerPrefs.GetInt("scores") : 0;

        // Written straight to the daynight field, while SaveAllItems reads the time from the
        // object named DayNightSurvival. Both must be the same component for the day time to
        // round-trip.
        daynight.time = PlayerPrefs.HasKey("daytime") ? PlayerPrefs.GetFloat("daytime") : 0;

        //Load all items
        foreach (ItemType type in System.Enum.GetValues(typeof(ItemType)))
        {
            // Each type is topped up to its saved count by LoadItem, so the backpack must already
            // hold whatever Start granted before this.
            LoadItem(type);
        }

        //Load player position
        if (PlayerPrefs.HasKey("PPX") && PlayerPrefs.HasKey("PPY") && PlayerPrefs.HasKey("PPZ") &&
            PlayerPrefs.HasKey("PRX") && PlayerPrefs.HasKey("PRY") && PlayerPrefs.HasKey("PRZ"))
        {
            // Position and rotation were stored as truncated ints. The player is placed one unit
            // above the saved point.
            Vector3 pos = new Vector3(PlayerPrefs.GetInt("PPX"), PlayerPrefs.GetInt("PPY"), PlayerPrefs.GetInt("PPZ"));
            Vector3 rot = new Vector3(PlayerPrefs.GetInt("PRX"), PlayerPrefs.GetInt("PRY"), PlayerPrefs.GetInt("PRZ"));

            GameObject.Find("FPSController").transform.position = pos + new Vector3(0,1,0);
            GameObject.Find("FPSController").transform.rotation = Quaternion.Euler(rot);
        }

        foreach (Slot slot in System.Enum.GetValues(typeof(Slot)))
        {
            if (PlayerPrefs.HasKey(slot.ToString()))
            {
                // The stored string goes to ItemsSetup.Instance.GetType, and the result becomes
                // the slot's item type. Dictionary.Add throws on an existing key, so these slots
                // must not already be in Slots. Only Wear adds to it elsewhere in this class.
                Slots.Add(slot, ItemsSetup.Instance.GetType(PlayerPrefs.GetString(slot.ToString())));
            }
        }

        foreach (ItemType type in Slots.Values)
        {
            // Reapplies each worn item's sprite and max-stat bonus without consuming anything from
            // the backpack.
            LoadWear(type);
        }

        // Recomputed as the number of distinct stacks, since LootTheItem counts a slot only when a
        // new type first enters.
        playerData.InventorySize = InventoryBackpack.Instance.itemsDictionary.Count;

        Debug.Log("<color=green>LoadAllItems Ok...</color>"); //просто сообщение, что все ОК
    }

    /// <summary>
    /// Writes every key that LoadAllItems reads, using the same names, so a save followed by a load
    /// restores the same state apart from truncated coordinates.
    /// </summary>
    public void SaveAllItems() //сохранить все в файл
    {
        Vector3 pos = GameObject.Find("FPSController").transform.position;
        Vector3 rot = GameObject.Find("FPSController").transform.rotation.eulerAngles;

        // The casts drop fractions, so 12.9 is saved as 12. LoadAllItems reads the values back
        // with GetInt.
        PlayerPrefs.SetInt("PPX", (int)pos.x);
        PlayerPrefs.SetInt("PPY", (int)pos.y);
        PlayerPrefs.SetInt("PPZ", (int)pos.z);

        PlayerPrefs.SetInt("PRX", (int)rot.x);
        PlayerPrefs.SetInt("PRY", (int)rot.y);
        PlayerPrefs.SetInt("PRZ", (int)rot.z);

        PlayerPrefs.SetInt("scores", scores);
        PlayerPrefs.SetInt("playerXP", playerXP);
        PlayerPrefs.SetInt("playerLVL", playerLVL);

        // The component is looked up by object name on every save, so an object called
        // DayNightSurvival must be in the scene.
        PlayerPrefs.SetFloat("daytime", GameObject.Find("DayNightSurvival").GetComponent<DayNightSurvival>().time);


        //Save all items
        foreach (ItemType type in System.Enum.GetValues(typeof(ItemType)))
        {
            SaveItem(type);
        }

        // Only occupied slots are written. A slot never worn keeps whatever key it had until
        // Replay deletes it.
        foreach (Slot slot in Slots.Keys)
        {
            PlayerPrefs.SetString(slot.ToString(), Slots[slot].ToString());
        }


        Debug.Log("<color=green>SaveAllItems Ok...</color>");
    }

    /// <summary>
    /// Hides the save text and progress bar 4 seconds after the coroutine starts. WaitForSeconds
    /// uses scaled time, so the wait does not advance while SetPause holds timeScale at 0.
    /// </summary>
    public IEnumerator offsave() //обновить таблички сохранения
    {
        yield return new WaitForSeconds(4);
        save.enabled = false;
        savebar.gameObject.SetActive(false);
        
    }

    #region PrivateMethods
    //Save count of different item type
    private void SaveItem(ItemType it)
    {
        // Writes 0 for absent or empty stacks, so a count saved earlier is overwritten rather than
        // restored on the next load.
        if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(it) && InventoryBackpack.Instance.itemsDictionary[it].count > 0)
        {
            PlayerPrefs.SetInt("item" + ((int)it).ToString(), InventoryBackpack.Instance.itemsDictionary[it].count);
        }
        else
        {
            PlayerPrefs.SetInt("item" + ((int)it).ToString(), 0);
        }
    }

    private void LoadItem(ItemType it) //загрузить стак итемов в инвентарь из файла
    {
        int count = PlayerPrefs.HasKey("item" + ((int)it).ToString()) ? PlayerPrefs.GetInt("item" + ((int)it).ToString()) : 0;
        int held = InventoryBackpack.Instance.itemsDictionary.ContainsKey(it) ? InventoryBackpack.Instance.itemsDictionary[it].count : 0;

        // Loots only the difference between the saved and the held count, so stacks granted
        // earlier, such as the fists from LoadStartingLoots, are not doubled. For example, saved 3
        // and held 1 loots twice. If held already exceeds saved, nothing is removed.
        for (int i = held; i < count; i++)
        {
            LootTheItem(it);
        }
    }
    #endregion

    /// <summary>
    /// Spends scoresToNewLife scores to restore full health, unfreeze time, show the joystick,
    /// reactivate the player and close the lose screen. With too few scores nothing happens.
    /// </summary>
    public void NewLife() //возрождение за очки
    {
        Debug.Log("QWE");
        if (scores >= scoresToNewLife) //если хватает очков
        {
            scores -= scoresToNewLife; //отнимаем очки
            playerController.playerData.healthCurrent = playerController.playerData.healthMax; //хп делаем здоровым как поросенок
            ShowJOY(); //включаем джойстик
            Time.timeScale = 1f;
            playerController.isActive = true; //делаем полклассом активным - двигаться будет может
            ScreenLose.SetActive(false); //выключаем экран смерти
            Debug.Log("RELOAD");
            GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventNameKeyVal("Use Ressurection", "Use Ressurection","Use Ressurection");
        }
    }

    public void AddEnergy(int x)
    {
        playerData.energyCurrent += x;
    }

    public void Cook() //готовим
    {
        // Requires a Meat stack with at least one item and canCook set.
        if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.Meat) && InventoryBackpack.Instance.itemsDictionary[ItemType.Meat].count > 0 && canCook == true)
        {
            // FriedMeat is looted first, and canloot then shows whether it fitted. Meat is
            // consumed only in that case, so it is kept when the fried meat is refused.
            LootTheItem(ItemType.FriedMeat);
            if (canloot) ConsumeItem(ItemType.Meat);

            weaponController.CloseInventory();
            sndFry.Play();
        }
    }

    //Consume all items from CraftingRecipe and LootsResult item
    public void CraftItem(CraftingRecipe craftingRecipe)
    {
        // The result goes in first, as in Cook. Ingredients are then consumed, one ConsumeItem
        // call per unit, only if canloot shows the result was accepted. Presence is not checked
        // here: ConsumeItem returns false and changes nothing for an empty stack.
        LootTheItem(craftingRecipe.resultItem);

        if (canloot)
        {
            foreach (CraftingIngredient ingredient in craftingRecipe.ingredients)
            {
                for (int i = 0; i < ingredient.count; i++)
                {
                    ConsumeItem(ingredient.type);
                }
            }
        }
    }

    /// <summary>
    /// The int is cast to ItemType, then the use is reported through the LANRIDORFlurry object
    /// before the world object is created.
    /// </summary>
    public void UseItem(int type) //используем тип итема
    {
        GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventKeyVal("Use Item", ((ItemType)type).ToString());

        CreateItem((ItemType)type); //создаем объект в мире
    }

    #region WorldCreation
    //Create world object with quaternion (rotation) and GameObject as arguments
    private GameObject CreateObject(ItemType it, GameObject go, Quaternion q, Vector3 voffset, bool isBuild = false, int type = -1)
    {
        // The isBuild argument is replaced by whether a prefab was given. Inside this method, the
        // go parameter hides the go field.
        if(go != null)
        {
            isBuild = true;
            // Spawned at the raycast hit plus one unit along the player's facing, using the
            // prefab's own rotation. It is handed to creator.UpdateObj2 before q overrides the
            // rotation below.
            go = (GameObject)Instantiate(go, hitInfo.point + playerController.transform.forward, go.transform.rotation);
            creator.UpdateObj2(go);
        }
        else
        {
            isBuild = false;
        }

        go.transform.rotation = q;

        //building object ghosting
        if (isBuild)
        {
            // Moved to y = -1000 right after spawning. With type ≥ 0 it also becomes creator.obj
            // together with its item type, and the cancel button and rotation slider are shown by
            // setting their scale to 1.
            go.transform.position = new Vector3(0, -1000, 0);
            if (type >= 0)
            {
                creator.obj = go;
                btnCreator.transform.localScale = new Vector3(1, 1, 1);
                Slider.transform.localScale = new Vector3(1, 1, 1);
                creator.objtype = it;
            }
        }
        else
        {
            // Items without a prefab are consumed here. Items with a prefab stay in the inventory
            // at this point.
            ConsumeItem(it);
           
        }
        
        weaponController.CloseInventory();
        return go;
    }
    #endregion

    /// <summary>
    /// Runs each frame from Update. Status climbs one step per call while agression &gt;
    /// multiple*status, up to 5. Example with multiple 10 and agression 25: status goes 0→1 (25
    /// &gt; 0), 1→2 (25 &gt; 10), 2→3 (25 &gt; 20), then stops since 25 ≤ 30.
    /// </summary>
    public void AgreessionControl() //управление агрессией игрока и режимом полиции
    {
        if ((agression > multiple* status) && status < 5)
        {
            status++;
        }
        if (status > 0)
        {
            // Hiding starts only while aggroCount is below 1. Once set, hide stays true until
            // status returns to 0.
            if (aggroCount < 1)
            {
                hide = true;
            }
        }
        else
        {
            hide = false;
            time2hide = 10;
        }

        if ((hide == true) && (aggroCount < 1))
        {
            // The countdown uses scaled time, so it stops while paused. It also halts, without
            // resetting, while aggroCount is 1 or more. When it runs out, both counters reset, and
            // the next call sees status 0 and restores hide to false and time2hide to 10.
            if (time2hide > 0)
            {
                time2hide -= Time.deltaTime;
            }
            else
            {
                agression = 0;
                status = 0;
            }
        }
    }
   
    public void CreateItem(ItemType type) //создание итема
    {
        // The dictionary indexer throws KeyNotFoundException for a type ItemsSetup does not list.
        ItemStats item = ItemsSetup.Instance.itemsDictionary[type];

        // Casts straight down from the player and fills hitInfo for CreateObject. With nothing
        // below, nothing is created or consumed. Passing type 1 makes the spawned object the
        // Creator's object.
        if (Physics.Raycast(playerController.transform.position, Vector3.down, out hitInfo))
        {
            CreateObject(item.type, item.prefab, item.prefab.transform.rotation, new Vector3(0, 0, 0), true, 1);
        }
    }

    //Process loot trigger-collider collisions
    public void ProcessLoot(Collider other, bool isEnter)
    { 
        // Computed before the list changes. On enter the button shows; on exit it stays only if
        // another non-null collider remains. For example, with triggers A and B in the list,
        // leaving A keeps the button because B remains.
        btnLoot.SetActive(isEnter || lootsInRange.Any(l => l != null && l != other)); //если под ним лут, то кнопка лутания появляется    
        if (isEnter)
        {
            // Both add and remove check membership, so each collider appears at most once and
            // repeated enter or exit events change nothing.
            if (!lootsInRange.Contains(other))
            {
                lootsInRange.Add(other);
            }
        }
        else
        {
            if (lootsInRange.Contains(other))
            {
                lootsInRange.Remove(other);
            }
        }
    }

    //Case1: Loot object that is chosen by LINQ
    //Case2: Loot object that was stored in lootsInRange
    //Case3: If no objects were stored in lootsInRange (removes button)
    public void LootTheItem()
    {
        // Only colliders that still exist and are active count. FirstOrDefault takes the
        // earliest-entered of them, since ProcessLoot appends in enter order.
        if(lootsInRange.Where(l => l != null && l.gameObject.activeInHierarchy).Count() > 0) //something is under player for lootion
        {
            LootItem li;
			Collider col = lootsInRange.Where(l => l != null && l.gameObject.activeInHierarchy).FirstOrDefault();

            // A collider without a LootItem does nothing here and leaves the button as it is.
            li = col.GetComponent<LootItem>();

            if (li != null)
            {
                // Non-finite loot: every ingredient is granted count times at once, the game
                // resumes and the source's loot counter drops. The button then hides even if more
                // loot is in range.
                if (!li.isFinite) //не просто обычный кусок лута (топливо, дерево, камень)
                {
                    weaponController.playingPanel.SetActive(true);
                    foreach (CraftingIngredient ingredient in li.whatToLoot) //добавление лута игроку
                    {
                        for (int i = 0; i < ingredient.count; i++)
                        {
                            LootTheItem(ingredient.type);
                        }
                    }
                    SetPause(false);
                    li.LootCountDecrese(); //счетчик лута уменьшаем
                
                        btnLoot.SetActive(false);
                }
                else
                {

                    // Finite loot pauses the game and opens the box panel. A box fills the box
                    // inventory from whatToLoot; any other object grants its contents directly
                    // while the game stays paused on that panel.
                    SetPause(true);
                    weaponController.BoxPanel.SetActive(true);
                    weaponController.playingPanel.SetActive(false);

                    if (li.isBox)
                    {  
                        Loot2backpack(li);                       
                    }
                    else
                    {
                        foreach (CraftingIngredient ingredient in li.whatToLoot) //лутание объекта
                        {
                            for (int i = 0; i < ingredient.count; i++)
                            {
                                 LootTheItem(ingredient.type);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // With nothing usable left, the button hides and the list is emptied, which also drops
            // destroyed or inactive colliders.
            btnLoot.SetActive(false);
            lootsInRange.Clear();
        }

    }

    /// <summary>
    /// Opens a box. Box_pack receives the source LootItem and its capacity, and
    /// InventoryBackpackBox gathers its items. Then whatToLoot is split into parallel type and
    /// count arrays, where index i matches ingredient i.
    /// </summary>
    public void Loot2backpack(LootItem item)//открытие инвентаря коробок
    {
        Box_pack.Instance.loot = item;
        Box_pack.Instance.MaxSize = item.MaxSize;
        Box_pack.Instance.CurrentSize = item.CurrenSize;

        InventoryBackpackBox.Instance.GatherAllitem();

        ItemType[] type = new ItemType[item.whatToLoot.Length];
        int[] count = new int[item.whatToLoot.Length];

        for (int i = 0; i < item.whatToLoot.Length; i++)
        {
            type[i] = item.whatToLoot[i].type;
            count[i] = item.whatToLoot[i].count;
        }

        

        Loot2backpack(type, count);
    }

    /// <summary>
    /// The grid layout is enabled before the counts change, so new entries are arranged by the
    /// grid.
    /// </summary>
    public void Loot2backpack(ItemType[] type, int[] count)
    {
        Box_pack.Instance.gridLayoutGroup.enabled = true;

        Box_pack.Instance.UpdateItemCount(type, count);
    }

    /// <summary>
    /// Closes a box. It first snapshots what Box_pack holds, in enum order, and writes it back into
    /// the source LootItem's whatToLoot. Then it removes every type known to ItemsSetup from both
    /// box inventories. The snapshot must come first, because the removal empties the dictionary it
    /// reads.
    /// </summary>
    public void poot2backpack() 
    {
        List<ItemType> type = new List<ItemType>();
        List<int> count = new List<int>();
        foreach (ItemType type2 in System.Enum.GetValues(typeof(ItemType)))
        {
            if (Box_pack.Instance.itemsDictionary.ContainsKey(type2)) {
               
                type.Add(type2);
                count.Add(Box_pack.Instance.itemsDictionary[type2].count);
            }
            
        }

        poot2backpack(type, count);

        foreach (ItemType type2 in ItemsSetup.Instance.itemsDictionary.Keys)
        {
            Box_pack.Instance.RemoveItem(type2, true);
        }
        foreach (ItemType type2 in ItemsSetup.Instance.itemsDictionary.Keys)
        {
            InventoryBackpackBox.Instance.RemoveItem(type2, true);
        }

    }

    /// <summary>
    /// Replaces the whole whatToLoot array, so types no longer in Box_pack are dropped from the
    /// box. count must have at least as many entries as type, paired by index. For example, Wood
    /// and Stone with counts 5 and 2 become Wood×5 and Stone×2.
    /// </summary>
    public void poot2backpack(List<ItemType> type, List<int> count)
    {
        Box_pack.Instance.loot.whatToLoot = new CraftingIngredient[type.Count];

        for(int i = 0; i < type.Count; i++) 
        {
                Box_pack.Instance.loot.whatToLoot[i] = new CraftingIngredient();
                Box_pack.Instance.loot.whatToLoot[i].type = type[i];
                Box_pack.Instance.loot.whatToLoot[i].count = count[i];
        }
        

    }


    /// <summary>
    /// Adds the items one at a time, so a zero or negative count adds nothing. Afterwards, canloot
    /// reflects only the last attempt.
    /// </summary>
    public void LootTheItem(ItemType itemType, int count)
    {
        for (int i = 0; i < count; i++)
        {
            LootTheItem(itemType);
        }
    }
    /// <summary>
    /// A new type takes one inventory slot while InventorySize &lt; InventoryMaxSize; a type
    /// already held always stacks, whatever the limit. Example with max 10 and size 10: a new type
    /// is refused with "Can`t loot" and canloot false, while one more Wood on an existing stack
    /// still becomes count + 1.
    /// </summary>
    public void LootTheItem(ItemType type) //непосредственное добавление итема в инвентарь
    {
        InventoryBackpack.Instance.gridLayoutGroup.enabled = true;//включаем сетку, иначе итемы накладываются друг на друга

        int count = 0;
        
        if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(type))
        {
            count = InventoryBackpack.Instance.itemsDictionary[type].count + 1;
            canloot = true;
        }
        else if (playerData.InventorySize < playerData.InventoryMaxSize)
        {
            Instance.playerData.InventorySize++;
            Instance.canloot = true;
            count = 1;
        }
        else
        {
            lootJournal.AddText("Can`t loot", true);            
            Instance.canloot = false;
            count = 0;
        }
        
        if (canloot)
        {
            // All four views receive the new absolute count rather than a delta, which keeps them
            // in step.
            InventoryBackpack.Instance.UpdateItemCount(type, count);
            InventoryHotPanel.Instance.UpdateItemCount(type, count);
            RecipeDetails.Instance.UpdateCount();
            RecipesWindow.Instance.UpdateAvailability();

            // The item's display name from ItemsSetup fills {0} in lootPhraseFormat.
            lootJournal.AddText(String.Format(lootPhraseFormat, ItemsSetup.Instance.itemsDictionary[type].itemName), true);
        }
    }

    public void UpdateItems()
    {
    }

    /// <summary>
    /// Takes one unit and returns whether it could; on false nothing is changed. The hot panel
    /// receives the count minus one, computed before RemoveItem, while the backpack changes through
    /// RemoveItem itself.
    /// </summary>
    public bool ConsumeItem(ItemType type) //потребить итем из инвентаря
    {
        if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(type) && InventoryBackpack.Instance.itemsDictionary[type].count > 0)
        {
            int count = InventoryBackpack.Instance.itemsDictionary[type].count;
            count--;
            InventoryBackpack.Instance.RemoveItem(type);
            InventoryHotPanel.Instance.UpdateItemCount(type, count);
            RecipeDetails.Instance.UpdateCount();
            RecipesWindow.Instance.UpdateAvailability();
            return true;
        }
        return false;
    }

    public void Equip(ItemType type) //одеть
    {
        // The indexer throws if the type is not in the backpack, which is why LoadStartingLoots
        // loots Fists before equipping them. The equipped entry is a new Instantiate copy of the
        // backpack item, whose parentInventory points back to the backpack.
        InventoryItem baseItem = InventoryBackpack.Instance.itemsDictionary[type];
        InventoryItem instanceItem = Instantiate<InventoryItem>(baseItem);
        instanceItem.parentInventory = InventoryBackpack.Instance;
        InventoryEquipped.Instance.AddItem(instanceItem);
        weaponController.ChangeWeaponTo(type);
    }

    public void Eat(ItemType type) // съесть итем из инвентаря
    {
        ItemStats item = ItemsSetup.Instance.itemsDictionary[type]; //берем тип итема
        // Only FoodStats items are eaten, and stats change only when a unit was actually consumed.
        if (item is FoodStats)
        {
            FoodStats food = item as FoodStats; //ну он же еда

            if (ConsumeItem(type))
            {
                playerData.ChangeStats(food.healingAmount, food.energyAmount, food.fulnessAmount, food.oxygenAmount, food.waterAmount);
                sndEat.Play();
            }
        }
    }

    /// <summary>
    /// Shows the clothing's inventory sprite in the GUI image for its slot. A slot without a case
    /// leaves every image unchanged.
    /// </summary>
    public void UpdateWear(ClothesStats clothes)
    {
        //Change item image on render
        switch (clothes.slot)
        {
            case Slot.head:                    
                Head.sprite = clothes.inventoryItemSprite;
                break;
            case Slot.body:
                Body.sprite = clothes.inventoryItemSprite;
                break;
            case Slot.hand:
                Hands.sprite = clothes.inventoryItemSprite;
                break;
            case Slot.lags:
                Lags.sprite = clothes.inventoryItemSprite;
                break;
            case Slot.steps:
                Steps.sprite = clothes.inventoryItemSprite;
                break;
        }
    }

    public void Wear(ItemType type)
    {
        ItemStats item = ItemsSetup.Instance.itemsDictionary[type];

        if (item is ClothesStats)
        {
            ClothesStats clothes = item as ClothesStats;
            // Each slot holds one item, so wearing into an occupied slot does nothing and the item
            // is kept. Otherwise one unit is consumed first, then the slot is recorded, the sprite
            // shown and the max stats raised. Nothing is applied when consumption fails.
            if (!Slots.ContainsKey(clothes.slot))
            {
                if (ConsumeItem(type))
                {
                    Slots.Add(clothes.slot, type);

                    UpdateWear(clothes);

                    playerData.ChangeMaxStats(clothes.AddHealth, clothes.AddEnergy, clothes.AddWarm, clothes.WarmCoaf);
                }
            }
        }
    }

    /// <summary>
    /// Called by LoadAllItems for each slot restored into Slots. It reapplies the sprite and
    /// max-stat bonus, like Wear, but consumes no item.
    /// </summary>
    public void LoadWear(ItemType type)
    {
        ItemStats item = ItemsSetup.Instance.itemsDictionary[type];

        if (item is ClothesStats)
        {
            ClothesStats clothes = item as ClothesStats;
            if (Slots.ContainsKey(clothes.slot))
            {
                UpdateWear(clothes);

                playerData.ChangeMaxStats(clothes.AddHealth, clothes.AddEnergy, clothes.AddWarm, clothes.WarmCoaf);
            }
        }
    }

    /// <summary>
    /// Pause runs opposite to the intro. With on, time runs, the game GUI is hidden and the
    /// joystick's first child becomes transparent. With off, the game pauses, the GUI returns and
    /// that child is opaque again.
    /// </summary>
    public void SwitchIntro(bool on) //включить туториал (вводный урок)
    {
        SetPause(!on);
        ScreenGameGUI.SetActive(!on);
        intro.SetActive(on);

        Color f = Color.white;
        if(on)
        {
            f.a = 0;
        }
        else
        {
            f.a = 1;
        }

        joy.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = f;
    }

    /// <summary>
    /// The "tutor" key works as a once-only flag. On the first call, the tutorial shows, time
    /// pauses and the key is written; later calls only resume play.
    /// </summary>
    public void OpenTutor()
    {
        tutorOpened = PlayerPrefs.HasKey("tutor");
        if (tutorOpened)
        {
            SetPause(false);
        }
        else
        {
            tutor.SetActive(true); //включить туториалку
            SetPause(true);

            tutorOpened = true;
            PlayerPrefs.SetString("tutor", "true");
        }
    }

    public void HideJOY()
    {
        joy.GetComponent<Canvas>().enabled = false;
        joystickImage.enabled = false;
    }

    public void ShowJOY()
    {
        joy.GetComponent<Canvas>().enabled = true;
        joystickImage.enabled = true;
    }

    /// <summary>
    /// Setting "tutor_" to 1 stops Start from calling this again on later loads.
    /// </summary>
    public void LoadMission() //загрузить вводный урок
    {
        SwitchIntro(true);
        PlayerPrefs.SetInt("tutor_", 1);
    }

    /// <summary>
    /// The money value is saved before leaving. timeScale is reset because SetPause may have left
    /// it at 0.
    /// </summary>
    public void LoadMenu() //загрузить меню(назад в главное меню)
    {
        PlayerPrefs.SetInt("money", playerController.money);
        Application.LoadLevel("menu");
        Time.timeScale = 1;
    }

    /// <summary>
    /// Wipes saved progress, then writes "tutor" so OpenTutor only resumes play on the next run,
    /// and sets "t" to 1. Finally it arms reloadScene, so Update reloads the game scene about 0.7
    /// seconds later.
    /// </summary>
    public void Replay() //начать заново
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.DeleteKey("PPX");
        PlayerPrefs.DeleteKey("PPY");
        PlayerPrefs.DeleteKey("PPZ");
        PlayerPrefs.DeleteKey("PRX");
        PlayerPrefs.DeleteKey("PRY");
        PlayerPrefs.DeleteKey("PRZ");
        PlayerPrefs.DeleteKey("L1PX");
        PlayerPrefs.DeleteKey("L1PY");
        PlayerPrefs.DeleteKey("L1PZ");
        PlayerPrefs.DeleteKey("L1RX");
        PlayerPrefs.DeleteKey("L1RY");
        PlayerPrefs.DeleteKey("L1RZ");
        PlayerPrefs.DeleteKey("L2PX");
        PlayerPrefs.DeleteKey("L2PY");
        PlayerPrefs.DeleteKey("L2PZ");
        PlayerPrefs.DeleteKey("L2RX");
        PlayerPrefs.DeleteKey("L2RY");
        PlayerPrefs.DeleteKey("L2RZ");
        PlayerPrefs.DeleteKey("L3PX");
        PlayerPrefs.DeleteKey("L3PY");
        PlayerPrefs.DeleteKey("L3PZ");
        PlayerPrefs.DeleteKey("L3RX");
        PlayerPrefs.DeleteKey("L3RY");
        PlayerPrefs.DeleteKey("L3RZ");
        PlayerPrefs.DeleteKey("L4PX");
        PlayerPrefs.DeleteKey("L4PY");
        PlayerPrefs.DeleteKey("L4PZ");
        PlayerPrefs.DeleteKey("L4RX");
        PlayerPrefs.DeleteKey("L4RY");
        PlayerPrefs.DeleteKey("L4RZ");
        PlayerPrefs.DeleteKey("L5PX");
        PlayerPrefs.DeleteKey("L5PY");
        PlayerPrefs.DeleteKey("L5PZ");
        PlayerPrefs.DeleteKey("L5RX");
        PlayerPrefs.DeleteKey("L5RY");
        PlayerPrefs.DeleteKey("L5RZ");
        PlayerPrefs.DeleteKey("scores");
        PlayerPrefs.DeleteKey("playerXP");
        PlayerPrefs.DeleteKey("playerLVL");
        PlayerPrefs.DeleteKey("Health");
        PlayerPrefs.DeleteKey("Energy");
        PlayerPrefs.DeleteKey("Fullnes");
        PlayerPrefs.DeleteKey("Warm");
        foreach (ItemType type in InventoryBackpack.Instance.itemsDictionary.Keys)
        {
            ClearItem(type);
        }
        foreach (Slot slot in Slots.Keys)
        {
            PlayerPrefs.DeleteKey(slot.ToString());
        }
        PlayerPrefs.SetString("tutor", "true");
        Debug.Log("DELETOOL");
        PlayerPrefs.SetInt("t", 1);
        reloadScene = true;
    }

    private void ClearItem(ItemType it)
    {
        PlayerPrefs.DeleteKey("item" + ((int)it).ToString());
    }

    //Set World mode (pause or play)
    public void SetPause(bool on)
    {
        // Pausing freezes scaled time, marks the state and hides the joystick. Playing restores
        // all three and also hides the save text.
        if (on)
        {
            Time.timeScale = 0;
            playerData.gameState = GameState.Pause;
            HideJOY();
        }
        else
        {
            Time.timeScale = 1;
            playerData.gameState = GameState.Play;
            save.enabled = false;
            ShowJOY();
        }
    }

    /// <summary>
    /// True only when doMakeBots is set and botNum is below botMax. botNum is not changed here.
    /// </summary>
    public bool CanMakeBot()
    {
        return doMakeBots && botNum < botMax;
    }

    //Remove map parts thats already looted
    private void LoadPartsOfMap()
    {
        // Keys are one-based: "Mapa3" hides PMapa[2]. Parts without a key keep their scene state.
        for (int i = 0; i < PMapa.Length; i++)
        {
            if (PlayerPrefs.HasKey("Mapa" + (i + 1).ToString()))
            {
                PMapa[i].SetActive(false);
            }
        }
    }

    private void LoadStartingLoots()
    {
        // Runs on every start, before LoadAllItems, so the saved Fists count is topped up rather
        // than doubled.
        LootTheItem(ItemType.Fists);
        Equip(ItemType.Fists);
    }

    #region BotMakerRegion
    private bool doMakeBots = false; //switch: can we make bots?
    #endregion

    //Scene reload timer started by Replay
    private bool reloadScene = false;
    private float reloadTimer = 0;

    private void Awake()
    {
        // RequireComponent guarantees the PlayerData, which is shared with playerController, so
        // playerController must already be assigned in the Inspector. FPSController and Creator
        // are found by exact name and must be in the scene.
        playerData = GetComponent<PlayerData>();
        playerController.playerData = playerData;

    	pltr = GameObject.Find("FPSController").GetComponent<Transform>();

        creator = GameObject.Find("Creator").GetComponent<Creator>();
        creatorTr = GameObject.Find("Creator").GetComponent<Transform>();
    }

    /// <summary>
    /// Called on first scene enter
    /// </summary>
    private void Start()
    {
        //Add wear for first start
        LoadStartingLoots();

        //Show starting tutor block
        if (PlayerPrefs.GetInt("tutor_", 0) == 0)
        {
            // The intro shows only while "tutor_" is 0 or missing.
            LoadMission();
        }

        //Load stats
        LoadAllItems();

        LoadPartsOfMap();
    }

    private void FixedUpdate()
    {
        playerData.UpdateStats();

        if(Input.GetKeyDown(KeyCode.P))
        {
            scores += 1000000;
        }
    }

    /// <summary>
    /// Called every frame
    /// </summary>
    private void Update()
    {
        //switch aggro status
        AgreessionControl();

        if (reloadScene == true)
        {
            // The timer uses unscaled time, so the reload happens even while paused. Past 0.7
            // seconds, the game scene loads, timeScale returns to 1 and the flag clears.
            reloadTimer += Time.unscaledDeltaTime;
            if (reloadTimer > 0.7f)
            {
                Application.LoadLevel("game");
                Time.timeScale = 1;
                reloadScene = false;
            }
        }

    }
}
