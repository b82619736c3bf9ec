// The game's level, built as Unity would load it: the game's own components on stand-in objects,
// with blank placeholders for art.
using UnityEngine;
using UnityEngine.UI;

public static class Level
{
    /// <summary>
    /// Layer index that Load names "Ground"; the start platform and each platform prefab sit on it.
    /// </summary>
    public const int Ground = 8;
    /// <summary>
    /// Paired with Creatures by index: for each index of Creatures, Build gives the i-th creature
    /// the i-th ingredient as its drop, so this array must be at least as long.
    /// </summary>
    public static readonly string[] Ingredients = { "Garlic", "Tomato", "Potato", "Eggs", "Salt", "Sugar", "Herbs", "Pretzel", "Wine", "Bread", "Crackers" };
    public static readonly string[] Creatures = { "lizard1", "lizard2", "lizard3", "lizard4", "spider1", "spider2", "spider3", "mouse1", "mouse2", "mouse3", "mouse4" };
    public static GameObject player, pot, water;

    // Registers the level as the first scene in build order and loads it.
    public static void Load()
    {
        Engine.layers[Ground] = "Ground";
        // Called outside a frame, the load happens at once: Build runs, then each active scene
        // object gets Awake and OnEnable.
        Engine.LoadScene(Engine.AddScene("Assets/Scenes/Level.unity", Build));
    }

    /// <summary>
    /// A positive width adds a width by height box, so width 0 means no collider; prefabs stay out
    /// of the scene until instantiated.
    /// </summary>
    static GameObject Make(string name, float x, float y, float width = 0, float height = 0, string tag = "Untagged", bool prefab = false, GameObject parent = null, bool trigger = false)
    {
        var made = new GameObject(name, prefab) { tag = tag };
        // Parent first, so the position set next is in world coordinates.
        made.transform.parent = parent?.transform;
        made.transform.position = new Vector2(x, y);
        if (width > 0)
        {
            var box = made.AddComponent<Collider2D>();
            box.size = new Vector2(width, height);
            box.isTrigger = trigger;
        }
        return made;
    }

    static GameObject Platform(string name, float width)
    {
        var platform = Make(name, 0, 0, width, 1, prefab: true);
        platform.layer = Ground;
        platform.AddComponent<Rigidbody2D>().isKinematic = true;
        platform.AddComponent<PlatformFall>();
        // Made as a child of a prefab, the SpawnPoint is taken out of the scene too; it sits one
        // unit above the platform's centre.
        Make("SpawnPoint", 0, 1, tag: "Respawn", parent: platform);
        return platform;
    }

    static void Build()
    {
        // At (0, 1) the player's box spans y 0.5 to 1.5 and the start platform's spans y -0.5 to
        // 0.5: they share only an edge, which the contact pass does not count.
        player = Make("Player", 0, 1, 1, 1, "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        var controller = player.AddComponent<SimplePlatformController>();
        player.AddComponent<Inventory>();
        // World (0, 0.4) under a player at (0, 1) is a local offset of (0, -0.6), just under the
        // player's box.
        controller.groundCheck = Make("groundCheck", 0, 0.4f, parent: player).transform;
        controller.bleusGex = Make("BleusGex", 0, 0, tag: "Finish", prefab: true);
        Make("StartPlatform", 0, 0, 4, 1).layer = Ground;

        var spawner = Make("SpawnManager", 0, 0).AddComponent<SpawnManager>();
        spawner.platform = Platform("Platform", 3);
        spawner.platform2 = Platform("Platform2", 2);
        spawner.platform3 = Platform("Platform3", 2.5f);
        spawner.edge = Make("Edge", 0, 0, 0.2f, 10, "Edge", true, trigger: true);
        spawner.platformLength = 4;
        spawner.horizontalMin = 10;
        spawner.horizontalMax = 20;
        spawner.verticalMin = -10;
        spawner.verticalMax = 10;
        spawner.platformHeight = 1;
        for (int i = 0; i < Creatures.Length; i++)
        {
            var item = Make(Ingredients[i], 0, 0, 0.5f, 0.5f, "Collectible", true, trigger: true);
            item.AddComponent<Rigidbody2D>();
            item.AddComponent<DontFallThroughGround>().groundCheck = Make("groundCheck", 0, -0.5f, parent: item).transform;
            var creature = Make(Creatures[i], 0, 0, 1, 1, "Enemy", true, trigger: true);
            creature.AddComponent<Rigidbody2D>();
            var movement = creature.AddComponent<DemonMovement>();
            movement.speed = -2;
            movement.defeatHeight = 0.5f;
            movement.deathItem = item;
            movement.itemHeight = 2;
            // Sets the SpawnManager field named like the creature, such as "lizard1"; a name with
            // no such public field makes GetField return null and SetValue throw.
            typeof(SpawnManager).GetField(Creatures[i]).SetValue(spawner, creature);
        }

        var captions = Make("Captions", 0, 0).AddComponent<MunsterText>();
        captions.textPos = new Vector2(0, 3);
        captions.text1 = Caption("Caption 1");
        captions.text2 = Caption("Caption 2");
        captions.text3 = Caption("Caption 3");
        captions.text4 = Caption("Caption 4");

        pot = Make("FonduePot", -1.5f, 1, 1, 1, trigger: true);
        pot.AddComponent<FonduePot>().inventory = Make("InventoryDisplay", 0, 0, tag: "Inventory", prefab: true);
        // A 1000 by 2 trigger spanning x -500 to 500 and y -41 to -39.
        water = Make("Water", 0, -40, 1000, 2, trigger: true);
        water.AddComponent<DeathTrigger>();
        Make("Life2", -8, 6, tag: "Life2");
        Make("Life3", -7, 6, tag: "Life3");
        var camera = Make("Main Camera", 0, 0, tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Depth>();
    }

    static GameObject Caption(string text)
    {
        // A prefab tagged Text whose text is its own name.
        var caption = Make(text, 0, 0, tag: "Text", prefab: true);
        caption.AddComponent<Text>().text = text;
        return caption;
    }
}
