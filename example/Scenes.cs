/*
 * Builds the objects of the game's three scenes and wires their scripts' public fields to one
 * another, and Register hands each build method to EngineHost under its scene name. Every build
 * goes through Make, At and Clips. GamePlayScene sets up a start point for each level, with that
 * level's prey in a row ahead of it, and one enemy lion off to the side. Levels are counted by the
 * tags on the prey's map icons. Missions, Targets, ObjectiveTags and Counts are indexed by level
 * number and hold ten entries each, so they must stay in step.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's three scenes, as the host builds them: the objects that their scripts look up through
/// public fields, names and tags. Art is a blank placeholder.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// One text for each level, by level number. SelectionSeen makes one mission image and one
    /// level button for each entry, so this length sets how many level buttons there are.
    /// </summary>
    public static readonly string[] Missions =
    {
        "Kill four zebras", "Kill three rhinos", "Kill all bears", "Find your family in the cave",
        "Go outside the cave and find the kid tiger", "Back home with your partner and the kid tiger",
        "Bring some food for the family", "Kill all rabbits", "Kill all boars", "Kill all sheep",
    };

    // Each level's target: its name for LionController, the tag it counts by, and how many there are.
    static readonly string[] Targets = { "ZEBRA", "RHINOCEROS", "BEAR", "PIG", "STAG", "ELEPHANT", "HIPPOPOTAMUS", "RABBIT", "BOAR", "SHEEP" };
    /// <summary>
    /// These tags go on each prey's MapIcon child, not on the prey itself, which is always tagged
    /// Animal.
    /// </summary>
    static readonly string[] ObjectiveTags = { "zebra", "rhino", "bear", "pig", "stag", "elephant", "hippo", "rabbit", "boar", "sheep" };
    /// <summary>
    /// The number of prey made for each level: level 0 gets 4 zebras, levels 3 to 6 get one animal
    /// each.
    /// </summary>
    static readonly int[] Counts = { 4, 3, 2, 1, 1, 1, 1, 2, 2, 2 };

    public static void Register()
    {
        EngineHost.Register("MainMenu", MainMenu);
        EngineHost.Register("SelectionSeen", SelectionSeen);
        EngineHost.Register("GamePlayScene", GamePlayScene);
    }

    /// <summary>
    /// The parent is set before the active state. Objects made with active false, such as the
    /// panels and Ads, start hidden until a script activates them.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        if (parent != null) made.transform.parent = parent.transform;
        made.SetActive(active);
        return made;
    }

    static GameObject At(GameObject made, Vector3 position)
    {
        made.transform.position = position;
        return made;
    }

    /// <summary>
    /// Takes the clips as name and length pairs, so an odd number of strings throws at i + 1.
    /// Lengths are read in the invariant culture, so ("Run", "0.8") gives a Run clip of 0.8 seconds
    /// on any locale.
    /// </summary>
    static Animation Clips(GameObject owner, params string[] namesAndLengths)
    {
        var animation = owner.AddComponent<Animation>();
        for (int i = 0; i < namesAndLengths.Length; i += 2) animation.AddClip(namesAndLengths[i], float.Parse(namesAndLengths[i + 1], CultureInfo.InvariantCulture));
        return animation;
    }

    public static void MainMenu()
    {
        Make("AdInitializer").AddComponent<AdInitializer>();
        var menu = Make("MainMenu").AddComponent<MainMenuButtons>();
        // RateButton and RateUsDialogue are children of the menu object, so a typed command on
        // either name reaches MainMenuButtons through the parent chain that Program.Tap walks.
        menu.RatusButton = Make("RateButton", menu.gameObject);
        menu.ads = Make("Ads", null, false);
        Make("RateUsDialogue", menu.gameObject);
    }

    public static void SelectionSeen()
    {
        var selection = Make("Selection").AddComponent<New>();
        selection.MissionsGO = Make("Missions");
        selection.ButtonsGO = Make("Buttons");
        // Mission i and Level i share an index. Each level button's Number and Lock children are
        // its children 0 and 1.
        for (int i = 0; i < Missions.Length; i++)
        {
            Make("Mission" + i, selection.MissionsGO).AddComponent<Image>();
            var button = Make("Level" + i, selection.ButtonsGO);
            Make("Number", button);
            Make("Lock", button);
        }
        // Play is a child of Selection, so a command on Play finds the New script through its
        // parent.
        selection.PlayButton = Make("Play", selection.gameObject);
        selection.LockText = Make("LockText");
        selection.LevelMissionLabel = Make("MissionLabel").AddComponent<Text>();
        selection.LevelMissionTexts = Missions;
    }

    /// <summary>
    /// Level L starts at (100 L, 0, 0), level 6 at (300, 0, -10), with its targets 3.6 to 4.5 units
    /// ahead, inside the lion's attack range and outside their flight range. The cave, where levels 3
    /// and 6 end, lies 10 units ahead of level 3's start and 20 ahead of level 6's; the homes of
    /// levels 4 and 5 lie 10 ahead. The lion starts running, so the shift button starts grey.
    /// </summary>
    public static void GamePlayScene()
    {
        var ui = Make("UI").AddComponent<UIHandler>();
        ui.GameCompletePanel = Make("LevelComplete", null, false);
        ui.GameOverPanel = Make("GameOver", null, false);
        ui.DamageIndicator = Make("Damage", null, false);
        ui.ShiftButton = Make("ShiftButton");
        ui.ShiftButton.AddComponent<Image>().color = Color.gray;
        // The MainCamera tag is what Camera.main looks up, so without it Camera.main gives null.
        Make("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";

        var player = Make("DudePlayer");
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        player.AddComponent<BoxCollider>();
        Clips(player, "Idle", "2", "Walk", "1", "Run", "0.8", "Jump", "1", "Land", "0.5", "fall", "0.6",
            "Attack", "1.2", "Roar", "2", "Eat", "2", "Death", "1.5");
        // The order matters: AnimationController takes spine and hub as children 0 and 1, so Spine
        // and Hub must come first.
        foreach (string part in new[] { "Spine", "Hub", "Head", "Tail", "Shadow", "Companions" }) Make(part, player);
        var animationController = player.AddComponent<AnimationController>();
        animationController.root = player.transform;
        animationController.spine = player.transform.GetChild(0);
        animationController.hub = player.transform.GetChild(1);
        ui.player = player.GetComponent<ThirdPersonController>();

        var lion = player.AddComponent<LionController>();
        lion.UiController = ui;
        lion.LionSelf = player;
        lion.player = ui.player;
        lion.healthBar = Make("HealthBar");
        lion.healthBar.AddComponent<Animator>();
        lion.EnergyBar = Make("EnergyBar");
        lion.EatingBar = Make("EatingBar");
        lion.GameCompletionBar = Make("CompletionBar");
        lion.ObjImage = Make("ObjImage");
        lion.ObjImage.AddComponent<Image>();
        lion.ObjText = Make("ObjText").AddComponent<Text>();
        lion.Score = Make("Score").AddComponent<Text>();
        lion.JoyStick = Make("Joystick").AddComponent<CNJoystick>();
        lion.animalsSprites = new Sprite[Targets.Length];
        lion.LionPositionsArr = new Transform[Targets.Length];
        for (int level = 0; level < Targets.Length; level++)
        {
            // Sprite, start point, target name, tag and count all share one index per level.
            lion.animalsSprites[level] = new Sprite { name = Targets[level] };
            // Level 2 starts at (200, 0, 0). Level 6 starts at (300, 0, -10) instead of (600, 0,
            // 0), which puts it in level 3's area near the cave.
            lion.LionPositionsArr[level] = At(Make("Start" + level), level == 6 ? new Vector3(300, 0, -10) : new Vector3(100 * level, 0, 0)).transform;
        }

        var rateDialog = Make("RateDialog").AddComponent<RatusControlingButtons>();
        rateDialog.RateusDialogue = rateDialog.gameObject;
        rateDialog.uihandlerScript = ui;
        lion.RatusDialog = rateDialog.gameObject;

        // A trigger box, so an overlapping box gets OnTriggerEnter rather than OnCollisionEnter.
        // With both boxes of size one, the lion must come within one unit of (300, 0, 10) on every
        // axis.
        var cave = At(Make("FemaleTrigger"), new Vector3(300, 0, 10));
        cave.AddComponent<BoxCollider>().isTrigger = true;
        cave.AddComponent<FemaleTrigger>().uihandlerScript = ui;
        // Four units past the cave trigger. Female, Cub and KidTiger are its children 0 to 2.
        var family = At(Make("Family"), new Vector3(300, 0, 14));
        family.AddComponent<FemaleTigerController>();
        foreach (string member in new[] { "Female", "Cub", "KidTiger" }) Make(member, family);
        // Level 4's home, at (400, 0, 10), carries Level5HomeTrigger. Level 5's, at (500, 0, 10),
        // carries Lev6HomeTrigger.
        var home4 = At(Make("Home"), new Vector3(400, 0, 10));
        home4.AddComponent<BoxCollider>().isTrigger = true;
        home4.AddComponent<Level5HomeTrigger>().uihandlerScript = ui;
        var home5 = At(Make("HomeWithFamily"), new Vector3(500, 0, 10));
        home5.AddComponent<BoxCollider>().isTrigger = true;
        home5.AddComponent<Lev6HomeTrigger>().uihandlerScript = ui;

        var racer = Make("FemaleRacer");
        racer.tag = "FemaleRacer";
        racer.AddComponent<Animator>();
        racer.AddComponent<FemaleTigerRacer>();
        var kid = Make("KidRacer");
        kid.AddComponent<Animator>();
        kid.AddComponent<FemaleTigerRacer2>();
        foreach (string tag in new[] { "FemalRacer2", "FemalRacer3" })
        {
            // Each companion's name is the same as its tag.
            var companion = Make(tag);
            companion.tag = tag;
            companion.AddComponent<Animator>();
            companion.AddComponent<Lev6Script>();
        }

        for (int level = 0; level < Targets.Length; level++)
        {
            Vector3 start = lion.LionPositionsArr[level].position;
            for (int k = 0; k < Counts[level]; k++)
            {
                // Each prey stands 0.3 units nearer than the one before it, so level 1's three
                // rhinos are 4.5, 4.2 and 3.9 units ahead of (100, 0, 0).
                var prey = Animal(Targets[level], start + new Vector3(0, 0, 4.5f - 0.3f * k), lion, cave, ObjectiveTags[level]);
                prey.AddComponent<NavMeshAgent>();
                var flight = prey.AddComponent<LionPrey>();
                // Every prey gets its own pair of flight points, 15 units to each side of its
                // level's start and 5 ahead of it.
                flight.randomPoint = new[] { At(Make("Point"), start + new Vector3(-15, 0, 5)).transform, At(Make("Point"), start + new Vector3(15, 0, 5)).transform };
                flight.RunAnimString = "Run";
                flight.IdleAnimString = "Idle";
                flight.IdleAnimationNames = new[] { "Idle", "Eat" };
                flight.Range = 3;
            }
        }

        // Sixty units ahead of level 0's start. Its map icon is tagged Untagged, so no level's
        // objective tag counts it.
        var enemy = Animal("LION", new Vector3(0, 0, 60), lion, cave, "Untagged");
        // Raised from the 20 that Animal gives every kill.
        enemy.GetComponent<Animals>().AnimalMaxHealth = 100;
        enemy.AddComponent<NavMeshAgent>();
        var enemyLion = enemy.AddComponent<LionEnemy>();
        // Patrol points ten units around its spawn point.
        enemyLion.randomPoint = new[] { At(Make("Point"), new Vector3(-10, 0, 60)).transform, At(Make("Point"), new Vector3(10, 0, 60)).transform, At(Make("Point"), new Vector3(0, 0, 70)).transform };
        enemyLion.walkAnimString = "Walk";
        enemyLion.RunAnimString = "Run";
        enemyLion.IdleAnimString = "Idle";
        enemyLion.IdleAnimationNames = new[] { "Idle" };
        enemyLion.AttackAnimationNames = new[] { "Attack" };
        enemyLion.PlayerController = lion;
        enemyLion.UIHandlerController = ui;
        enemyLion.Lion = player;
    }

    /// <summary>An animal that the lion can kill: tag Animal, its map icon as child 3.</summary>
    static GameObject Animal(string name, Vector3 position, LionController lion, GameObject female, string objectiveTag)
    {
        var animal = At(Make(name), position);
        animal.tag = "Animal";
        foreach (string part in new[] { "Body", "Head", "Shadow" }) Make(part, animal);
        // Added after Body, Head and Shadow, so the icon is child 3, where the summary places it.
        Make("MapIcon", animal).tag = objectiveTag;
        Clips(animal, "Idle", "2", "Eat", "3", "Walk", "1", "Run", "0.8", "Attack", "1.2", "Death", "1.5");
        animal.AddComponent<BoxCollider>();
        var body = animal.AddComponent<Animals>();
        body.r = animal.AddComponent<Renderer>();
        body.DeathAnim = "Death";
        body.AnimalMaxHealth = 20;
        body.LionHandler = lion;
        body.Player = lion.gameObject;
        // Every animal gets the cave trigger object as FemaleInLev7.
        body.FemaleInLev7 = female;
        return animal;
    }
}
