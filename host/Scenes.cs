/*
 * Builds the two scenes in code: Register adds Menu then Level as StandInEngine scene callbacks,
 * giving them build indices 0 and 1. Each builder creates objects, adds components and sets the
 * fields that scripts read later. AddComponent sends Awake at once, so those fields are assigned
 * after Awake has run, and scripts see them only from Start on. Objects are created in the order
 * written, and lookups over StandInEngine.Objects visit them in that order.
 */
using System.Collections.Generic;
using Spine.Unity;
using Spine.Unity.Prototyping;
using Tools.Animals;
using Tools.Identity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes as the scene files would hold them: objects, components and inspector values.
/// </summary>
public static class Scenes
{
    public const int SolidLayer = (int)Layer.Solid, ActorLayer = (int)Layer.Actor;

    public static void Register()
    {
        StandInEngine.AddScene("Menu", BuildMenu);
        StandInEngine.AddScene("Level", BuildLevel);
    }

    static T Add<T>(string name, Vector2 position) where T : Component
    {
        var gameObject = new GameObject(name);
        // Set before the component is added, so its Awake already sees the position.
        gameObject.transform.position = position;
        return gameObject.AddComponent<T>();
    }

    static void BuildMenu()
    {
        var menu = Add<Menu>("Menu", Vector2.zero);
        menu.Menu1 = Add<Canvas>("Menu1", Vector2.zero);
        menu.Opmenu = Add<Canvas>("Opmenu", Vector2.zero);
        menu.Note = Add<Canvas>("Note", Vector2.zero);
        menu.op = Add<Image>("op", Vector2.zero);
        menu.pl = Add<Image>("pl", Vector2.zero);
        menu.pl.enabled = false;
        menu.eff = Add<AudioSource>("eff", Vector2.zero);
        menu.main = Add<AudioSource>("main", Vector2.zero);
        // Null when no Resources/Menu/flip.* file exists beside the program; PlayOneShot then
        // records "none".
        menu.flip = Resources.Load<AudioClip>("Menu/flip");

        var options = Add<OpMenu>("OpMenu", Vector2.zero);
        options.volsi = Add<Slider>("Slider", Vector2.zero);
        options.Aus = menu.main;
        options.Vol = 0.7f;
    }

    static void BuildLevel()
    {
        // Ground spans x -22 to 12 with its top at y -1; the wall spans x 9.5 to 10.5 and y -1 to
        // 9, standing on it.
        Solid("Ground", new Vector2(-5, -1.5f), new Vector2(34, 1));
        Solid("Wall", new Vector2(10, 4), new Vector2(1, 10));

        var player = new GameObject("Player") { tag = "Player", layer = ActorLayer };
        // Must come before Controller2D, whose Awake takes this collider.
        player.AddComponent<BoxCollider2D>();
        // Only Solid-layer objects, here the ground and wall, stop the player.
        player.AddComponent<Controller2D>().collisionMask = 1 << SolidLayer;
        var skeleton = player.AddComponent<SkeletonAnimation>();
        skeleton.skeletonDataAsset = AssetBundleManager.LoadAsset<SkeletonDataAsset>("skeleton", "Penguin character_SkeletonData") as SkeletonDataAsset;
        // SkeletonAnimation's Awake ran inside AddComponent with no asset, so this call builds the
        // skeleton; a null asset leaves it null.
        skeleton.Initialize(false);
        var behavior = player.AddComponent<PlayerBehavior>();
        behavior.jumpHeight = 4;
        behavior.timeToJumpApex = 0.4f;
        behavior.wallSlideVelocity = 8;
        var tint = player.AddComponent<SkeletonColorInitialize>();
        tint.skeletonColor = new Color(1, 0.9f, 0.8f);
        tint.slotSettings.Add(new SkeletonColorInitialize.SlotSettings { slot = "body", color = new Color(0.2f, 0.4f, 1) });

        var camera = Add<Camera>("Main Camera", new Vector3(0, 0, -10));
        // Camera.main finds the camera by this tag.
        camera.gameObject.tag = "MainCamera";
        camera.orthographic = true;
        var follow = camera.gameObject.AddComponent<CameraFollow>();
        follow.parentObject = player;
        follow.focusAreaSize = new Vector2(3, 5);
        follow.verticalOffset = 1;
        follow.lookAheadDstX = 1;
        follow.lookSmoothTimeX = 0.5f;
        follow.verticalSmoothTime = 0.2f;

        var gui = Add<GUI>("GUI", Vector2.zero);
        gui.playerObject = player;
        gui.healthbar = Add<Image>("HealthBar", Vector2.zero).gameObject;
        gui.abilityBar = Add<Image>("AbilityBar", Vector2.zero).gameObject;

        var spawner = Add<EnemySpawner>("EnemySpawner", Vector2.zero);
        spawner.animalsToSpawn = new[] { AnimalType.Penguin, AnimalType.Wolf };
        spawner.spawnInterval = 5;
        spawner.totalNumberOfSpawns = 3;
        spawner.spawnPosition = new Vector2(4, 0);
        spawner.player = player;

        // Two objects: BackgroundMusic beside one AudioSource, and a separate gl object carrying
        // another.
        Add<AudioSource>("BackgroundMusic", Vector2.zero).gameObject.AddComponent<BackgroundMusic>().gl = Add<AudioSource>("gl", Vector2.zero).gameObject;

        var manager = Add<scMgr>("scMgr", Vector2.zero);
        manager.Ani = manager.gameObject.AddComponent<Animator>();
        manager.sceneName = "Menu";
        var exitDoor = Add<checkDoor>("ExitDoor", new Vector2(-18, -0.5f));
        // As a child of scMgr it is inactive whenever that object is, and is destroyed with it.
        exitDoor.transform.parent = manager.transform;

        var teleporter = Add<Teleporter>("Teleporter", Vector2.zero);
        teleporter.obdoor1 = new GameObject("Door1");
        teleporter.obdoor1.transform.position = new Vector2(-4, -0.5f);
        teleporter.obdoor2 = new GameObject("Door2");
        teleporter.obdoor2.transform.position = new Vector2(-14, -0.5f);
        teleporter.gameObject.AddComponent<ReloadSceneOnKeyDown>();
    }

    static void Solid(string name, Vector2 position, Vector2 size)
    {
        var box = Add<BoxCollider2D>(name, position);
        // Size is the full width and height, centred on the position.
        box.size = size;
        box.gameObject.layer = SolidLayer;
    }
}
