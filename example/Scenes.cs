/*
 * The example's host part: the five levels in build order (0 Menu, 1 Intro, 2 Main, 3 Win,
 * 4 Lose), each built in code with only the objects, prefabs and inspector values that the
 * scripts look up or are handed, as the scene files would hold them.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Seconds of game time a frame.
    /// </summary>
    public const float Step = 0.02f;

    public static void Register()
    {
        // The order of the AddLevel calls sets the build index: Menu 0, Intro 1, Main 2, Win 3,
        // Lose 4. That is why LoadLevel(0) in Program opens Menu. Win and Lose reuse the menu
        // builder with a Back button that leads to Menu.
        Application.AddLevel("Menu", () => BuildMenu("Play", LevelManager.Levels.Intro));
        Application.AddLevel("Intro", BuildIntro);
        Application.AddLevel("Main", BuildMain);
        Application.AddLevel("Win", () => BuildMenu("Back", LevelManager.Levels.Menu));
        Application.AddLevel("Lose", () => BuildMenu("Back", LevelManager.Levels.Menu));
    }

    /// <summary>
    /// Coordinates are local to the parent, or world ones for a root when parent is null; Kitchen's
    /// (-12, 0, 10) under SpawnPoints, which sits at the origin along with its parents, is also its
    /// world position.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, float z)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// A sprite here holds only a name, which Show prints to tell slides and bubbles apart.
    /// </summary>
    static Sprite MakeSprite(string name)
    {
        Sprite sprite = new Sprite();
        sprite.name = name;
        return sprite;
    }

    /// <summary>
    /// Every menu level gets its own LevelManager, which is handed to the button; the button object
    /// takes the label as its name, so click Play or click Back finds it.
    /// </summary>
    static void BuildMenu(string button, LevelManager.Levels level)
    {
        Make("CursorUnlock", null, 0, 0, 0).AddComponent<CursorUnlock>();
        LoadLevelButton loadLevelButton = Make(button, null, 0, 0, 0).AddComponent<LoadLevelButton>();
        loadLevelButton.Level = level;
        loadLevelButton.LevelManager = Make("LevelManager", null, 0, 0, 0).AddComponent<LevelManager>();
    }

    static void BuildIntro()
    {
        GameObject slides = Make("Cinematic", null, 0, 0, 0);
        slides.AddComponent<Image>();
        Cinematic cinematic = slides.AddComponent<Cinematic>();
        // image, longText and time are read side by side, so the three arrays keep the same
        // length, one entry per slide.
        cinematic.image = new Sprite[] { MakeSprite("House"), MakeSprite("Guests"), MakeSprite("Pillow") };
        cinematic.longText = new string[]
        {
            "Your house is full of guests who will not leave.",
            "They eat your food, drink your drinks and watch your TV.",
            "Take the pillow. Let no one see you."
        };
        cinematic.time = new int[] { 3, 3, 3 };
        // The Text sits on a child of the slides object, which holds the Image.
        cinematic.textBox = Make("Text", slides, 0, 0, 0).AddComponent<Text>();
    }

    static void BuildMain()
    {
        // Agents stand 1.5 above the floor, where BrainManager spawns them.
        NavMesh.SetFloor(new Vector3(-20, 1.5f, -20), new Vector3(20, 1.5f, 20));
        // Main adds CursorLock where the menu levels add CursorUnlock; Show prints the lock state
        // and visibility that result.
        Make("CursorLock", null, 0, 0, 0).AddComponent<CursorLock>();

        // The player stands at floor height 1.5 near the floor's edge at z -20, and carries the
        // Player tag that Walk looks up.
        GameObject player = Make("Player", null, 0, 1.5f, -18);
        player.tag = "Player";
        PlayerAttack playerAttack = player.AddComponent<PlayerAttack>();
        playerAttack.Arm = Make("Arm", player, 0, 0, 0);
        // With this event, setting the Hit trigger on the arm's Animator calls a method named
        // Attack on each of the arm's components that has one, Hit included.
        playerAttack.Arm.AddComponent<Animator>().AddEvent("Hit", "Attack");
        // The pillow is a child of the arm, so it moves with the arm wherever the player is put.
        playerAttack.Arm.AddComponent<Hit>().Pillow = Make("Pillow", playerAttack.Arm, 0, 0, 0);

        GameObject feathers = Make("Feathers", null, 0, 0, 0);
        // The emitter, its ParticleAnimator and particleAni sit together on Particles, a child of
        // Feathers; Show lists this emitter with its colours.
        GameObject particles = Make("Particles", feathers, 0, 0, 0);
        particles.AddComponent<ParticleEmitter>();
        particles.AddComponent<ParticleAnimator>();
        particles.AddComponent<particleAni>();

        GameObject score = Make("ScoreManager", null, 0, 0, 0);
        score.AddComponent<Text>();
        score.AddComponent<ScoreManager>();
        Make("Portrait", null, 10, 3, 20).AddComponent<LookAt>();
        // _Angle and _Period are set as inspector values; Show prints only the local rotation that
        // results.
        Rotator rotator = Make("Fan", null, -10, 3, 0).AddComponent<Rotator>();
        rotator._Angle = 30;
        rotator._Period = 0.5f;

        GameObject gameManager = Make("GameManager", null, 0, 0, 0);
        // BrainManager is a child of GameManager and is also handed to it, so GameManager reaches
        // it through a reference rather than a lookup.
        BrainManager brainManager = Make("BrainManager", gameManager, 0, 0, 0).AddComponent<BrainManager>();
        gameManager.AddComponent<GameManager>().m_brainManager = brainManager;
        // The four rooms' spawn points are children of one SpawnPoints object, and BrainManager is
        // handed that parent.
        brainManager.m_spawnPoints = Make("SpawnPoints", brainManager.gameObject, 0, 0, 0);
        Make("Hall", brainManager.m_spawnPoints, 0, 0, 0);
        Make("Kitchen", brainManager.m_spawnPoints, -12, 0, 10);
        Make("Lounge", brainManager.m_spawnPoints, 12, 0, 10);
        Make("Bedroom", brainManager.m_spawnPoints, 12, 0, -10);
        // EventManager is a child of BrainManager, and its eventables hang under one Eventables
        // object that it is handed.
        brainManager.m_eventManager = Make("EventManager", brainManager.gameObject, 0, 0, 0).AddComponent<EventManager>();
        GameObject eventables = Make("Eventables", brainManager.m_eventManager.gameObject, 0, 0, 0);
        brainManager.m_eventManager.m_EventablesList = eventables;
        // Each eventable pairs a need with the behaviour that serves it; all three stand at z 18,
        // inside the floor's bound of 20.
        MakeEventable(eventables, "Fridge", NeedState.HUNGER, BehaviorOptions.HUNGER_FRIDGE, -18, 18);
        MakeEventable(eventables, "DrinkStation", NeedState.THIRST, BehaviorOptions.THIRST_SHOT, 0, 18);
        MakeEventable(eventables, "TV", NeedState.ACTIVITY, BehaviorOptions.ACTIVITY_TV, 18, 18);
        // The guest is a prefab kept out of the scene, so m_bot refers to a template that never
        // runs itself.
        brainManager.m_bot = MakeGuest();
    }

    static void MakeEventable(GameObject list, string name, NeedState need, BehaviorOptions behavior, float x, float z)
    {
        GameObject go = Make(name, list, x, 1.5f, z);
        go.AddComponent<BehaviorManager>().m_behaviorType = behavior;
        Eventable eventable = go.AddComponent<Eventable>();
        eventable.m_eventableType = need;
        // The waypoint is one unit towards -z from its eventable, so the Fridge's lies at (-18,
        // 1.5, 17).
        eventable.m_waypoint = Make("Waypoint", go, 0, 0, -1);
    }

    /// <summary>
    /// The guest prefab, tagged Enemy, with the corpse prefab that replaces it.
    /// </summary>
    static Bot MakeGuest()
    {
        GameObject guest = Make("Guest", null, 0, 0, 0);
        guest.tag = "Enemy";
        Bot bot = guest.AddComponent<Bot>();
        NavMeshAgent agent = guest.AddComponent<NavMeshAgent>();
        // A speed of 1.15 a second moves the agent 0.023 per frame at the 0.02 Step.
        agent.speed = 1.15f;
        agent.acceleration = 8f;
        guest.AddComponent<BehaviorManager>().m_behaviorType = BehaviorOptions.WANDER;
        Emote emote = guest.AddComponent<Emote>();
        RecieveHit recieveHit = guest.AddComponent<RecieveHit>();
        // An overlap test adds this sphere's 0.5 radius to its own search radius when reaching the
        // guest.
        guest.AddComponent<SphereCollider>().radius = 0.5f;

        GameObject model = Make("Model", guest, 0, 0, 0);
        model.AddComponent<Animator>();
        model.AddComponent<Renderer>();
        model.AddComponent<RandomTexture>();

        // The bubble floats 2 above the guest's origin and carries its own Image and Animator,
        // which Show reads.
        GameObject bubble = Make("Bubble", guest, 0, 2, 0);
        bubble.AddComponent<Image>();
        bubble.AddComponent<Animator>();
        emote.Bubble = bubble.AddComponent<Bubble>();
        emote.Bubble.HungerSprite = MakeSprite("Hunger");
        emote.Bubble.ThirstSprite = MakeSprite("Thirst");
        emote.Bubble.FunSprite = MakeSprite("Fun");
        emote.Bubble.SleepSprite = MakeSprite("Sleep");
        emote.Bubble.BladderSprite = MakeSprite("Bladder");
        emote.Bubble.PanicSprite = MakeSprite("Panic");

        // Each guest carries its own BloodSplat emitter, and Show totals these over all guests.
        recieveHit.BloodSplat = Make("BloodSplat", guest, 0, 0, 0);
        recieveHit.BloodSplat.AddComponent<ParticleEmitter>();
        recieveHit.RadiusDetection = Make("RadiusDetection", guest, 0, 0, 0);
        recieveHit.RadiusDetection.tag = "Detection";
        // The detection sphere has radius 3 and is tagged Detection, separate from the 0.5 sphere
        // on the guest itself.
        recieveHit.RadiusDetection.AddComponent<SphereCollider>().radius = 3f;
        // The body is a root object, not a child of the guest, and MakePrefab takes it out of the
        // scene, so it exists only as a prefab to clone.
        recieveHit.body = Make("Body", null, 0, 0, 0);
        recieveHit.body.MakePrefab();
        // MakePrefab comes last, after every child is attached, and takes the whole guest
        // hierarchy out of the scene, so none of its components start or update; live guests are
        // clones of it.
        guest.MakePrefab();
        return bot;
    }
}
