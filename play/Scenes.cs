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
        Engine.Scenes["Home"] = Home;
        Engine.Scenes["Mode1"] = Mode1;
        Engine.Scenes["Mode1Clear"] = () => Result("航行成功！");
        Engine.Scenes["Mode1Miss"] = () => Result("航行失敗…");
        Engine.Scenes["Mode3Clear"] = () => Result("エサやり成功！");
        Engine.Scenes["Mode3Miss"] = () => Result("エサやり失敗…");
        Engine.Scenes["成功"] = () => Result("タワーバトル勝利！");
        Engine.Scenes["失敗"] = () => Result("タワーバトル敗北…");
        Engine.Scenes["Clear"] = () => Label("Result", "ゲームクリア！目標を達成した");
        Engine.Scenes["End"] = () => Label("Result", "ゲームオーバー");
    }

    /// <summary>
    /// The home screen: money, fish and weeks, the three mode buttons, hints and two panels.
    /// </summary>
    private static void Home()
    {
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.clearFish = 150;
        manager.clearMoney = 1500;
        manager.MoneyObject = Label("Money", "");
        manager.FishObject = Label("Fish", "");
        manager.WeeksObject = Label("Weeks", "");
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
        hint.HintIcon = new[] { new GameObject("HintIcon1"), new GameObject("HintIcon2") };

        SetImage image = new GameObject("SetImage").AddComponent<SetImage>();
        image.ImageObject = new GameObject("Image");
        image.ImageObject.SetActive(false);
        Label("Panel", "目標: 魚150匹、お金1500万円").SetActive(false);
    }

    /// <summary>
    /// The boat run: a prompt for Space, and the manager with its prefabs, texts and reward.
    /// </summary>
    private static void Mode1()
    {
        Label("Start5", "スペースキーでスタート").AddComponent<Start5>();
        GameObject effect = Engine.Prefab("DamageEfect");
        GameObject icon = Engine.Prefab("CruiseIcon");
        icon.AddComponent<Icon>();
        GameObject cruiser = Engine.Prefab("Cruiser");
        CruiserController controller = cruiser.AddComponent<CruiserController>();
        controller.damageEfect = effect;
        controller.CruiseIcon = icon;
        cruiser.AddComponent<BoxCollider2D>();
        GameObject enemy = Engine.Prefab("Enemy");
        enemy.AddComponent<Enemy>();
        enemy.AddComponent<BoxCollider2D>();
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
        manager.Mode1Button = status.gameObject;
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
