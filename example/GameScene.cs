/*
 * Builds the "game" scene in code. Small factory helpers create GameObjects with their components,
 * and Build wires them into the player, camera, weapons, HUD, panels, game controller and world
 * objects. Prefabs are made first and registered with Host under paths such as UI/InventoryItem,
 * Bots/BotWolf or Builds/BBox, because later UI components keep references to them. Each component
 * is configured by assigning its fields directly after creation, so anything it points at must
 * already have been built earlier in the method. Objects made through Hidden are deactivated right
 * after creation, so they start switched off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;

// The scene "game", as the scene file would hold it: the objects, their components and field values,
// and blank placeholder prefabs for Resources.Load.
public static class GameScene
{
    /// <summary>
    /// Creates the object with all listed components at once. With a parent, it is attached with
    /// worldPositionStays false, so a child sits at its parent's origin until moved. A null parent
    /// leaves it at the scene root.
    /// </summary>
    static GameObject Make(string name, Transform parent, params Type[] types)
    {
        GameObject go = new GameObject(name, types);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// Typed shortcut for a single component: adds T and returns that component instead of the
    /// object, so callers can set its fields straight away.
    /// </summary>
    static T Make<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent, typeof(T)).GetComponent<T>();
    }

    /// <summary>
    /// Same as Make, but deactivates the object after its components are added, so it starts
    /// switched off. The panels, buttons and screens that begin hidden come from here.
    /// </summary>
    static GameObject Hidden(string name, Transform parent, params Type[] types)
    {
        GameObject go = Make(name, parent, types);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Creates a root object at a world position; x, y and z are world coordinates because there is
    /// no parent. A null tag leaves the default tag, so only objects that carry a tag such as Tree,
    /// Loot, Player or Water pass one.
    /// </summary>
    static GameObject Place(string name, float x, float y, float z, string tag, params Type[] types)
    {
        GameObject go = Make(name, null, types);
        go.transform.position = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>
    /// Adds a Text child and sets its string. The default empty text gives a label whose content is
    /// filled in later.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Make<Text>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>
    /// Creates a StatBar with two children: Indicator carries the Image and Back is bare.
    /// indicatorImage is the Image on BarIndicator, so both fields point at the same component.
    /// </summary>
    static StatBar Bar(string name, Transform parent)
    {
        StatBar bar = Make<StatBar>(name, parent);
        bar.BarIndicator = Make("Indicator", bar.transform, typeof(Image));
        bar.BarBack = Make("Back", bar.transform);
        bar.indicatorImage = bar.BarIndicator.GetComponent<Image>();
        return bar;
    }

    /// <summary>
    /// Creates an AudioSource on its own object. Without a parent it is a scene root, as sndTrap
    /// is.
    /// </summary>
    static AudioSource Sound(string name, Transform parent = null)
    {
        return Make<AudioSource>(name, parent);
    }

    /// <summary>
    /// Wraps Ingredients in a CraftingRecipe. The trees, stone, spring and bush below use it as
    /// their loot.
    /// </summary>
    static CraftingRecipe Loot(params object[] pairs)
    {
        return new CraftingRecipe { ingredients = Ingredients(pairs) };
    }

    /// <summary>
    /// Reads the arguments as alternating type and count: (Wood, 3, Stick, 1) gives two
    /// ingredients, 3 Wood and 1 Stick. An odd number of arguments throws on pairs[i + 1], and the
    /// casts need a boxed ItemType followed by a boxed int.
    /// </summary>
    static CraftingIngredient[] Ingredients(params object[] pairs)
    {
        List<CraftingIngredient> list = new List<CraftingIngredient>();
        for (int i = 0; i < pairs.Length; i += 2)
            list.Add(new CraftingIngredient { type = (ItemType)pairs[i], count = (int)pairs[i + 1] });
        return list.ToArray();
    }

    /// <summary>
    /// Slot prefab shared by the hot panel, backpack, box and backpack-box grids. It has an Icon
    /// image and a Count label as children and is registered as UI/InventoryItem.
    /// </summary>
    static InventoryItem ItemPrefab()
    {
        GameObject go = Make("InventoryItem", null, typeof(Image), typeof(Button), typeof(InventoryItem));
        Make("Icon", go.transform, typeof(Image));
        Label("Count", go.transform);
        Host.RegisterPrefab("UI/InventoryItem", go);
        return go.GetComponent<InventoryItem>();
    }

    /// <summary>
    /// Recipe entry registered as UI/RecipeItem. Its button and Name label are wired here, so the
    /// recipes window receives a ready entry.
    /// </summary>
    static GameObject RecipePrefab()
    {
        GameObject go = Make("RecipeItem", null, typeof(Image), typeof(Button), typeof(RecipeItem));
        RecipeItem item = go.GetComponent<RecipeItem>();
        item.button = go.GetComponent<Button>();
        item.text = Label("Name", go.transform);
        Host.RegisterPrefab("UI/RecipeItem", go);
        return go;
    }

    /// <summary>
    /// Ingredient line registered as UI/IngredientItem, with only its Count label wired.
    /// </summary>
    static GameObject IngredientPrefab()
    {
        GameObject go = Make("IngredientItem", null, typeof(IngredientItem));
        go.GetComponent<IngredientItem>().text = Label("Count", go.transform);
        Host.RegisterPrefab("UI/IngredientItem", go);
        return go;
    }

    /// <summary>
    /// Makes an animal prefab tagged Animal and registers it as Bots/ plus its name. Its Rigidbody
    /// has gravity off, the Model child gets the Animator, and the object itself is its attacking
    /// place. Every bot drops Meat. health sets HealthMax and scores sets Scores: BotBear gets 20
    /// and 100.
    /// </summary>
    static void BotPrefab(string name, BotType type, BotAggressiveness behaviour, int health, int scores)
    {
        GameObject go = Make(name, null, typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(BotController));
        go.tag = "Animal";
        go.GetComponent<Rigidbody>().useGravity = false;
        BotController bot = go.GetComponent<BotController>();
        bot.Type = type;
        bot.BehaviourType = behaviour;
        bot.HealthMax = health;
        bot.Scores = scores;
        bot.WithAnimation = true;
        bot.AnimationObject = Make("Model", go.transform, typeof(Animator));
        bot.AttackingPlace = go;
        bot.BonusItems = new[] { ItemType.Meat };
        // The health bar parts are children of HealthBar: a MeshRenderer named Bar, plus Indicator
        // and Back transforms.
        GameObject bar = Make("HealthBar", go.transform, typeof(BotHealthBar));
        BotHealthBar hb = bar.GetComponent<BotHealthBar>();
        hb.BarRenderer = Make<MeshRenderer>("Bar", bar.transform);
        hb.BarIndicatorTransform = Make("Indicator", bar.transform).transform;
        hb.BarBackTransform = Make("Back", bar.transform).transform;
        Host.RegisterPrefab("Bots/" + name, go);
    }

    // Every usable item's prefab: a blank mesh the building ghost shows, and what the piece does.
    static void BuildPrefabs()
    {
        // Walks every ItemType value and keeps only the buildable ones. Every kept type gets a
        // Builds/ prefab, whether or not it has a case in the switch.
        foreach (ItemType type in Enum.GetValues(typeof(ItemType)))
        {
            string name = type.ToString();
            // A type is kept if it is Campfire, ends in Seed, or starts with B followed by an
            // uppercase letter. BBox and BTableW pass; Berries (lowercase e after the B) and Bow
            // are skipped.
            if (type != ItemType.Campfire && !name.EndsWith("Seed") && !(name.Length > 1 && name[0] == 'B' && char.IsUpper(name[1]))) continue;
            // The MeshFilter gets a blank mesh named after the type. ReferenceOnMeshFilter points
            // at that same MeshFilter with a unit offset scale.
            GameObject go = Make(name, null, typeof(MeshFilter), typeof(ReferenceOnMeshFilter), typeof(BoxCollider));
            go.GetComponent<MeshFilter>().mesh = new Mesh { name = name };
            ReferenceOnMeshFilter reference = go.GetComponent<ReferenceOnMeshFilter>();
            reference.Mesh = go.GetComponent<MeshFilter>();
            reference.offsetScale = Vector3.one;
            // Kept types with no case here, such as the seeds, get only the mesh and the collider.
            switch (type)
            {
                case ItemType.BBox:
                    go.AddComponent<LootItem>();
                    break;
                case ItemType.BBed:
                    go.AddComponent<Sleeping>();
                    break;
                // The Campfire prefab cooks from the Foods list, the same setup as the Campfire
                // placed in the world below.
                case ItemType.Campfire:
                    CraftArea fire = go.AddComponent<CraftArea>();
                    fire.recList = RecipeList.Foods;
                    fire.cook = true;
                    break;
                case ItemType.BTableW:
                    go.AddComponent<CraftArea>().recList = RecipeList.Weapons;
                    break;
                case ItemType.BTableA:
                    go.AddComponent<CraftArea>().recList = RecipeList.Chemistry;
                    break;
                case ItemType.BTableB:
                    go.AddComponent<CraftArea>().recList = RecipeList.Buildings;
                    break;
                // The trap prefab is set up like the Trap placed in Build: gravity off and two jaw
                // transforms.
                case ItemType.BMetalTrap:
                    go.AddComponent<Rigidbody>().useGravity = false;
                    Trap trap = go.AddComponent<Trap>();
                    trap.p1 = Make("Jaw1", go.transform).transform;
                    trap.p2 = Make("Jaw2", go.transform).transform;
                    break;
            }
            // Registered under Builds/ plus the enum name, for example Builds/BBed.
            Host.RegisterPrefab("Builds/" + name, go);
        }
    }

    /// <summary>
    /// Assembles the whole scene in one pass, and the order matters. The HUD grids need itemPrefab,
    /// the recipe windows need the other prefabs, and the game controller takes the bars, panels
    /// and weapon controller built before it.
    /// </summary>
    public static void Build()
    {
        // Prefabs
        InventoryItem itemPrefab = ItemPrefab();
        GameObject recipePrefab = RecipePrefab();
        GameObject ingredientPrefab = IngredientPrefab();
        // The arguments are name, type, behaviour, health and scores. BotWolf, for example, is an
        // aggressive ground bot with 8 health worth 40 scores.
        BotPrefab("BotBoar", BotType.Ground, BotAggressiveness.Calm, 10, 50);
        BotPrefab("BotWolf", BotType.Ground, BotAggressiveness.Aggressive, 8, 40);
        BotPrefab("BotBear", BotType.Ground, BotAggressiveness.Aggressive, 20, 100);
        BotPrefab("BotFish", BotType.Fish, BotAggressiveness.Weak, 4, 20);
        BotPrefab("BotBird", BotType.Bird, BotAggressiveness.Weak, 3, 20);
        // Registers every buildable item prefab. No variable in this method keeps a reference to
        // them.
        BuildPrefabs();

        // World
        GameObject water = Place("WaterProDaytime", 0, 0, 0, "Water", typeof(BoxCollider));
        // The water is both tagged Water and put on the Water layer. UnderwaterCamera takes its
        // transform later.
        water.layer = LayerMask.NameToLayer("Water");

        // Player root at y = 1. The camera, footsteps and water sound are children of it.
        GameObject player = Place("FPSController", 0, 1, 0, "Player", typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource),
            typeof(FirstPersonController), typeof(PlayerController), typeof(TreeOptimizer));
        TreeOptimizer optimizer = player.GetComponent<TreeOptimizer>();
        optimizer.dist = 10000;
        optimizer.steps = 5;
        // FootSteps is a child of the player. Its WaterSound plays through a separate WaterSnd
        // source, also under the player.
        GameObject steps = Make("FootSteps", player.transform, typeof(BoxCollider), typeof(AudioSource), typeof(WaterSound));
        steps.GetComponent<WaterSound>().WaterAudioSource = Sound("WaterSnd", player.transform);

        // The main camera carries the weapon, underwater, blur, intro and animation components. It
        // sits 0.8 above the player root, so at world y 1.8 while the player is at y 1.
        GameObject cam = Make("FirstPersonCharacter", player.transform, typeof(Camera), typeof(UnderwaterCamera), typeof(WeaponController),
            typeof(BlurOptimized), typeof(Animator), typeof(PlayIntro));
        cam.tag = "MainCamera";
        cam.transform.localPosition = new Vector3(0, 0.8f, 0);
        UnderwaterCamera under = cam.GetComponent<UnderwaterCamera>();
        under.waterTrf = water.transform;
        // Rain and RainSnd are scene roots, not camera children. The underwater sound starts
        // hidden.
        under.rainPtcl = Make("Rain", null);
        under.rainSnd = Make("RainSnd", null, typeof(AudioSource));
        under.underWaterSnd = Hidden("UnderWaterSnd", null, typeof(AudioSource));
        // CreatorTarget sits 1.8 below and 3 ahead of the camera. With the player at y 1 and no
        // rotation, that puts it at world (0, 0, 3), at ground level in front of the player. The
        // Creator takes it as its target.
        GameObject target = Make("CreatorTarget", cam.transform);
        target.transform.localPosition = new Vector3(0, -1.8f, 3);

        WeaponController wc = cam.GetComponent<WeaponController>();
        // The melee trigger's collider starts disabled. WeaponTrigger points back at the weapon
        // controller, which also holds that collider.
        GameObject melee = Make("MeleeTrigger", cam.transform, typeof(BoxCollider), typeof(WeaponTrigger));
        melee.GetComponent<BoxCollider>().enabled = false;
        melee.GetComponent<WeaponTrigger>().weaponController = wc;
        wc.meleeTrigger = melee.GetComponent<BoxCollider>();
        GameObject weaponsRoot = Make("Weapons", cam.transform);
        List<Weapon> weapons = new List<Weapon>();
        // This order becomes the order of wc.weapons. FishingPole must stay last, because the pole
        // below is taken as the last entry.
        foreach (ItemType type in new[] { ItemType.Fists, ItemType.PickAxe, ItemType.Knife, ItemType.Club, ItemType.Axe, ItemType.Sword,
            ItemType.Spear, ItemType.Pistol, ItemType.Bow, ItemType.Rifle, ItemType.FishingPole })
        {
            // Each weapon is a hidden child named after its type, so all of them start inactive.
            Weapon w = Hidden(type.ToString(), weaponsRoot.transform, typeof(Weapon)).GetComponent<Weapon>();
            w.type = type;
            // Fists deal 2 damage; every other weapon deals 6.
            w.damage = type == ItemType.Fists ? 2 : 6;
            weapons.Add(w);
        }
        wc.weapons = weapons.ToArray();
        // Takes the last weapon, which is FishingPole given the list above.
        Weapon pole = weapons[weapons.Count - 1];
        // RodTip under the pole holds Fishing. It is wired to the pole weapon, the camera
        // transform and its own collider.
        GameObject tip = Make("RodTip", pole.transform, typeof(BoxCollider), typeof(Fishing));
        Fishing fishing = tip.GetComponent<Fishing>();
        fishing.fishingRodWeapon = pole;
        fishing.camtr = cam.transform;
        fishing.tipCollider = tip.GetComponent<BoxCollider>();

        // HUD
        GameObject canvas = Make("Canvas", null, typeof(Canvas));
        // One canvas holds the whole UI. TopBar holds the stat readouts and GameGUI the gameplay
        // controls.
        Transform ui = canvas.transform;
        GameObject hud = Make("TopBar", ui);
        GameObject gui = Make("GameGUI", ui);
        Make("Level", hud.transform, typeof(Text), typeof(TextLevel));
        Image xpBar = Make<Image>("XPBar", hud.transform);
        // The XP text's ind field is the XPBar image created just before it.
        Make("XP", hud.transform, typeof(Text), typeof(TextXP)).GetComponent<TextXP>().ind = xpBar;
        Make("Scores", hud.transform, typeof(Text), typeof(ScoresText));
        Make("InventoryCount", hud.transform, typeof(Text), typeof(invenotycount));
        // Stats gets five text labels, one for each readout field.
        UpdatePlayerStatsText stats = Make<UpdatePlayerStatsText>("Stats", hud.transform);
        stats.textHealth = Label("HealthText", stats.transform);
        stats.textFood = Label("FoodText", stats.transform);
        stats.textEnergy = Label("EnergyText", stats.transform);
        stats.textOxygen = Label("OxygenText", stats.transform);
        stats.textGold = Label("GoldText", stats.transform);
        // Six bars, each with Indicator and Back children. They are handed to PlayerData further
        // down.
        StatBar barHealth = Bar("HealthBar", hud.transform), barEnergy = Bar("EnergyBar", hud.transform), barFulness = Bar("FoodBar", hud.transform),
            barOxygen = Bar("OxygenBar", hud.transform), barWater = Bar("WaterBar", hud.transform), barWarm = Bar("WarmBar", hud.transform);
        LootJournal journal = Make<LootJournal>("Journal", gui.transform);
        Label("JournalText", journal.transform);
        GameObject playing = Make("PlayingPanel", gui.transform);
        // The hot panel, backpack, box and backpack-box grids all use the same InventoryItem
        // prefab, each with its own GridLayoutGroup.
        InventoryHotPanel hot = Make("HotPanel", playing.transform, typeof(GridLayoutGroup), typeof(InventoryHotPanel)).GetComponent<InventoryHotPanel>();
        hot.gridLayoutGroup = hot.GetComponent<GridLayoutGroup>();
        hot.itemPrefab = itemPrefab.gameObject;
        Make("btnAttack", playing.transform, typeof(Image), typeof(Button));
        // The loot and sleep buttons start hidden; the game controller receives both later.
        GameObject btnLoot = Hidden("btnLoot", playing.transform, typeof(Image), typeof(Button));
        GameObject btnSleep = Hidden("btnSleep", playing.transform, typeof(Image), typeof(Button));
        GameObject btnBoat = Make("btnBoatSkip", playing.transform, typeof(Image), typeof(BoatBtn));
        GameObject btnCreator = Make("btnCreator", playing.transform, typeof(Image), typeof(Button));
        GameObject slider = Make("BuildSlider", playing.transform, typeof(Slider));
        // ResourceBar's fill starts hidden, and ind is the Image on that fill.
        HealthBarResources resBar = Make<HealthBarResources>("ResourceBar", gui.transform);
        resBar.bar = Hidden("ResourceBarFill", resBar.transform, typeof(Image));
        resBar.ind = resBar.bar.GetComponent<Image>();
        resBar.text = Label("ResourceName", resBar.transform);
        Make("Scroll", gui.transform, typeof(Scrollbar), typeof(LateUpdateScale));
        Make("Centered", gui.transform, typeof(RectTransform), typeof(CreateOnAwake));
        // Phrase and Hint get their starting text here.
        Make("Phrase", gui.transform, typeof(Text), typeof(HistoryPhraseRemove)).GetComponent<Text>().text = "Find food before night";
        Make("Hint", gui.transform, typeof(Text), typeof(HideByTimer)).GetComponent<Text>().text = "Tap to attack";
        // FaderRed goes to WaterFX, and RedEffect's Animator goes to PlayerData below.
        FaderAlphaEffect faderRed = Make("FaderRed", ui, typeof(Image), typeof(FaderAlphaEffect)).GetComponent<FaderAlphaEffect>();
        Animator redEffect = Make<Animator>("RedEffect", ui);

        // The inventory panel starts hidden, so its grids, recipe windows and slot images stay
        // inactive until it is turned on.
        GameObject inventory = Hidden("InventoryPanel", ui);
        InventoryBackpack backpack = Make("Backpack", inventory.transform, typeof(GridLayoutGroup), typeof(InventoryBackpack)).GetComponent<InventoryBackpack>();
        backpack.gridLayoutGroup = backpack.GetComponent<GridLayoutGroup>();
        backpack.itemPrefab = itemPrefab.gameObject;
        InventoryEquipped equipped = Make("Equipped", inventory.transform, typeof(GridLayoutGroup), typeof(InventoryEquipped)).GetComponent<InventoryEquipped>();
        equipped.gridLayoutGroup = equipped.GetComponent<GridLayoutGroup>();
        // Recipes builds its entries from the recipe prefab into RecipeGrid. RecipeDetails builds
        // its entries from the ingredient prefab into IngredientGrid.
        RecipesWindow recipes = Make<RecipesWindow>("Recipes", inventory.transform);
        recipes.recipeItemPrefab = recipePrefab;
        recipes.recipesGridTrf = Make("RecipeGrid", recipes.transform).transform;
        RecipeDetails details = Make<RecipeDetails>("RecipeDetails", inventory.transform);
        details.recipeName = Label("RecipeName", details.transform);
        details.ingredientItemPrefab = ingredientPrefab;
        details.ingredientsGrid = Make("IngredientGrid", details.transform).transform;
        Make("btnCraft", details.transform, typeof(Image), typeof(Button));
        // CookButton starts hidden; the game controller holds it.
        GameObject cookButton = Hidden("CookButton", inventory.transform, typeof(Image), typeof(Button));
        // The five equipment slot images go to the game controller as Head, Body, Lags, Hands and
        // Steps.
        Image head = Make<Image>("HeadSlot", inventory.transform), body = Make<Image>("BodySlot", inventory.transform),
            lags = Make<Image>("LagsSlot", inventory.transform), hands = Make<Image>("HandsSlot", inventory.transform),
            feet = Make<Image>("StepsSlot", inventory.transform);

        // The box panel also starts hidden. It pairs the box grid with a second backpack grid.
        GameObject boxPanel = Hidden("BoxPanel", ui);
        Box_pack box = Make("BoxGrid", boxPanel.transform, typeof(GridLayoutGroup), typeof(Box_pack)).GetComponent<Box_pack>();
        box.gridLayoutGroup = box.GetComponent<GridLayoutGroup>();
        box.itemPrefab = itemPrefab.gameObject;
        InventoryBackpackBox backpackBox = Make("BackpackBoxGrid", boxPanel.transform, typeof(GridLayoutGroup), typeof(InventoryBackpackBox)).GetComponent<InventoryBackpackBox>();
        backpackBox.gridLayoutGroup = backpackBox.GetComponent<GridLayoutGroup>();
        backpackBox.itemPrefab = itemPrefab.gameObject;
        Make("BoxCount", boxPanel.transform, typeof(Text), typeof(boxcount));

        // Joystick has its own Canvas, and its Stick image becomes gc.joystickImage.
        GameObject joy = Make("Joystick", ui, typeof(Canvas));
        Image stick = Make<Image>("Stick", joy.transform);
        // The lose, win, intro and tutor screens start hidden. The lose screen's textToNewLife
        // label goes to the game controller.
        GameObject lose = Hidden("ScreenLose", ui);
        Text textToNewLife = Label("textToNewLife", lose.transform);
        GameObject win = Hidden("ScreenWin", ui);
        GameObject intro = Hidden("Intro", ui);
        Label("IntroText", intro.transform, "You woke up on an island");
        GameObject tutor = Hidden("Tutor", ui);
        Label("TutorText", tutor.transform, "Gather wood and stone, craft tools, stay warm and fed");
        // ShowHideUrls gets the tutor screen as its only menu entry, plus two hidden buttons.
        ShowHideUrls urls = Make<ShowHideUrls>("Urls", ui);
        urls.menu = new[] { tutor };
        urls.btn1 = Hidden("btnUrl1", ui, typeof(Button));
        urls.btn2 = Hidden("btnUrl2", ui, typeof(Button));
        // SaveText has its Text component disabled rather than its object deactivated, while
        // SaveBar's object is deactivated. Both start unseen.
        Text saveText = Label("SaveText", ui, "Saved");
        saveText.enabled = false;
        StatBar saveBar = Bar("SaveBar", ui);
        saveBar.gameObject.SetActive(false);
        GameObject sleepText = Hidden("SleepText", ui, typeof(Text));
        sleepText.GetComponent<Text>().text = "Sleeping...";
        // Both black faders start fully transparent.
        Image fader1 = Make<Image>("FaderBlack1", ui), fader2 = Make<Image>("FaderBlack2", ui);
        fader1.color = fader2.color = new Color(0, 0, 0, 0);
        GameObject map = Make("Map", ui);
        // Both map pieces start hidden; each is handed to a PartOfMap pickup below.
        GameObject mapPiece1 = Hidden("MapPiece1", map.transform, typeof(Image));
        GameObject mapPiece2 = Hidden("MapPiece2", map.transform, typeof(Image));
        Make("Marker", map.transform, typeof(RectTransform), typeof(MapaPosition));
        GameObject shop = Make("Shop", ui);
        // The inventory-full warning under Shop starts hidden and is given to BuyRes.
        GameObject sizeWarning = Hidden("InventorySizeWarning", shop.transform, typeof(Text));
        sizeWarning.GetComponent<Text>().text = "Inventory is full";

        // Game controller
        GameObject gco = Make("GameController", null, typeof(PlayerData), typeof(GameController), typeof(ItemsSetup), typeof(DataLoader), typeof(BuildSaver));
        // The controller, player data, items setup, data loader and build saver all share one
        // object.
        GameController gc = gco.GetComponent<GameController>();
        PlayerData pd = gco.GetComponent<PlayerData>();
        pd.underwaterCamera = under;
        pd.redEffectAnimator = redEffect;
        pd.wc = wc;
        // All six stat maximums are 100.
        pd.healthMax = pd.energyMax = pd.fulnessMax = pd.oxygenMax = pd.waterMax = pd.warmmax = 100;
        pd.barHealth = barHealth; pd.barEnergy = barEnergy; pd.barFulness = barFulness;
        pd.barOxygen = barOxygen; pd.barWater = barWater; pd.barWarm = barWarm;
        // The oxygen bar's object is also kept separately as goBarOxygen.
        pd.goBarOxygen = barOxygen.gameObject;
        // BuildSaver starts with 20 empty slots, all null.
        gco.GetComponent<BuildSaver>().builds = new Build[20];
        gc.buildsaver = gco.GetComponent<BuildSaver>();
        // The four sounds are children of the controller object.
        gc.sndEat = Sound("sndEat", gco.transform);
        gc.sndFry = Sound("sndFry", gco.transform);
        gc.SoundChopWood = Sound("SoundChopWood", gco.transform);
        gc.SoundChopStone = Sound("SoundChopStone", gco.transform);
        gc.scoresToNewLife = 100;
        gc.botMax = 10;
        gc.multiple = 1;
        gc.playerController = player.GetComponent<PlayerController>();
        gc.weaponController = wc;
        // The controller holds references to the screens, panels, buttons and slots built above,
        // which is why it is configured after the UI.
        gc.ScreenWin = win; gc.ScreenLose = lose; gc.ScreenGameGUI = gui;
        gc.tutor = tutor; gc.intro = intro; gc.joy = joy; gc.joystickImage = stick;
        gc.btnCreator = btnCreator; gc.Slider = slider; gc.btnLoot = btnLoot;
        gc.CookButton = cookButton; gc.textToNewLife = textToNewLife;
        gc.inventorypanel = inventory; gc.boxpanel = boxPanel; gc.plaingpanel = playing;
        gc.healthBarForResources = resBar;
        gc.lootJournal = journal;
        gc.savebar = saveBar; gc.save = saveText;
        gc.textSleeping = sleepText; gc.faderBlack1 = fader1; gc.faderBlack2 = fader2; gc.btnSleep = btnSleep;
        gc.Head = head; gc.Body = body; gc.Lags = lags; gc.Hands = hands; gc.Steps = feet;
        // The weapon controller also needs the playing and box panels, and the recipes window
        // needs PlayerData.
        wc.playingPanel = playing;
        wc.BoxPanel = boxPanel;
        recipes.pdata = pd;

        // DayNightSurvival is a root object and becomes the controller's daynight.
        DayNightSurvival dayNight = Make<DayNightSurvival>("DayNightSurvival", null);
        gc.daynight = dayNight;
        Make<LANRIDORFlurry>("LANRIDORFlurry", null);
        Make<GBNHZshow>("GBNHZshow", null);
        Make<LevelLoader>("LevelLoader", null);
        // sndTrap is a root AudioSource that nothing in this method keeps a reference to.
        Sound("sndTrap");
        // Creator gets the player transform and the CreatorTarget under the camera.
        Creator creator = Make("Creator", null, typeof(MeshFilter), typeof(Creator)).GetComponent<Creator>();
        creator.plrtr = player.transform;
        creator.target = target.transform;
        // WaterFX sits under the camera and uses the red fader from the HUD.
        WaterFX fx = Make<WaterFX>("WaterFX", cam.transform);
        fx.faderRed = faderRed;

        // Places
        Place("Tree1", 10, 0, 5, "Tree", typeof(BoxCollider), typeof(TreeController)).GetComponent<TreeController>().loot = Loot(ItemType.Wood, 3, ItemType.Stick, 1);
        // Tree1 just above gives 3 Wood and 1 Stick. Tree2 sits far off at x = 300 and gives only
        // 3 Wood.
        Place("Tree2", 300, 0, 0, "Tree", typeof(BoxCollider), typeof(TreeController)).GetComponent<TreeController>().loot = Loot(ItemType.Wood, 3);
        // Stone1 also uses TreeController and the Tree tag. It is non-destroyed, gives 2 Stone and
        // 1 Flint, and is worth 15 scores.
        TreeController stone = Place("Stone1", 12, 0, -4, "Tree", typeof(BoxCollider), typeof(TreeController)).GetComponent<TreeController>();
        stone.loot = Loot(ItemType.Stone, 2, ItemType.Flint, 1);
        stone.isNonDestroyed = true;
        stone.scores = 15;
        // Spring is a water source that gives 1 Water.
        TreeController spring = Place("Spring", 5, 0, 5, "Tree", typeof(BoxCollider), typeof(TreeController)).GetComponent<TreeController>();
        spring.isWater = true;
        spring.loot = Loot(ItemType.Water, 1);
        TreeController bush = Place("FlowerBush", 8, 0, 8, "Tree", typeof(BoxCollider), typeof(TreeController)).GetComponent<TreeController>();
        bush.loot = Loot(ItemType.Flower, 1);
        bush.isNonDestroyed = true;
        // Flower shares the bush's position and refers to it through treec.
        Flower flower = Place("Flower", 8, 0, 8, null, typeof(Flower)).GetComponent<Flower>();
        flower.treec = bush;
        flower.gethealthmax = 5;

        // Berries are neither finite nor a box, with lootsCount 2 and 2 Berries to loot.
        LootItem berries = Place("Berries", 3, 0, 0, "Loot", typeof(BoxCollider), typeof(LootItem)).GetComponent<LootItem>();
        berries.isFinite = false;
        berries.isBox = false;
        berries.lootsCount = 2;
        berries.whatToLoot = Ingredients(ItemType.Berries, 2);
        LootItem coconut = Place("Coconut", 4, 0, 2, "Loot", typeof(BoxCollider), typeof(LootItem)).GetComponent<LootItem>();
        coconut.isFinite = false;
        coconut.isBox = false;
        coconut.whatToLoot = Ingredients(ItemType.Coconut, 1);
        // CoconutSpawn sits on the coconut and holds that same object as itemGO, with a base timer
        // of 5 and a random modifier of 1.
        SpawnItems coconutSpawn = Place("CoconutSpawn", 4, 0, 2, null, typeof(SpawnItems)).GetComponent<SpawnItems>();
        coconutSpawn.itemGO = coconut.gameObject;
        coconutSpawn.respawnTimerBase = 5;
        coconutSpawn.randomModifier = 1;
        // Chest keeps isFinite and isBox at their defaults, with MaxSize 4 and loot of 2 Wood plus
        // 1 Rope.
        LootItem chest = Place("Chest", -3, 0, 0, "Loot", typeof(BoxCollider), typeof(LootItem)).GetComponent<LootItem>();
        chest.MaxSize = 4;
        chest.whatToLoot = Ingredients(ItemType.Wood, 2, ItemType.Rope, 1);
        Place("DeadFish", 2, 0, -2, null, typeof(FishItem));

        // The Sleeping component on the world Bed becomes gc.bbed.
        gc.bbed = Place("Bed", -5, 0, 5, null, typeof(BoxCollider), typeof(Sleeping)).GetComponent<Sleeping>();
        // Boat has gravity off on its Rigidbody.
        Boat boat = Place("Boat", 0, 0, 20, null, typeof(Rigidbody), typeof(BoxCollider), typeof(Boat)).GetComponent<Boat>();
        boat.GetComponent<Rigidbody>().useGravity = false;
        boat.speed = 50;
        boat.speedRot = 20;
        // Three spawn points, all with RandomInstancePercent 100. SpawnPoint at x = 90 holds up to
        // 3 bots. FishSpawnPoint sits at y = -6 and keeps its default Type. BirdSpawnPoint sets
        // Type to Bird.
        BotSpawnPoint spawn = Place("SpawnPoint", 90, 0, 0, null, typeof(MeshRenderer), typeof(MeshFilter), typeof(BotSpawnPoint)).GetComponent<BotSpawnPoint>();
        spawn.MaxBotsInSpawnPoint = 3;
        spawn.RandomInstancePercent = 100;
        Place("FishSpawnPoint", -300, -6, 0, null, typeof(BotSpawnPoint)).GetComponent<BotSpawnPoint>().RandomInstancePercent = 100;
        BotSpawnPoint birds = Place("BirdSpawnPoint", 0, 0, -300, null, typeof(BotSpawnPoint)).GetComponent<BotSpawnPoint>();
        birds.Type = BotType.Bird;
        birds.RandomInstancePercent = 100;
        // BotBorder and House are plain tagged colliders.
        Place("BotBorder", 0, 0, 0, "botBorder", typeof(BoxCollider));
        Place("House", -5, 0, 0, "House", typeof(BoxCollider));
        // The placed trap matches the BMetalTrap prefab: gravity off and two jaw children.
        Trap trap = Place("Trap", 6, 0, -6, null, typeof(Rigidbody), typeof(BoxCollider), typeof(Trap)).GetComponent<Trap>();
        trap.GetComponent<Rigidbody>().useGravity = false;
        trap.p1 = Make("Jaw1", trap.transform).transform;
        trap.p2 = Make("Jaw2", trap.transform).transform;
        // WeaponTable and Campfire are world craft areas: one uses the Weapons list, the other
        // Foods with cooking on.
        Place("WeaponTable", -8, 0, -8, null, typeof(BoxCollider), typeof(CraftArea)).GetComponent<CraftArea>().recList = RecipeList.Weapons;
        CraftArea campfire = Place("Campfire", -8, 0, 8, null, typeof(BoxCollider), typeof(CraftArea)).GetComponent<CraftArea>();
        campfire.recList = RecipeList.Foods;
        campfire.cook = true;
        // ColdZone sits at z = -40 with fTemperReg 1.
        Place("ColdZone", 0, 0, -40, null, typeof(BoxCollider), typeof(MeshRenderer), typeof(MeshFilter), typeof(ChangeTemperRegTrigger)).GetComponent<ChangeTemperRegTrigger>().fTemperReg = 1;

        // The two map parts are paired with the two hidden map pieces by index.
        GameObject[] pieces = { mapPiece1, mapPiece2 };
        GameObject[] parts = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Part i sits at x = 15 × (i + 1), so MapPart1 is at (15, 1, -15) and MapPart2 at (30,
            // 1, -15). iPart is 1-based while pieces is 0-based.
            PartOfMap part = Place("MapPart" + (i + 1), 15 * (i + 1), 1, -15, null, typeof(BoxCollider), typeof(PartOfMap)).GetComponent<PartOfMap>();
            part.iPart = i + 1;
            part.mapa = pieces[i];
            // Each light marker sits directly below its part at y = 0, and each part has its own
            // coin sound as a child.
            part.partmapa = Place("MapPartLight" + (i + 1), 15 * (i + 1), 0, -15, null);
            part.coin = Sound("sndCoin" + (i + 1), part.transform);
            parts[i] = part.gameObject;
        }
        // The controller gets both part objects in index order.
        gc.PMapa = parts;

        // One shop entry that sells 5 Wood for a cost of 20. It has its own icon, name, count and
        // cost labels, and shows the inventory-full warning.
        BuyRes buy = Make<BuyRes>("BuyWood", shop.transform);
        buy.gc = gc;
        buy.imgRes = Make<Image>("Icon", buy.transform);
        buy.txtRes = Label("Name", buy.transform);
        buy.txtCount = Label("Count", buy.transform);
        buy.txtCost = Label("Cost", buy.transform);
        buy.itemt = ItemType.Wood;
        buy.count = 5;
        buy.cost = 20;
        buy.txt = "Wood";
        buy.sp = new Sprite { name = "Wood" };
        buy.TextInventorySize = sizeWarning;
    }
}
