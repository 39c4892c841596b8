/*
 * Fills Engine.Scenes with one builder per scene name, so that loading a name runs the matching
 * method once Engine.Load has emptied the scene. Builders make scene objects with new GameObject,
 * which join the scene at once, and prefabs with Engine.Prefab, which stay outside it until
 * Instantiate copies them. Fields are set right after AddComponent, during the load, so they are
 * already in place when the next Engine.Frame calls each new script's Start. Label gives an object
 * a Text, which the host prints as "name: text" while it is active, and Button gives one a
 * ChangeScene naming the scene it leads to.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene that the scripts load or name, with the values that Unity's inspector would
/// hold. Scenes themselves are not written; each is one short method here.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Assigning through the indexer replaces any builder already stored, so calling Register
        // again, as each Program.Start does, still leaves one entry per name.
        Engine.Scenes["Home"] = Home;
        Engine.Scenes["Mode1"] = Mode1;
        Engine.Scenes["Mode2"] = Mode2;
        Engine.Scenes["Mode3"] = Mode3;
        // The six scenes built by Result differ only in their text, and each gets a Back button
        // that leads to Home.
        Engine.Scenes["Mode1Clear"] = () => Result("航行成功！");
        Engine.Scenes["Mode1Miss"] = () => Result("航行失敗…");
        Engine.Scenes["Mode3Clear"] = () => Result("エサやり成功！");
        Engine.Scenes["Mode3Miss"] = () => Result("エサやり失敗…");
        Engine.Scenes["成功"] = () => Result("タワーバトル勝利！");
        Engine.Scenes["失敗"] = () => Result("タワーバトル敗北…");
        // Clear and End build a single label with no script, so nothing in those scenes leads to
        // another one.
        Engine.Scenes["Clear"] = () => Label("Result", "ゲームクリア！目標を達成した");
        Engine.Scenes["End"] = () => Label("Result", "ゲームオーバー");
    }

    /// <summary>
    /// The home screen: money, fish and weeks, the three mode buttons, hints and two panels.
    /// </summary>
    private static void Home()
    {
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        // These goal values are set before the manager's Start, which runs on the first
        // Engine.Frame after this builder returns.
        manager.clearFish = 150;
        manager.clearMoney = 1500;
        // The three labels start empty, so the screen shows "Money: " and the like until a script
        // writes their text.
        manager.MoneyObject = Label("Money", "");
        manager.FishObject = Label("Fish", "");
        manager.WeeksObject = Label("Weeks", "");
        // A button object has a ChangeScene but no Text, so the screen lists only its name, and
        // the host's send command reaches it by that name.
        Button("Mode1Button", "Mode1");
        Button("Mode2Button", "Mode2");
        Button("Mode3Button", "Mode3");

        HintManager hint = new GameObject("HintManager").AddComponent<HintManager>();
        hint.message = new[]
        {
            "ボートは敵をよけて走らせよう",
            "タワーバトルでは敵のタワーを先に倒そう",
            "魚をクリックしてエサをあげよう",
            "鳥にエサをあげると空腹度が上がるよ",
            "6週間で目標の魚とお金を集めよう"
        };
        hint.HintText = Label("HintText", "");
        // The icons are bare objects, printed by name only while they are active.
        hint.HintIcon = new[] { new GameObject("HintIcon1"), new GameObject("HintIcon2") };

        SetImage image = new GameObject("SetImage").AddComponent<SetImage>();
        image.ImageObject = new GameObject("Image");
        // While inactive, the image and the panel are left off the screen, and any script on them
        // gets no Start or Update until something activates them.
        image.ImageObject.SetActive(false);
        Label("Panel", "目標: 魚150匹、お金1500万円").SetActive(false);
    }

    /// <summary>
    /// The boat run: a prompt for Space, and the manager with its prefabs, texts and reward.
    /// </summary>
    private static void Mode1()
    {
        Label("Start5", "スペースキーでスタート").AddComponent<Start5>();
        // Prefabs are never in Engine.Objects, so they get no Start, Update or contacts, and only
        // their Instantiate copies act. Instantiate copies fields with MemberwiseClone and gives
        // each copy its own arrays, so a copy's damageEfect and CruiseIcon still point at these
        // same prefabs.
        GameObject effect = Engine.Prefab("DamageEfect");
        GameObject icon = Engine.Prefab("CruiseIcon");
        icon.AddComponent<Icon>();
        GameObject cruiser = Engine.Prefab("Cruiser");
        CruiserController controller = cruiser.AddComponent<CruiserController>();
        controller.damageEfect = effect;
        controller.CruiseIcon = icon;
        // A BoxCollider2D is what lets copies of the cruiser and the enemy be counted by
        // Engine.Contacts and get the OnCollision2D messages.
        cruiser.AddComponent<BoxCollider2D>();
        GameObject enemy = Engine.Prefab("Enemy");
        enemy.AddComponent<Enemy>();
        enemy.AddComponent<BoxCollider2D>();
        // The home screen also has an object named Mode1Button, but the two never share a scene,
        // because Engine.Load empties one scene before it builds the next.
        CommandStatus status = new GameObject("Mode1Button").AddComponent<CommandStatus>();
        status.plusMoney = 100;
        status.changeFish = 10;

        Mode1GameManager manager = new GameObject("Mode1GameManager").AddComponent<Mode1GameManager>();
        manager.cruise = cruiser;
        manager.enemy = enemy;
        manager.time = Label("Time", "60");
        manager.countDown = Label("CountDown", "");
        manager.End = Label("End", "終了！");
        manager.End.SetActive(false);
        manager.damageEfect = effect;
        // The manager gets the reward's GameObject rather than the CommandStatus component itself.
        manager.Mode1Button = status.gameObject;
    }

    /// <summary>
    /// The tower battle: the player's tower on the right, the enemy's on the left, and the two
    /// spawners with their units.
    /// </summary>
    private static void Mode2()
    {
        Game2Cotroller game = new GameObject("Game2").AddComponent<Game2Cotroller>();
        game.PlayerMoney = Label("PlayerMoney", "");
        game.EnemyMoney = Label("EnemyMoney", "");
        game.FinishText = Label("FinishText", "");
        // FinishText is not a clone, so the screen never prints this position.
        game.FinishText.transform.position = new Vector3(0, 10, 0);
        game.FinishButton = new GameObject("FinishButton");
        game.FinishButton.SetActive(false);

        // The towers stand at x 8 and -8, and the spawners one unit inward at 7 and -7. With the
        // default 1 by 1 boxes, an object at x 7 and the tower at 8 are 1 apart, which equals the
        // sum of their half widths, so Overlap's strict test finds no contact there.
        GameObject heroTower = Tower("HeroTower", 8);
        heroTower.AddComponent<Game2Player>().HpText = Label("PlayerHp", "");
        GameObject enemyTower = Tower("EnemyTower", -8);
        enemyTower.AddComponent<Mode2EnemyManager>().HpText = Label("EnemyHp", "");

        GameObject heroes = new GameObject("PlayerCharCreate");
        heroes.transform.position = new Vector3(7, 0, 0);
        heroes.AddComponent<PlayerCharCreate>().HeroObject = new[]
        {
            Hero("Hero1", 5, 30, 5, 2), Hero("Hero2", 10, 50, 10, 1.5f), Hero("Hero3", 20, 80, 20, 1),
            Hero("Hero4", 30, 120, 30, 1), Hero("Hero5", 40, 200, 40, 0.8f), Hero("Hero6", 1, 1, 10, 1)
        };
        GameObject enemies = new GameObject("EnemySpawn");
        enemies.transform.position = new Vector3(-7, 0, 0);
        enemies.AddComponent<EnemySpawn>().EnemyObject = new[]
        {
            Enemy2("Enemy1", 3, 15, 5, 3), Enemy2("Enemy2", 6, 30, 10, 6), Enemy2("Enemy3", 10, 60, 20, 12)
        };
    }

    private static GameObject Tower(string tag, float x)
    {
        GameObject tower = new GameObject(tag);
        // The tag equals the name, so CompareTag can tell the two towers apart.
        tower.tag = tag;
        tower.transform.position = new Vector3(x, 0, 0);
        tower.AddComponent<BoxCollider2D>();
        return tower;
    }

    /// <summary>
    /// The arguments go in as power, hp, cost and speed, so Hero1 gets power 5, hp 30, cost 5 and
    /// speed 2. The blank sprite arrays have three and two entries, as attackMove and WalkMove do.
    /// </summary>
    private static GameObject Hero(string name, int power, int hp, int cost, float speed)
    {
        GameObject hero = Engine.Prefab(name);
        hero.tag = "Hero";
        Mode2Player player = hero.AddComponent<Mode2Player>();
        player.attackMove = new[] { 0.2f, 0.4f, 0.6f };
        player.WalkMove = new[] { 0.25f, 0.5f };
        player.EnemyImage = new[] { new Sprite(), new Sprite(), new Sprite() };
        player.WalkImage = new[] { new Sprite(), new Sprite() };
        player.heroPower = power;
        player.heroHp = hp;
        player.heroCost = cost;
        player.heroSpeed = speed;
        hero.AddComponent<BoxCollider2D>();
        hero.AddComponent<SpriteRenderer>();
        return hero;
    }

    /// <summary>
    /// Speed is not a parameter here: every enemy unit gets 6, and the last argument goes to
    /// enemyGift instead.
    /// </summary>
    private static GameObject Enemy2(string name, int power, int hp, int cost, int gift)
    {
        GameObject enemy = Engine.Prefab(name);
        enemy.tag = "Enemy";
        Mode2Enemy unit = enemy.AddComponent<Mode2Enemy>();
        unit.attackMove = new[] { 0.2f, 0.4f, 0.6f };
        unit.EnemyImage = new[] { new Sprite(), new Sprite(), new Sprite() };
        unit.enemyPower = power;
        unit.enemyHp = hp;
        unit.enemyCost = cost;
        unit.enemyGift = gift;
        unit.enemySpeed = 6;
        enemy.AddComponent<BoxCollider2D>();
        enemy.AddComponent<SpriteRenderer>();
        return enemy;
    }

    /// <summary>
    /// The feeding round: the manager with its texts, the fish and bird prefabs and the reward;
    /// maxTime and Par keep the script's defaults.
    /// </summary>
    private static void Mode3()
    {
        CommandStatus status = new GameObject("Mode3Button").AddComponent<CommandStatus>();
        // This reward is 150 and 15, where Mode1's is 100 and 10.
        status.plusMoney = 150;
        status.changeFish = 15;
        Mode3GameManager manager = new GameObject("Mode3GameManager").AddComponent<Mode3GameManager>();
        manager.GameText = Label("GameText", "");
        manager.FishEatText = Label("FishEatText", "");
        manager.HungryParText = Label("HungryParText", "");
        manager.Fish1 = Engine.Prefab("Fish1");
        // The two fish prefabs differ only in fishSeed, 0 and 1.
        manager.Fish1.AddComponent<FishController>().fishSeed = 0;
        manager.Fish2 = Engine.Prefab("Fish2");
        manager.Fish2.AddComponent<FishController>().fishSeed = 1;
        manager.Bird = Engine.Prefab("Bird");
        manager.Bird.AddComponent<BardControlle>();
        manager.Mode3Button = status.gameObject;
    }

    /// <summary>
    /// A result: what happened, and a Back button to the home screen.
    /// </summary>
    private static void Result(string text)
    {
        Label("Result", text);
        Button("Back", "Home");
    }

    private static GameObject Label(string name, string text)
    {
        GameObject label = new GameObject(name);
        label.AddComponent<Text>().text = text;
        return label;
    }

    private static void Button(string name, string sceneName)
    {
        new GameObject(name).AddComponent<ChangeScene>().sceneName = sceneName;
    }
}
