/*
 * Register gives both builders to SceneManager in order, so Menu and Game get build indices 0 and
 * 1. Engine calls a builder after clearing the previous scene's objects and wakes everything once
 * the builder returns, so nothing here calls Awake or Start itself. Each builder adds scripts on
 * objects named after their type and sets arrays and values by hand. It then calls Wire, which
 * fills only fields that are still null, so anything set before Wire is kept. Common adds the
 * scripts that both scenes share, and Vehicles makes the six car templates that stay outside the
 * scene.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The two scenes of the game, built from the real scripts as Unity's scene files would hold them:
/// "Menu" (build index 0) and "Game" (1). Objects are named after the fields that hold them, and
/// array elements as name[index]; a field's new object is a child of its script's object, so that
/// "Script/field" names it where two scripts have a field of the same name. Popups start at scale 0.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.AddScene("Menu", BuildMenu);
        SceneManager.AddScene("Game", BuildGame);
    }

    static void BuildMenu()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        Common();
        GameMenu menu = Add<GameMenu>();
        // Wire never fills arrays, so every array field is built here before Wire runs.
        // mDisplayCoins[0] and mDisplayCoins[1] are separate Text objects.
        menu.mDisplayCoins = Many<Text>("mDisplayCoins", 2);
        menu.mDisplayDiamonds = Many<Text>("mDisplayDiamonds", 2);
        // Wire creates loadingImg as a child of the GameMenu object. It is switched off so the
        // menu starts without it.
        Wire(menu).loadingImg.SetActive(false);
        Wire(Add<MenuHandler>());
        MenuButtonsHandler buttons = Add<MenuButtonsHandler>();
        buttons.FlareObj = Objs("FlareObj", 5);
        buttons.mButtonText = Many<Text>("mButtonText", 5);
        buttons.mNormalColor = Color.white;
        buttons.mHighlightColor = new Color(1, 0.8f, 0, 1);
        Wire(Add<CustomSplashScreenHandler>());
        Wire(Add<InternetConnectionHandler>());

        LevelSelectionHandler levels = Add<LevelSelectionHandler>();
        levels.mLevelLocks = Objs("mLevelLocks", 40);
        levels.mLevelSkulls = Objs("mLevelSkulls", 41);
        // Every skull slot gets three inactive children, Skull0 to Skull2. The slot array has one
        // more entry than the lock array.
        foreach (GameObject slot in levels.mLevelSkulls)
            for (int i = 0; i < 3; i++) Obj("Skull" + i, slot.transform).SetActive(false);
        Wire(levels);

        PlayerSelectionHandler vehicles = Add<PlayerSelectionHandler>();
        vehicles.mVehicles = Vehicles();
        vehicles.mVehicleNames = Objs("mVehicleNames", 6);
        // Prices are indexed by vehicle. Vehicle 0 costs nothing, which matches GameData, where
        // vehicle 0 reads as owned without any saved key.
        vehicles.mVehiclePrices = new int[] { 0, 5000, 10000, 20000, 35000, 50000 };
        vehicles.mVehicleSpecificationValues = Objs<Image>("mVehicleSpecificationValues", 4);
        vehicles.mSelectVehicleButtons = Objs<RawImage>("mSelectVehicleButtons", 6);
        Wire(vehicles);

        Wire(Add<OptionsHandler>());
        Wire(Add<AudioManager>());
        Wire(Add<StatsHandler>());
        CreditsHandler credits = Add<CreditsHandler>();
        // The field holds the object itself, and its anchored position is set through the
        // RectTransform that Obj<T> added. The credits start at y 800.
        credits.mContent = Obj<RectTransform>("mContent");
        credits.mContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 800);
        Wire(credits);
        Wire(Add<GameResetHandler>());
        Wire(Add<RateUsHandler>());
        Wire(Add<AdditionalContentHandler>());
        GameCenterServicesManager services = Add<GameCenterServicesManager>();
        // The handler's Wire creates its popup object, and the services script is given that same
        // object, so both scripts refer to one popup. Wire returns the script, so the field can be
        // read in one expression.
        services.LeaderboardsNotReadyPopup = Wire(Add<LeaderboardsNotReadyHandler>()).LeaderboardsNotReadyPopup;
        services.AchievementsNotReadyPopup = Wire(Add<AchievementsNotReadyHandler>()).AchievementssNotReadyPopup;
    }

    static void BuildGame()
    {
        // The game scene uses the car asset's camera, whose Awake sets RCC_Camera.mInstance, in
        // place of a plain Camera.
        Add<RCC_Camera>();
        Common();
        GameManager manager = Add<GameManager>();
        manager.mDisplayCoins = Many<Text>("mDisplayCoins", 2);
        manager.mDisplayDiamonds = Many<Text>("mDisplayDiamonds", 2);
        Wire(manager).loadingImg.SetActive(false);
        Add<GameProgress>().mMaxTimer = 90;
        // The save-me script is wired before LevelManager so that its popup exists when it is
        // handed to the level further down.
        SaveMeHandler saveMe = Wire(Add<SaveMeHandler>());

        LevelManager level = Add<LevelManager>();
        level.mPlayers = Vehicles();
        level.mStages = Objs("mStages", 40);
        level.mCheckpoints = Objs("mCheckpoints", 40);
        level.mInstantiatePositions = Objs("mInstantiatePositions", 40);
        for (int i = 0; i < 40; i++)
        {
            // Stage i sits 1000 units along x, with its spawn point 10 units and its checkpoint
            // 500 units along z. For stage 3 that gives (3000,0,0), (3000,0,10) and (3000,0,500).
            level.mStages[i].transform.position = new Vector3(1000 * i, 0, 0);
            level.mInstantiatePositions[i].transform.position = new Vector3(1000 * i, 0, 10);
            level.mCheckpoints[i].transform.position = new Vector3(1000 * i, 0, 500);
        }
        level.mTutorialInstructions = Objs("mTutorialInstructions", 2);
        foreach (GameObject instruction in level.mTutorialInstructions) instruction.SetActive(false);
        // Setting this before Wire makes Wire keep the save-me popup here instead of making a
        // second object.
        level.savemePopUpG = saveMe.mSavemePopup;
        // Wire creates TutorialStage, and it starts inactive.
        Wire(level).TutorialStage.SetActive(false);
        // TutorialInstantiatePoint also comes from Wire, so this line must come after it. The
        // tutorial spawn is at x -1000, away from all 40 stages.
        level.TutorialInstantiatePoint.transform.position = new Vector3(-1000, 0, 10);

        LevelCompletedHandler completed = Add<LevelCompletedHandler>();
        // The AudioSource goes on the handler's own object, not on a child made by Wire.
        completed.gameObject.AddComponent<AudioSource>();
        completed.mStarObj = Objs("mStarObj", 3);
        foreach (GameObject star in completed.mStarObj) star.SetActive(false);
        Wire(completed);
        Wire(Add<LevelFailedHandler>()).gameObject.AddComponent<AudioSource>();
        Add<ShowAd>();

        // What the vehicle can touch: an obstacle and the three kinds of trigger, found by tag.
        GameObject obstacle = new GameObject("Obstacle") { tag = "Obstacle" };
        // The crash command finds this object by the tag Obstacle and sends OnCollisionEnter to
        // both it and the player.
        obstacle.AddComponent<Collider>();
        obstacle.AddComponent<CarCrash>();
        foreach (string tag in new[] { "Checkpoint", "Destination", "TutorialDestination" })
            new GameObject(tag).AddComponent<Collider>().tag = tag;
    }

    /// <summary>The scripts that both scenes hold.</summary>
    static void Common()
    {
        Add<GoogleMobileAdsDemoScript>();
        ShopHandler shop = Add<ShopHandler>();
        shop.CoinContent = Obj<RectTransform>("CoinContent");
        shop.DiamondContent = Obj<RectTransform>("DiamondContent");
        shop.mCoinsButton = Obj<RawImage>("mCoinsButton");
        shop.mDiamondsButton = Obj<RawImage>("mDiamondsButton");
        shop.mPackagesButton = Obj<RawImage>("mPackagesButton");
        Wire(shop);
        Wire(Add<UnityAdsManager>());
        Wire(Add<TipsHandler>());
    }

    /// <summary>The six vehicles: templates kept out of the scene, cloned when a script spawns one.</summary>
    static GameObject[] Vehicles()
    {
        GameObject[] vehicles = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Each template is tagged Player and carries the controller and collision scripts,
            // with an inactive _ParticleSystems child.
            GameObject car = new GameObject("Vehicle" + i) { tag = "Player" };
            car.AddComponent<RCC_CarControllerV3>();
            car.AddComponent<PlayerCollisions>();
            Obj("_ParticleSystems", car.transform).SetActive(false);
            // Prefab takes the template and its children out of Engine's object list, so they are
            // never woken or updated. Only clones made by Instantiate take part in the scene.
            vehicles[i] = Engine.Prefab(car);
        }
        return vehicles;
    }

    /// <summary>Popups are the objects named so; a scale of 1 shows one and 0 hides it.</summary>
    public static bool IsPopup(string name)
    {
        // The test ignores case and matches anywhere in the name, so both mSavemePopup and
        // LeaderboardsNotReadyPopup count.
        return name.ToLower().Contains("popup");
    }

    static T Add<T>() where T : Component
    {
        // The object takes the script type's name, so Find can reach a field's object as
        // "TypeName/field".
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    static GameObject Obj(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        // Any popup made here starts at scale 0, so it is listed as closed until a script scales
        // it up.
        if (IsPopup(name)) go.transform.localScale = Vector3.zero;
        return go;
    }

    static GameObject[] Objs(string name, int count)
    {
        GameObject[] objs = new GameObject[count];
        // Element i is named name[i], so Find("mStages[3]") reaches the fourth one. Array elements
        // get no parent.
        for (int i = 0; i < count; i++) objs[i] = Obj(name + "[" + i + "]");
        return objs;
    }

    /// <summary>An object that carries a component the scripts fetch with GetComponent.</summary>
    static GameObject Obj<T>(string name) where T : Component
    {
        GameObject go = Obj(name);
        go.AddComponent<T>();
        return go;
    }

    static GameObject[] Objs<T>(string name, int count) where T : Component
    {
        GameObject[] objs = Objs(name, count);
        foreach (GameObject go in objs) go.AddComponent<T>();
        return objs;
    }

    static T[] Many<T>(string name, int count) where T : Component
    {
        // This is for fields typed as component arrays. The objects are made, and their T
        // components are returned in the same order.
        return System.Array.ConvertAll(Objs<T>(name, count), go => go.GetComponent<T>());
    }

    /// <summary>Fills the script's empty object, component and texture fields with new ones named after the field.</summary>
    static T Wire<T>(T script) where T : Component
    {
        // Only public instance fields are considered, including public fields that a script
        // inherits.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // A field that is already set, by hand or by the script's own initializer when
            // AddComponent created it, is left alone.
            if (f.GetValue(script) != null) continue;
            // A GameObject field gets a child of the script's object named after the field. A
            // Texture field gets a Texture of that name. A field of any Component type gets such a
            // child carrying that component. Other field types, arrays included, stay as they are.
            if (f.FieldType == typeof(GameObject)) f.SetValue(script, Obj(f.Name, script.transform));
            else if (f.FieldType == typeof(Texture)) f.SetValue(script, new Texture(f.Name));
            else if (f.FieldType.IsSubclassOf(typeof(Component))) f.SetValue(script, Obj(f.Name, script.transform).AddComponent(f.FieldType));
        }
        return script;
    }
}
