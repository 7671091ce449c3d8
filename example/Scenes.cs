// Builds the game's two scenes in code, joining src/'s scripts as the editor's scenes would.
// Sprites and clips are named placeholders: there is no art.
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Scenes
{
    /// <summary>
    /// The constructor registers the object in the scene. Parent is set before localPosition, so x
    /// and y end up relative to the parent: the parent setter keeps world position, and the next
    /// line overrides it.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        if (parent != null) made.transform.parent = parent.transform;
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    /// <summary>
    /// A trigger box only sends enter and exit messages. A solid box on an object without a
    /// Rigidbody2D is a floor that bodies land on; a solid box with one is that body's own
    /// collider.
    /// </summary>
    static BoxCollider2D Box(GameObject owner, float width, float height, bool trigger)
    {
        var box = owner.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// The button becomes a child of parent, so it hides with its panel and Find cannot reach it
    /// until the panel is shown.
    /// </summary>
    static Button MakeButton(string name, GameObject parent, UnityAction onClick)
    {
        var button = Make(name, parent: parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Panels start inactive, at the root with no parent.
    /// </summary>
    static GameObject Panel(string name, string tag = "Untagged")
    {
        var panel = Make(name, tag: tag);
        panel.SetActive(false);
        return panel;
    }

    static T Text<T>(string name, GameObject parent) where T : TMP_Text, new() => Make(name, parent: parent).AddComponent<T>();

    /// <summary>
    /// Sprites carry only a name, and the status compares them by reference. Scripts that must
    /// match a sprite therefore get the same instance.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    public static void MainMenu()
    {
        var menu = Make("menu");
        var playMenu = menu.AddComponent<PlayMenu>();
        var jump = menu.AddComponent<jumpScene>();
        var storage = menu.AddComponent<clearStorage>();
        var popUp = menu.AddComponent<PopUp>();
        var play = MakeButton("Play", menu, () => { playMenu.playGame(); jump.GoToScene("Hub World"); });
        // The play text sits on the Play button's own object.
        playMenu.buttonText = play.gameObject.AddComponent<TextMeshProUGUI>();
        playMenu.brainCount = Text<TextMeshProUGUI>("brains", menu);
        MakeButton("Clear", menu, () => { storage.eraseStorage(); playMenu.updateGame(); });

        var settings = Panel("settings");
        var controls = Panel("controls");
        MakeButton("Settings", menu, () => popUp.TogglePause(settings));
        // The slider is a child of the hidden settings panel, so it stays inactive until Settings
        // is clicked. Game's status still finds it because it searches inactive objects too.
        var slider = Make("volume", parent: settings).AddComponent<Slider>();
        // The value is set before SaveSlider is added as a listener, so this starting value never
        // reaches SaveSlider through onValueChanged.
        slider.value = 1;
        var saver = slider.gameObject.AddComponent<slide>();
        saver.playerPrefName = "volume";
        slider.onValueChanged.AddListener(saver.SaveSlider);
        // The controls panel opens only from inside settings, and its Close button toggles the
        // controls panel itself.
        MakeButton("Controls", settings, () => popUp.SwitchMenu(controls));
        MakeButton("Close", controls, () => popUp.TogglePause(controls));

        var background = Make("background");
        background.AddComponent<VideoPlayer>();
        background.AddComponent<backgroundMenu>().fileName = "menu.mp4";
    }

    public static void HubWorld()
    {
        // The ground is 200 wide and 1 high, centred at y -0.5, so its top is at y 0. Being solid
        // and without a body, it is the floor the player lands on.
        Box(Make("ground", 0, -0.5f, tag: "ground"), 200, 1, false).gameObject.AddComponent<ground>();

        var hudObject = Make("HUD");
        var hud = hudObject.AddComponent<HUDScript>();
        hud.lifeCounter = Text<TextMeshProUGUI>("lives", hudObject);
        hud.coinCounter = Text<TextMeshProUGUI>("coins", hudObject);
        hud.coinCounter.text = "0";
        hud.brainCounter = Text<TextMeshProUGUI>("brainCount", hudObject);
        var livesHead = Make("livesHead", parent: hudObject);
        // One sprite instance serves both the head image and damage.regularLives below, so a
        // reference comparison between them holds.
        var regularLives = Art("regularLives");
        livesHead.AddComponent<Image>().sprite = regularLives;

        Sprite flag = Art("flag"), noFlag = Art("noFlag");
        // Each checkpoint is a 1 by 1 trigger at y 0.5 that starts showing noFlag. Both share the
        // flag and noFlag sprites, which the status compares to list flagged checkpoints.
        GameObject Checkpoint(string name, float x)
        {
            var post = Make(name, x, 0.5f);
            var script = post.AddComponent<checkPoint>();
            script.SprRnd = post.AddComponent<SpriteRenderer>();
            script.SprRnd.sprite = noFlag;
            script.Flag = flag;
            script.noFlag = noFlag;
            script.BC2D = Box(post, 1, 1, true);
            return post;
        }
        // cp1 at x 0 is under the player's start and becomes its first active checkpoint.
        var start = Checkpoint("cp1", 0);
        Checkpoint("cp2", -12);

        // The player's 1 by 1 box, centred at y 0.5, has its bottom at y 0, resting on the
        // ground's top.
        var player = Make("player", 0, 0.5f, tag: "player");
        // With gravityScale 2, the engine takes 9.81 × 2 / 60 ≈ 0.33 off the vertical speed each
        // frame.
        player.AddComponent<Rigidbody2D>().gravityScale = 2;
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        Box(player, 1, 1, false);
        var move = player.AddComponent<PlayerMove>();
        var hitBox = player.AddComponent<PHitbox>();
        move.speed = 5;
        move.jumpPower = 10;
        move.invincibleTime = 15;
        move.normal = Color.white;
        move.dim = new Color(1, 1, 1, 0.5f);
        move.shootPointMover = Make("shootPointMover", parent: player);
        move.shootPoint = Make("shootPoint", 1, 0, move.shootPointMover);
        // The feet centre sits at world y 0 and the 0.8 by 0.2 box spans y -0.1 to 0.1. It
        // overlaps the ground (y -1 to 0), so this trigger pair sends OnTriggerEnter2D to
        // groundDetector.
        var feet = Make("feet", 0, -0.5f, player, "groundDetection");
        move.groundDetector = Box(feet, 0.8f, 0.2f, true);
        feet.AddComponent<groundDetector>().playerController = move;
        move.activeCheckpoint = start;
        move.hitBox = hitBox;
        hitBox.HUD = hud;

        var heart = Make("heart");
        var heartScript = heart.AddComponent<Heart>();
        heartScript.SprRnd = heart.AddComponent<SpriteRenderer>();
        heartScript.healthy = Art("healthy");
        heartScript.missing = Art("missing");
        var spawner = Make("heartSpawner", -1, 1.5f).AddComponent<heartSpawner>();
        spawner.player = player;
        // Template takes the heart out of the scene, so only copies of it made through Instantiate
        // appear there.
        spawner.heart = Engine.Template(heart);
        spawner.distanceBetween = 1;
        var damage = Make("playerHealth").AddComponent<playerDamage>();
        spawner.PD = damage;
        damage.player = player;
        damage.playerMove = move;
        damage.maxHealth = 3;
        damage.heartSpawn = spawner;
        damage.lifeCounter = 3;
        damage.HUD = hud;
        damage.sceneJump = damage.gameObject.AddComponent<jumpScene>();
        damage.livesHead = livesHead;
        damage.livesLow = Art("livesLow");
        damage.regularLives = regularLives;
        move.playerHealth = damage;
        hitBox.PD = damage;

        // One particle template fills all three effect slots of every weapon. Its copies are named
        // "particle(Clone)", which the status counts.
        GameObject[] particles = { Engine.Template(Make("particle")) };
        var attack = Make("attack");
        var initiator = attack.AddComponent<weaponInitiator>();
        initiator.attackerRB2D = attack.AddComponent<Rigidbody2D>();
        // With gravityScale 0, the engine adds no downward speed, so the attack keeps whatever
        // velocity it is given.
        initiator.attackerRB2D.gravityScale = 0;
        initiator.BC2D = Box(attack, 1, 1, true);
        initiator.SprRnd = attack.AddComponent<SpriteRenderer>();
        initiator.spriteDisplay = Make("sprite", parent: attack).transform;
        // The attack object and its sprite child become a template that appears in the scene only
        // as copies.
        move.attacker = Engine.Template(attack);
        var stick = new Weapon
        {
            name = "Stick", monkeyAnimatorName = "swing", ammoArtwork = Art("stick"), tint = Color.white, sizeOffset = 0.5f,
            damage = 50, despawnTime = 0.3f, cooldownTime = 50, hitBoxSizeX = 2, hitBoxSizeY = 1,
            ReleaseDropsOrParticles = particles, airTimeDropsOrParticles = particles, hitDropsOrParticles = particles
        };
        var coconut = new Weapon
        {
            name = "Coconut", monkeyAnimatorName = "throw", ammoArtwork = Art("coconut"), tint = new Color(0.6f, 0.4f, 0.2f, 1), sizeOffset = 1,
            damage = 30, despawnTime = 1, cooldownTime = 100, hitBoxSizeX = 1, hitBoxSizeY = 1,
            isRange = true, projectileSpeed = 10, gravityAffected = true, ammoWeight = 1, airTimeParticleRate = 5,
            ReleaseDropsOrParticles = particles, airTimeDropsOrParticles = particles, hitDropsOrParticles = particles
        };
        var banana = new Weapon
        {
            name = "Banana", monkeyAnimatorName = "throw", ammoArtwork = Art("banana"), tint = Color.white, sizeOffset = 1,
            damage = 20, despawnTime = 1, cooldownTime = 30, hitBoxSizeX = 1, hitBoxSizeY = 1, isRange = true, projectileSpeed = 15,
            ReleaseDropsOrParticles = particles, airTimeDropsOrParticles = particles, hitDropsOrParticles = particles
        };
        var storage = Make("weapons").AddComponent<weaponStorage>();
        var namePopUp = Make("weaponName").AddComponent<weaponNamePopUp>();
        namePopUp.textMesh = namePopUp.gameObject.AddComponent<TextMeshProUGUI>();
        namePopUp.wStorage = storage;
        namePopUp.active = Color.white;
        namePopUp.invisible = new Color(1, 1, 1, 0);
        namePopUp.timeToDisappear = 1.5f;
        // The player starts with Stick and Coconut; Banana exists only as the Buy button's
        // argument.
        storage.currentWeapons = new[] { stick, coconut };
        storage.weaponnamepopup = namePopUp;
        storage.Player = move;
        move.wStorage = storage;

        var pause = Make("pauseControl").AddComponent<Pause>();
        pause.HUD = hudObject;
        pause.playerController = move;
        var jump = pause.gameObject.AddComponent<jumpScene>();
        var pauseMenu = Panel("pause");
        var options = Panel("options");
        var shop = Panel("shop", "shop");
        MakeButton("Resume", pauseMenu, () => pause.TogglePause(pauseMenu));
        MakeButton("Options", pauseMenu, () => pause.SwitchMenu(options));
        MakeButton("Respawn", pauseMenu, damage.instaDeath);
        MakeButton("Main Menu", pauseMenu, () => jump.GoToScene("Main Menu"));
        MakeButton("Back", options, () => pause.SwitchMenu(pauseMenu));
        MakeButton("Buy", shop, () => storage.buy(banana));
        MakeButton("Heal", shop, () => damage.Heal(1));
        MakeButton("Close", shop, () => pause.TogglePause(shop));
        move.pauseScript = pause;
        move.pauseScreen = pauseMenu;
        var unpause = Make("unpause").AddComponent<UnpauseAtBeginning>();
        unpause.playerController = move;
        unpause.pauseScript = pause;

        // The shopkeeper's 3 by 1 trigger, centred at x -7, spans x -8.5 to -5.5. Its bubble child
        // sits 1 above, and clicking the bubble pauses with the shop panel.
        var shopkeeper = Make("shopkeeper", -7, 0.5f, tag: "interactable");
        var interact = shopkeeper.AddComponent<interactables>();
        interact.rangeDetector = Box(shopkeeper, 3, 1, true);
        interact.interactBubble = Make("bubble", 0, 1, shopkeeper);
        interact.interactBubble.AddComponent<Button>().onClick.AddListener(() => pause.PauseGame(shop));

        // Two coins, worth 1 and 5, at x 4 and 6.
        foreach (var (x, value) in new[] { (4f, 1), (6f, 5) })
        {
            var coinObject = Make("coin", x, 0.5f);
            var script = coinObject.AddComponent<coin>();
            script.CC2D = Box(coinObject, 1, 1, true);
            script.CoinNum = value;
        }
        for (int number = 1; number <= 2; number++)
        {
            // Pieces are named brainPiece1 and brainPiece2 and stand at x -3 and -4.
            var pieceObject = Make("brainPiece" + number, -2 - number, 0.5f);
            Box(pieceObject, 1, 1, true);
            var piece = pieceObject.AddComponent<BPCollection>();
            piece.stage = 1;
            piece.BPNum = number;
            piece.SprRnd = pieceObject.AddComponent<SpriteRenderer>();
            piece.Collected = Art("collected");
            piece.notCollected = Art("notCollected");
        }
        // Hazards at x 8 and 12 take 1 and 3 hearts; 3 equals maxHealth.
        foreach (var (x, hearts) in new[] { (8f, 1), (12f, 3) })
        {
            var hazardObject = Make("hazard", x, 0.5f);
            var hazard = hazardObject.AddComponent<damageDoing>();
            hazard.BC2D = Box(hazardObject, 1, 1, true);
            hazard.damage = hearts;
        }
        // The enemy's 1 by 2 trigger, centred at y 1, spans y 0 to 2. Its label is a TextMeshPro
        // rather than the TextMeshProUGUI used elsewhere.
        var enemy = Make("enemy", 2.4f, 1, tag: "enemy");
        Box(enemy, 1, 2, true);
        enemy.AddComponent<enemyHealth>().damageIndicator = Text<TextMeshPro>("label", enemy);

        // The old monkey at x -30 stands apart from the rest, with no feet detector and no
        // shootPoint under its mover.
        var oldMonkey = Make("oldMonkey", -30, 0.5f);
        oldMonkey.AddComponent<Rigidbody2D>().gravityScale = 2;
        oldMonkey.AddComponent<Animator>();
        oldMonkey.AddComponent<SpriteRenderer>();
        Box(oldMonkey, 1, 1, false);
        var old = oldMonkey.AddComponent<PlayerMoveOld>();
        old.speed = 5;
        old.jumpPower = 10;
        old.shootPointMover = Make("oldShootPointMover", parent: oldMonkey);
    }
}
