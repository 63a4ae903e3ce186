// The scenes of the build, in order, made as their scene files would hold them: objects, components,
// field references, prefabs and the clips' end events. Art is blank.
using System;
using System.Collections.Generic;
using Cainos.PixelArtTopDown_Basic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each scene method replaces this map, so a click command only reaches the buttons of the
    /// scene last built. The top-down scene leaves it empty.
    /// </summary>
    public static Dictionary<string, Action> buttons; //the scene's UI buttons and what they call

    //scene 0: the menu
    public static void Menu()
    {
        GameObject fade = Make("fade", 0, 0);
        changeScene change = fade.AddComponent<changeScene>();
        // The fadeOut trigger is given an end event calling nextScene after 1 second; the "play"
        // button calls fade on the same component.
        change.animFade = Anim(fade, "fadeOut", 1, "nextScene");
        buttons = new Dictionary<string, Action> { { "play", change.fade } };
    }

    //scene 1: the farm day
    public static void Farm()
    {
        Make("Main Camera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

        GameObject jeppe = Make("Jeppe", 0, 0);
        PlayerMovement player = jeppe.AddComponent<PlayerMovement>();
        // Sprite takes half sizes, so the player's sprite spans 0.5 by 0.8, the same as his box
        // collider.
        player.sr = Sprite(jeppe, "player", 0.25f, 0.4f);
        player.rb = jeppe.AddComponent<Rigidbody2D>();
        player.anim = jeppe.AddComponent<Animator>();
        player.particles = jeppe.AddComponent<ParticleSystem>();
        // This collider is the player collider handed to every person below.
        Collider2D body = Box(jeppe, 0.5f, 0.8f);

        Stats stats = Make("Stats", 0, 0).AddComponent<Stats>();
        // The four stat labels sit in a row at y 4.5, two units apart from x -8, and are shown
        // from the start.
        stats.HP = Label("Mad/Penge", -8, 4.5f, true);
        stats.Nille = Label("Ægteskab", -6, 4.5f, true);
        stats.Penge = Label("Kristendom", -4, 4.5f, true);
        stats.Brændevin = Label("Alkohol", -2, 4.5f, true);

        GameObject fade = Make("fade", 0, 0);
        nextDay day = fade.AddComponent<nextDay>();
        // One Animator and one text label are shared by nextDay and Stats through chained
        // assignment. The nyDag trigger's end event calls startDay after 2 seconds.
        day.fadeAnim = stats.fadeAnim = Anim(fade, "nyDag", 2, "startDay");
        day.fadeText = stats.fadeText = Label("fadeText", 0, 0, true);
        day.stats = stats;

        GameObject clockText = Make("clock", 7, 4.5f);
        clockText.AddComponent<Text>();
        clock time = clockText.AddComponent<clock>();
        time.stats = stats;

        GameObject truckObject = Make("truck", -6, -3);
        truckObject.AddComponent<Animator>();
        TruckMovement truck = truckObject.AddComponent<TruckMovement>();
        // The truck is reachable from both the stats and the clock, and it holds the clock,
        // nextDay and stats in turn.
        stats.vogn = time.vogn = truck;
        truck.clock = time;
        truck.nextDay = day;
        truck.stats = stats;

        rideFogenController foged = Person<rideFogenController>("ridefoged", -4, -3, body, stats);
        // The ridefoged's Animator is handed to the truck; the tests see tweenIn and tweenOut set
        // on both animators together.
        truck.ridefogenAnim = foged.gameObject.AddComponent<Animator>();
        truck.ride = foged;
        foged.vogn = truck;
        foged.rigefodText = Label("ridefogedText", -4, -2, false);
        // The three people stand at y 2.5 with hidden labels one unit above them.
        Person<nille>("Nille", 0, 2.5f, body, stats).nilleText = Label("nilleText", 0, 3.5f, false, "Nille (Space)");
        Person<præstController>("præst", -3, 2.5f, body, stats).præstText = Label("præstText", -3, 3.5f, false, "Præsten (Space)");
        Person<skomagerController>("skomager", 3, 2.5f, body, stats).skomagerText = Label("skomagerText", 3, 3.5f, false, "Skomageren (Space)");

        GameObject seedObject = Make("seed", 1, 0);
        Sprite(seedObject, "seeds", 0.1f, 0.1f);
        seedObject.AddComponent<Animator>();
        Seed seed = seedObject.AddComponent<Seed>();
        seed.playerTransform = jeppe.transform;
        GameObject kandeObject = Make("vandkande", -1, 0);
        Sprite(kandeObject, "seeds", 0.2f, 0.2f);
        Vandkande kande = kandeObject.AddComponent<Vandkande>();
        kande.playerTransform = jeppe.transform;
        kande.seed = seed;
        // The seed and the watering can each hold a reference to the other.
        seed.kande = kande;

        // The drop and the crops are templates: Prefab takes them out of Player.objects, so Show
        // and the tests' name lookups never see them.
        GameObject drop = Prefab("waterDrop");
        Sprite(drop, "crops", 0.1f, 0.1f);
        string[] names = { "potato", "ubergine", "pumpkin", "strawberry" };
        GameObject[] crops = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // The crops follow the order of names, which the tests use to map a seed type from 1
            // to 4 onto crops[type - 1].
            crops[i] = Prefab(names[i]);
            crops[i].AddComponent<Animator>();
            Crops crop = crops[i].AddComponent<Crops>();
            crop.waterDropPrefab = drop;
            crop.vandkande = kande;
            crop.player = jeppe.transform;
            crop.seed = seed;
            crop.stats = stats;
        }
        // Three plots at x 1, 2 and 3 on y -1, each holding the same four crop templates, seed,
        // player and stats.
        for (int x = 1; x <= 3; x++)
        {
            Plant plot = Make("plot", x, -1).AddComponent<Plant>();
            plot.potato = crops[0];
            plot.ubergine = crops[1];
            plot.pumpkin = crops[2];
            plot.strawberry = crops[3];
            plot.seed = seed;
            plot.playerTransform = jeppe.transform;
            plot.stats = stats;
        }
        // sleep goes to the truck's endDay and retry to nextDay's GameLost.
        buttons = new Dictionary<string, Action> { { "sleep", truck.endDay }, { "retry", day.GameLost } };
    }

    //scene 2: the asset pack's scripts
    public static void TopDown()
    {
        Camera camera = Make("Main Camera", 0, 0).AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        GameObject hero = Make("character", 0, -2);
        hero.AddComponent<TopDownCharacterController>().speed = 3;
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<Animator>();
        Box(hero, 0.5f, 0.5f);
        Sprite(hero, "Layer 1", 0.5f, 0.75f);
        hero.AddComponent<Bounds>().MainCamera = camera;
        // The shadow is a child of the hero at local offset (0, 0), so it moves with him.
        Sprite(Make("shadow", 0, 0, hero), "Layer 1", 0.5f, 0.2f);
        CameraFollow follow = camera.gameObject.AddComponent<CameraFollow>();
        follow.target = hero.transform;
        follow.lerpSpeed = 2;

        GameObject altarObject = Make("altar", 0, 2);
        Box(altarObject, 2, 2);
        PropsAltar altar = altarObject.AddComponent<PropsAltar>();
        altar.lerpSpeed = 3;
        // The two runes are children of the altar, 0.5 to its left and right.
        altar.runes = new List<SpriteRenderer> { Sprite(Make("rune", -0.5f, 0, altarObject), "Layer 1", 0.2f, 0.2f),
            Sprite(Make("rune", 0.5f, 0, altarObject), "Layer 1", 0.2f, 0.2f) };

        GameObject stairs = Make("stairs", -3, -2);
        Box(stairs, 1, 1);
        LayerTrigger trigger = stairs.AddComponent<LayerTrigger>();
        // Both names are "Layer 2": one sets the object layer, the other the sprite sorting layer.
        trigger.layer = "Layer 2";
        trigger.sortingLayer = "Layer 2";

        GameObject lamp = Make("lamp", 3, 2);
        Sprite(lamp, "Layer 1", 0.3f, 0.3f);
        SpriteColorAnimation glow = lamp.AddComponent<SpriteColorAnimation>();
        glow.time = 2;
        // The first and last keys are the same orange, so each two-second cycle ends on the colour
        // it began with. Green runs from 0.6 up to 1 at the midpoint.
        glow.gradient = new Gradient { colorKeys = new[] { new GradientColorKey(new Color(1, 0.6f, 0.2f, 1), 0),
            new GradientColorKey(new Color(1, 1, 0.8f, 1), 0.5f), new GradientColorKey(new Color(1, 0.6f, 0.2f, 1), 1) } };
        buttons = new Dictionary<string, Action>();
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        // A null parent leaves the object at the root; otherwise x and y are offsets from the
        // parent.
        o.transform.parent = parent == null ? null : parent.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    //an asset, not in the scene
    static GameObject Prefab(string name)
    {
        GameObject o = new GameObject(name);
        Player.objects.Remove(o);
        return o;
    }

    static SpriteRenderer Sprite(GameObject o, string sortingLayer, float halfWidth, float halfHeight)
    {
        SpriteRenderer sr = o.AddComponent<SpriteRenderer>();
        sr.sortingLayerName = sortingLayer;
        // The sprite's size is set through its bounds' extents, which are half the width and
        // height.
        sr.bounds.extents = new Vector3(halfWidth, halfHeight, 0);
        return sr;
    }

    static Collider2D Box(GameObject o, float width, float height)
    {
        Collider2D box = o.AddComponent<Collider2D>();
        // Unlike Sprite, Box takes the full width and height.
        box.size = new Vector2(width, height);
        return box;
    }

    static Animator Anim(GameObject o, string trigger, float length, string clipEnd)
    {
        Animator anim = o.AddComponent<Animator>();
        // Events are stored under the trigger name with the method to call and the clip time.
        anim.events[trigger] = new AnimationEvent { functionName = clipEnd, time = length };
        return anim;
    }

    static Text Label(string name, float x, float y, bool shown, string text = null)
    {
        GameObject o = Make(name, x, y);
        // Labels created hidden stay inactive until a script turns them on.
        o.SetActive(shown);
        Text label = o.AddComponent<Text>();
        label.text = text;
        return label;
    }

    //one the player talks to: a collider and its script, which shows its text while he is beside it
    static T Person<T>(string name, float x, float y, Collider2D playerCollider, Stats stats) where T : MonoBehaviour, new()
    {
        GameObject o = Make(name, x, y);
        Box(o, 1, 1);
        T person = o.AddComponent<T>();
        //set by name, as the scene file holds them
        typeof(T).GetField("stats").SetValue(person, stats);
        typeof(T).GetField("playerCollider").SetValue(person, playerCollider);
        return person;
    }
}
