/*
 * Builds each scene's objects in code when a load is reported: Build runs on sceneLoaded, giving
 * the menu for build index 0 and the one level for any other. The menu reads MyMenu's public
 * fields by reflection, makes one object per field and records it by name, so the parenting and
 * hiding that follow look objects up by field name. The level places the player, two walking
 * enemies, templates and trigger zones at fixed points and sets their script fields directly.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part of loading a scene: builds its objects with the scripts wired as the scene
/// wires them. Art is blank: textures, clips and styles carry names only.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Menu objects by name, cleared at each menu build; a name that no field produced makes the
    /// indexer in Attach or in the hiding loop throw KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        if (scene.buildIndex == 0) Menu();
        else Level();
    }

    static void Menu()
    {
        named.Clear();
        var menu = new GameObject("MyMenu").AddComponent<MyMenu>();
        menu.gameObject.AddComponent<AudioSource>();
        foreach (var f in typeof(MyMenu).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // A GameObject[] field gets three objects, named after the field with 1, 2 and 3
            // appended.
            if (f.FieldType == typeof(GameObject)) f.SetValue(menu, Make(f.Name));
            else if (f.FieldType == typeof(GameObject[])) f.SetValue(menu, new[] { Make(f.Name + "1"), Make(f.Name + "2"), Make(f.Name + "3") });
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(menu, new AudioClip { name = f.Name });
            else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(menu, Make(f.Name).AddComponent(f.FieldType));
        }
        // Maps 1 to 5 get 6 level buttons and map 6 gets 10, 40 in all, each locked until other
        // code sets interactable.
        for (int map = 1; map <= 6; map++)
        {
            Attach("map" + map, "Map" + map + "Levels");
            // GetMethod without binding flags finds a public method only; a click invokes it on
            // menu with the level number as its one argument.
            var launch = typeof(MyMenu).GetMethod("Map" + map + "levels");
            for (int level = 1; level <= (map == 6 ? 10 : 6); level++)
            {
                var button = Child(named["map" + map], "Level" + level).AddComponent<Button>();
                button.interactable = false;
                // A fresh array each pass: the lambda must not capture level, one variable shared
                // by all passes, which would read 7, or 11 on map 6, by the time a button is
                // clicked.
                object[] picked = { level };
                button.onClick.AddListener(() => launch.Invoke(menu, picked));
            }
        }
        foreach (var name in new[] { "Store_Object1", "Store_Object2", "Store_Object3", "equip1", "equip2", "equip3", "buy1btn", "buy2btn",
            "name", "firetype", "firerate", "kickpower", "magzinesize", "SentVal" })
            Attach(name, "Store_Menu");
        Attach("Coins", "Coinspanel");
        foreach (var name in new[] { "SoundIn", "SoundOut", "slidVal" }) Attach(name, "Main_Menu");
        // Hidden while still inside the load callback, so the loader's Wake pass and the frame
        // loop, which both skip inactive objects, leave these alone until they are shown.
        foreach (var name in new[] { "Map_Menu", "Store_Menu", "Exit_Menu", "Loading", "Map1Levels", "Map2Levels", "Map3Levels", "Map4Levels",
            "Map5Levels", "Map6Levels", "mode_1", "mode_2", "mode_3", "mode_4", "mode_5", "mode_6", "back_mode", "Store_Object2", "Store_Object3" })
            named[name].SetActive(false);
        new GameObject("AdButton").AddComponent<UnityAdsButton>();
    }

    static GameObject Make(string name) => named[name] = new GameObject(name);
    static void Attach(string child, string parent) => named[child].transform.parent = named[parent].transform;

    static GameObject Child(GameObject parent, string name, Vector3 at = default)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = at;
        return child;
    }

    static T Art<T>(string name) where T : Object, new() => new T { name = name };

    static GameObject Body(string name, string tag, Vector3 at, float radius, bool trigger = false)
    {
        var body = new GameObject(name) { tag = tag };
        body.transform.position = at;
        var collider = body.AddComponent<CapsuleCollider>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return body;
    }

    /// <summary>
    /// Templates stay inactive, so the frame loop never wakes, starts or updates the template
    /// itself; radius 0 gives a bare object with no collider.
    /// </summary>
    static GameObject Prefab(string name, float radius = 0, bool trigger = false)
    {
        var prefab = radius > 0 ? Body(name, "Untagged", Vector3.zero, radius, trigger) : new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>The player at the origin aims along +z at two enemies in a row, who walk along +x toward the fail zone.</summary>
    static void Level()
    {
        var controller = new GameObject("GameController").AddComponent<GameController>();
        foreach (var f in typeof(GameController).GetFields())
        {
            if (f.FieldType == typeof(Texture)) f.SetValue(controller, Art<Texture>(f.Name));
            if (f.FieldType == typeof(GUIStyle)) f.SetValue(controller, new GUIStyle { name = f.Name });
        }
        controller.gameObject.AddComponent<ScoreManager>();
        var bar = new GameObject("HealthBar").AddComponent<HealthBar>();
        bar.HealthBarSlider = bar.gameObject.AddComponent<Slider>();
        bar.HealthBarSlider.value = 100;
        bar.HealthBarColor = bar.gameObject.AddComponent<Image>();

        var player = Body("Player", "Player", new Vector3(0, 1, 0), 0.5f);
        controller.allGuns = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            controller.allGuns[i] = Child(player, "Gun" + (i + 1));
            // Only the gun at indexOfCurrentGun, as the new controller holds it, is active.
            controller.allGuns[i].SetActive(i == controller.indexOfCurrentGun);
        }
        var gun = player.AddComponent<Gun>();
        // One unit ahead of the player at (0, 1, 0), so shots start at (0, 1, 1).
        gun.bulletPosition = Child(player, "Muzzle", new Vector3(0, 0, 1)).transform;

        var bullet = Prefab("Bullet", 0.1f);
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<LineRenderer>();
        Child(bullet, "Model");
        Child(bullet, "Trail");
        var cameraPos = Child(bullet, "cameraPos", new Vector3(0, 0.5f, -2));
        cameraPos.AddComponent<Animator>();
        cameraPos.AddComponent<camerSlowMo>();
        var rotation = bullet.AddComponent<bulletRotation>();
        rotation.blood = Prefab("Blood");
        rotation.playerForDist = player.transform;
        var damage = bullet.AddComponent<AS_Bullet>();
        // Half the 100 hp a DamageManager starts with.
        damage.Damage = 50;
        damage.HitForce = 100;
        gun.bullet = bullet.transform;

        var dead = Prefab("DeadBody");
        dead.AddComponent<Animation>();
        dead.AddComponent<RandomDeathAnims>().deathAnims = new[] { Art<AnimationClip>("Death1"), Art<AnimationClip>("Death2") };
        var enemyBullet = Prefab("EnemyBullet", 0.1f, true);
        var flash = Prefab("MuzzleFlash");
        var particle = Prefab("HitParticle");
        for (int i = 1; i <= 2; i++)
        {
            var enemy = Body("Enemy" + i, "EnemyRoot", new Vector3(0, 1, i == 1 ? 20 : 34), 0.5f);
            // Turning 90 degrees about y points forward along +x, so iMove walks each enemy across
            // the player's line of fire at x = 0, at 1 unit a second; they stand 20 and 34 ahead.
            enemy.transform.rotation = Quaternion.Euler(0, 90, 0);
            enemy.AddComponent<iMove>();
            enemy.AddComponent<DamageManager>().DeadReplacement = dead;
            enemy.AddComponent<Animation>().Play("mp40WalkWithGun");
            enemy.AddComponent<stoppatrol>();
            var zone = Child(enemy, "HitZone").AddComponent<FireBackTest>();
            // Radius 0.8 is larger than the body's 0.5 around the same centre, so a ray along +z
            // at y = 1 meets the zone first, at z = 19.2 for enemy 1 against 19.5 for the body; it
            // misses once the enemy has walked more than 0.8 along x.
            zone.GetComponent<Collider>().radius = 0.8f;
            zone.RootObject = enemy;
            zone.FirePositions = new[] { player.transform };
            zone.bullet = enemyBullet.transform;
            zone.bulletPosition = zone.flamePos = zone.transform;
            zone.flame = flash;
            zone.bloodTexture = Art<Texture>("blood");
            zone.TrigAnim = Art<AnimationClip>("PanIdle");
            zone.HitParticle = particle;
            zone.HitSound = Art<AudioClip>("hit");
            zone.FireSound = Art<AudioClip>("fire");
        }
        // Both enemy paths, at z = 20 and z = 34, pass 7 from its centre at z = 27, inside radius
        // 8, so each walking enemy reaches it near x = 12.
        Body("FailZone", "Untagged", new Vector3(12, 1, 27), 8, true).AddComponent<Triggerlevelfail>();
        Body("Ground", "Finish", new Vector3(0, -998, 100), 1000);
    }
}
