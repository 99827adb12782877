// The two scenes, StartMenu and MainScene, built as the scene files would: the objects with their
// components and public fields, wired to each other. Art is blank.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public static class Scenes
{
    static Color green = new Color(0, 1, 0);
    static Color red = new Color(1, 0, 0);

    public static void register()
    {
        // The keys are the names given to LoadScene; a name without a builder makes the next
        // frame's load throw KeyNotFoundException.
        SceneManager.builders["StartMenu"] = startMenu;
        SceneManager.builders["MainScene"] = mainScene;
    }

    /// <summary>
    /// Every object gets a RectTransform of width by 40, is created at the root and is then moved
    /// under parent, staying at the root when parent is null. GetComponent comes first, so
    /// add&lt;Transform&gt; and add&lt;RectTransform&gt; return that RectTransform rather than
    /// adding another, which is how plain holders such as Prefabs are made.
    /// </summary>
    static T add<T>(Transform parent, string name, float width = 100) where T : Component, new()
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        ((RectTransform)go.transform).sizeDelta = new Vector2(width, 40);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    static Button button(Transform parent, string name, UnityAction call)
    {
        Button b = add<Button>(parent, name);
        b.onClick.AddListener(call);
        return b;
    }

    static void startMenu()
    {
        StartMenu menu = add<StartMenu>(null, "StartMenu");
        Help help = add<Help>(menu.transform, "HelpPanel");
        help.textPakage = add<Image>(help.transform, "TextPakage", 300);
        help.text1 = add<Text>(help.textPakage.transform, "Text1");
        help.text2 = add<Text>(help.textPakage.transform, "Text2");
        button(help.transform, "Next", help.nextStage);
        button(help.transform, "CloseHelp", menu.OnExitHelp);
        Text about = add<Text>(menu.transform, "AboutPanel", 300);
        about.text = "一个靠吃东西控制体重的小游戏";
        button(about.transform, "CloseAbout", menu.OnExitAbout);
        menu.helpPanel = help.gameObject;
        menu.aboutPanel = about.gameObject;
        button(menu.transform, "Start", menu.OnStartGame);
        // The Help button has two listeners, run in the order added: menu.OnHelp, then
        // help.initialize.
        button(menu.transform, "Help", menu.OnHelp).onClick.AddListener(help.initialize);
        button(menu.transform, "About", menu.OnAbout);
        button(menu.transform, "Quit", menu.OnQuit);
        // Both panels are built with their children and then hidden. SetActive wakes nothing while
        // a scene is being built, so the panels' scripts get Awake only when later shown.
        menu.helpPanel.SetActive(false);
        menu.aboutPanel.SetActive(false);
    }

    static void mainScene()
    {
        // The prefabs' holder is inactive, so only their clones run.
        Transform prefabs = add<Transform>(null, "Prefabs");
        // Instantiate puts each clone at the root with the prototype's own activeSelf, which is
        // true, so the holder's inactivity does not carry over.
        prefabs.gameObject.SetActive(false);
        Global.loadNutritionList();
        Food food = add<Food>(prefabs, "Food");
        food.gameObject.tag = "food";
        // The box sizes decide contact. With the mouth's 60 by 60 box, a food clone touches it
        // once both centres are less than 50 apart on x and on y, since (40 + 60) / 2 = 50.
        food.gameObject.AddComponent<Collider2D>().size = new Vector2(40, 40);
        food.gameObject.AddComponent<SpriteRenderer>();
        food.speed = 200;
        // The array length is read from Global.foodCount after loadNutritionList has run. Each
        // sprite is named food0, food1 and so on, the name that look prints for a SpriteRenderer.
        food.sprites = new Sprite[Global.foodCount];
        for (int i = 0; i < Global.foodCount; i++)
            food.sprites[i] = new Sprite { name = "food" + i };
        CalText calText = add<CalText>(prefabs, "CalText");
        calText.gameObject.AddComponent<Animator>();
        calText.color1 = green;
        calText.color2 = red;
        add<Text>(calText.transform, "TextBG");
        add<Text>(calText.transform, "Text");
        RankListItem item = add<RankListItem>(prefabs, "RankListItem", 300);
        foreach (string column in new string[] { "NickName", "Time" })
        {
            Transform cell = add<Transform>(item.transform, column);
            add<Text>(cell, "Textb");
            add<Text>(cell, "Textw");
        }

        GlobalInstance global = add<GlobalInstance>(null, "GlobalInstance");
        global.aniBG = add<Animator>(null, "Background");
        global.initialSpeed = 1;
        Player player = add<Player>(null, "Player");
        player.gameObject.AddComponent<Animator>();
        Body body = add<Body>(player.transform, "Body");
        // A straight line from 0.6 at time 0 to 1.6 at time 1, held flat outside that range;
        // Evaluate(0.5) gives 1.1.
        body.curve = AnimationCurve.Linear(0, 0.6f, 1, 1.6f);
        Mouth mouth = add<Mouth>(player.transform, "Mouth");
        mouth.gameObject.tag = "Player";
        mouth.gameObject.AddComponent<Collider2D>().size = new Vector2(60, 60);
        mouth.gameObject.AddComponent<Animator>();
        mouth.auSource = mouth.gameObject.AddComponent<AudioSource>();
        add<ParticleSystem>(mouth.transform, "psSaliva").gameObject.AddComponent<Renderer>();
        mouth.calTextIns = calText;
        mouth.calTag = add<caloryTag>(null, "CaloryTag");
        mouth.calTag.text = add<Text>(mouth.calTag.transform, "Text");
        mouth.calTag.textBg = add<Text>(mouth.calTag.transform, "TextBG");
        FoodGenerator fg = add<FoodGenerator>(null, "FoodGenerator");
        fg.transform.position = new Vector3(600, 0, 0);
        fg.food = food;
        fg.interval = 2;
        fg.step = 0.2f;
        fg.minInterval = 0.5f;

        // The chained assignment stores one HpBar in mouth.hpBar. The timer and the button panel
        // get it below, and it gets its buttonPanel, endPanel and ntPanel in the same chained way.
        HpBar hpBar = mouth.hpBar = add<HpBar>(null, "HpBar");
        hpBar.thisBar = add<Image>(hpBar.transform, "Bar", 200);
        hpBar.body = body;
        hpBar.aus = add<AudioSource>(null, "GameOverSound");
        hpBar.bgm = add<AudioSource>(null, "Bgm");
        // The blood frame is a red image 800 wide, kept hidden; only its GameObject is stored.
        hpBar.bloodFrame = add<Image>(null, "BloodFrame", 800).gameObject;
        hpBar.bloodFrame.GetComponent<Image>().color = red;
        hpBar.bloodFrame.SetActive(false);
        Timer timer = add<Timer>(null, "Timer");
        timer.txTimer = add<Text>(timer.transform, "Text");
        timer.txTimerBg = add<Text>(timer.transform, "TextBG");
        timer.hpBar = hpBar;
        timer.fg = fg;
        timer.AniBG = global.aniBG;

        ButtonPanel panel = hpBar.buttonPanel = add<ButtonPanel>(null, "ButtonPanel");
        panel.hpBar = hpBar;
        panel.fg = fg;
        panel.aniBg = global.aniBG;
        panel.pauseButon = button(panel.transform, "Pause", panel.pause);
        button(panel.transform, "Resume", panel.resume);
        button(panel.transform, "Exit", panel.onExit);
        button(panel.transform, "Jump", player.jump);
        // A plain holder whose Cancel and Confirm buttons stay hidden with it until the dialog is
        // shown.
        panel.exitDialgue = add<Transform>(panel.transform, "ExitDialog").gameObject;
        button(panel.exitDialgue.transform, "Cancel", panel.onCancel);
        button(panel.exitDialgue.transform, "Confirm", panel.onConfirm);
        panel.exitDialgue.SetActive(false);

        EndPanel end = hpBar.endPanel = add<EndPanel>(null, "EndPanel");
        end.textB = add<Text>(end.transform, "TextB");
        end.textW = add<Text>(end.transform, "TextW");
        end.timer = timer;
        end.calTag = mouth.calTag;
        end.rankListItem = item;
        end.content = add<RectTransform>(end.transform, "Content", 300).gameObject;
        end.inputNickName = add<InputField>(end.transform, "InputNickName");
        end.btnSubmit = button(end.transform, "Submit", end.OnSubmit);
        button(end.transform, "Again", end.OnAgain);
        // The end panel, with its nickname field and Submit button, stays hidden until shown, so
        // type InputNickName finds nothing before then.
        end.gameObject.SetActive(false);

        Hint hint = add<Hint>(null, "Hint");
        hint.t1 = add<Text>(hint.transform, "Text1");
        hint.t2 = add<Text>(hint.transform, "Text2");
        hint.t1.text = hint.t2.text = "食物会飞向嘴巴，吃下去体重就会变化";
        hint.textAnchor = add<Image>(hint.transform, "TextAnchor", 300);
        // The Button added here lets the command click Hint reach hint.OnClick, since find looks
        // for a Button by the object's name.
        hint.gameObject.AddComponent<Button>().onClick.AddListener(hint.OnClick);

        NutritionPanel nutrition = hpBar.ntPanel = player.ntPanel = add<NutritionPanel>(null, "NutritionPanel");
        nutrition.body = body;
        // Both arrays hold six entries; the loop below fills pgBars at indices 0 to 5 as PGBar0 to
        // PGBar5.
        nutrition.consumeSpeed = new int[] { 2, 1, 2, 3, 1, 2 };
        nutrition.pgBars = new PGBar[6];
        for (int i = 0; i < 6; i++)
        {
            PGBar bar = nutrition.pgBars[i] = add<PGBar>(nutrition.transform, "PGBar" + i);
            bar.initialValue = 50;
            bar.normalColor = green;
            bar.dangerColor = red;
            add<Text>(bar.transform, "LabelBG");
            add<Text>(bar.transform, "Label");
            // The innermost add runs first and each returns a RectTransform, so this builds
            // PGbarBg holding PGBarMask holding the PGBarFront image, 100 wide.
            add<Image>(add<Transform>(add<Transform>(bar.transform, "PGbarBg"), "PGBarMask"), "PGBarFront");
            add<Text>(bar.transform, "changeTag").gameObject.AddComponent<Animator>();
        }
    }
}
