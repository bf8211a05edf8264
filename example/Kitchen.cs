// The host's part, which the engine and a scene play in the game: builds the kitchen in code with the
// stand-in engine, runs frames and answers typed commands. Art is blank: digits, signs and models are empty objects.
using System;
using System.Collections.Generic;
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole kitchen in the constructor, then answers one typed command per call to Do.
/// </summary>
public class Kitchen
{
    public GameObject Player;
    public Money Money;
    public GeneralTrigger GT;
    public GameManager GM;
    public ForGamburger FG;
    public ReturnCostumer RC;
    public CharControll CC;
    public CutletButton Griddle;
    public BreadButton Toaster;
    public FryerCrudes Fryer;
    public ActiveButtons[] Drinks;
    public GameObject[] ScreenButtons;
    readonly Dictionary<string, (GameObject button, Action click)> clicks;

    public Kitchen()
    {
        // Comes before any Make, since every GameObject constructor adds itself to Engine.objects.
        Engine.Reset();
        // Templates hang under this inactive parent, so Find, physics and look never see them. A
        // copy made by Instantiate of a child is still active, because the child's own activeSelf
        // stays true.
        GameObject prefabs = Make("Prefabs", 0, -50, 0);
        prefabs.SetActive(false);
        GameObject cutletFried = Item("CutletFried", 0, 0, 0, prefabs), breadFried = Item("BreadFried", 0, 0, 0, prefabs);
        // x 3.4, 4, 4.6 and 5.2 match the drink buttons at 3.4 + 0.6 * i.
        GameObject[] full = { Item("glass of coffee", 3.4f, 1, 2, prefabs), Item("glass of water", 4, 1, 2, prefabs), Item("glass with Grape", 4.6f, 1, 2, prefabs), Item("glass with Sprite", 5.2f, 1, 2, prefabs) };

        Player = Make("FirstPersonCharacter", 0, 1.5f, 0);
        Money = Player.AddComponent<Money>();
        GT = Player.AddComponent<GeneralTrigger>();
        // Camera at the player's own position with the all-zero rotation, so its ray runs along
        // +z.
        GT.cam = Make("Camera", 0, 0, 0, Player).AddComponent<Camera>();
        GT.ForStuff = Make("ForStuff", 0, -0.5f, 0, GT.cam.gameObject);
        GT.KnifeG = Hidden("Knife", Player);
        GT.clip = GT.KnifeG.AddComponent<Animation>();
        GT.KnifeAnimLength = 0.5f;
        GT.ForYourGamburgerInst = Make("YourOrder", 10, 1, 3, prefabs);
        GT.GetInToTheTrash = Hidden("TrashHint", null);
        GT.GetInToTheShower = Hidden("WashHint", null);
        // Take and Put share one spot; Put starts hidden, so Take is the one shown.
        GT.OnButton = Make("TakeButton", -0.8f, -0.6f, 0);
        GT.OffButton = Make("PutButton", -0.8f, -0.6f, 0);
        GT.OffButton.SetActive(false);

        GameObject manager = Make("GameManager", 0, 0, 0);
        GM = GT.GM = manager.AddComponent<GameManager>();
        GM.Audio = manager.AddComponent<AudioSource>();
        GM.Sounds = new[] { "moyka", "Napitok", "Zharka", "Fritur", "Ok", "No" }.Select(n => new AudioClip { name = n }).ToArray();
        GM.PauseMenu = Hidden("PauseMenu", null);
        GM.PauseMenu.AddComponent<GBNHZshow>();
        var reward = Make("RewardButton", 0, 0, 0, GM.PauseMenu).AddComponent<GBNHZbtnReward>();
        reward.Loading = Hidden("Loading", reward.gameObject);
        reward.Request = Make("RewardRequest", 0, 0, 0, prefabs);
        reward.Request.AddComponent<GBNHZshowReward>();

        // Station runs before the Find of "AnchorCutlet" in the next line, since Find only sees
        // objects that already exist and are active.
        Griddle = Station("Cutlet", -6, cutletFried).AddComponent<CutletButton>();
        (Griddle.ON, Griddle.OFF, Griddle.TimerText, Griddle.CutletFried, Griddle.Anchor) = (Hidden("on", Griddle.gameObject), Make("off", 0, 0, 0, Griddle.gameObject), Griddle.gameObject.AddComponent<TextMesh>(), cutletFried, GameObject.Find("AnchorCutlet"));
        // Same order as the griddle: Station creates "AnchorBread" before it is found.
        Toaster = Station("Bread", -4, breadFried).AddComponent<BreadButton>();
        (Toaster.ON, Toaster.OFF, Toaster.TimerText, Toaster.BreadFried, Toaster.Anchor) = (Hidden("on", Toaster.gameObject), Make("off", 0, 0, 0, Toaster.gameObject), Toaster.gameObject.AddComponent<TextMesh>(), breadFried, GameObject.Find("AnchorBread"));

        // Boards at x -2.4, -1.8, -1.2 and -0.6. The first three cut into an empty holder with a
        // sliced child ("sliced cheese", "onion sliced", "tomato sliced"), while lettuce cuts
        // straight into a carried item.
        string[] whole = { "cheese", "onion", "tomato" };
        for (int i = 0; i < 4; i++)
        {
            GameObject cut = i < 3 ? Make(whole[i] + " cut", 0, 0, 0, prefabs) : Item("LettuceClean", 0, 0, 0, prefabs);
            if (i < 3) Item(i == 0 ? "sliced cheese" : whole[i] + " sliced", 0, 0, 0, cut);
            Make(i < 3 ? whole[i] : "lettuce", -2.4f + 0.6f * i, 1, 3, null, "Slised", 0.2f).AddComponent<Slised>().SlisedPrefab = cut;
        }
        Item("Lettuce", 0.5f, 1, 2);
        Make("AnchorLettuce", 0.5f, 1, 3, null, "Untagged", 0.3f, true);
        Item("EmptyGlass", 2.5f, 1, 2);
        Make("GlassStand", 2.5f, 1, 3, null, "jingle", 0.2f).AddComponent<RefullButtons>().EmptyGlass = Item("EmptyGlass", 2.5f, 1, 1.4f, prefabs);
        GameObject soda = Make("AnchorSoda", 4, 1, 3, null, "Untagged", 0.3f, true);
        Make("SodaCounter", 4, 0.55f, 3, null, "Untagged", 0.3f);
        string[] drinks = { "coffee", "water", "grape", "sprite" };
        // Every button gets all four full-glass templates; the flag set after the loop picks the
        // one matching its name, in the order of drinks.
        Drinks = new ActiveButtons[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject button = Make(drinks[i], 3.4f + 0.6f * i, 1, 4, null, "Button", 0.1f);
            Drinks[i] = button.AddComponent<ActiveButtons>();
            (Drinks[i].ON, Drinks[i].OFF, Drinks[i].TimeFill, Drinks[i].Anchor) = (Hidden("on", button), Make("off", 0, 0, 0, button), button.AddComponent<TextMesh>(), soda);
            (Drinks[i].CoffeeFull, Drinks[i].WaterFull, Drinks[i].GrapeFull, Drinks[i].SpriteFull) = (full[0], full[1], full[2], full[3]);
        }
        (Drinks[0].Coffee, Drinks[1].Water, Drinks[2].Grape, Drinks[3].Sprite) = (true, true, true, true);

        // Raw fries at x 6.4, 7 and 7.6, in front of the fryer at x 7.
        for (int i = 0; i < 3; i++) Item("fries crude", 6.4f + 0.6f * i, 1, 2);
        Fryer = Make("fryer", 7, 1, 3, null, "Untagged", 0.3f, true).AddComponent<FryerCrudes>();
        (Fryer.oil, Fryer.FryerTimerText, Fryer.FryingCrud) = (2, Fryer.gameObject.AddComponent<TextMesh>(), Item("PackagingFries", 7, 1, 4, prefabs));
        Fryer.OilLevel = new[] { Make("oil full", 0, 0, 0, Fryer.gameObject), Hidden("oil half", Fryer.gameObject) };
        Fryer.DeepFryer = new[] { Hidden("basket left", Fryer.gameObject), Hidden("basket right", Fryer.gameObject) };
        Make("OilCan", 8, 1, 3, null, "jingle", 0.2f).AddComponent<OilRefull>().Fryer = Fryer;
        Make("AnchorFries", 8, 1, 4, null, "Untagged", 0.3f, true);
        Make("AnchorGamburger", 10, 1, 3, null, "Untagged", 0.3f, true);
        Make("TrashCan", 12, 1, 3, null, "Trash", 0.3f);
        // Centre at y -1000 with radius 1000 puts the surface at y 0, so a falling item of radius
        // 0.1 stops with its centre just above 0.1.
        Make("Floor", 0, -1000, 0, null, "Untagged", 1000).AddComponent<Ground>().Debazhim = Make("FloorText", 0, 0, 0).AddComponent<Text>();

        GameObject orders = Make("Orders", 0, 2, 6);
        FG = GT.FG = orders.AddComponent<ForGamburger>();
        (FG.M, FG.GM, FG.Randompoints, FG.randomBurger, FG.ForDel) = (Money, GM, new List<int>(), new List<GameObject>(), new GameObject[5]);
        FG.Points = Make("BurgersMade", 0, 0, 0, orders).AddComponent<Text>();
        // One sample per Ingr name, in the enum's order.
        FG.InridientsG = Enum.GetNames(typeof(Ingr)).Select(n => Make("sample " + n, 0, 0, 0, prefabs)).ToArray();
        // Five slots stacked 0.05 apart, from y 2 to 2.2; ForDel also holds five.
        FG.InstSample = Enumerable.Range(0, 5).Select(i => Make("sample slot " + i, 0, 0.05f * i, 0, orders)).ToArray();
        FG.GamburgerSample = Hidden("OrderSample", orders);
        // Signs are named "coffee sign" and so on, in the order of drinks; Show lists the active
        // ones.
        FG.Lemonade = drinks.Select(n => Hidden(n + " sign", orders)).ToArray();

        RC = Make("Bell", 1.5f, 1, 3, null, "jingleRC", 0.1f).AddComponent<ReturnCostumer>();
        (RC.FG, RC.GT, RC.FinalOrder, RC.AreYouSurePanel) = (FG, GT, Hidden("FinalOrder", null), Hidden("AreYouSure", null));
        FG.OrderOver = Make("OrderResult", 0, 0, 0, RC.FinalOrder).AddComponent<Text>();

        GameObject costumer = Make("Costumer", 0, 1, 8, null, "Untagged", 0.3f);
        // Kinematic, so the customer never falls, yet its Rigidbody lets trigger messages fire
        // with Point and Exit.
        costumer.AddComponent<Rigidbody>().isKinematic = true;
        CC = RC.CC = costumer.AddComponent<CharControll>();
        (CC.ActiveChar, CC.Anim, CC.FG, CC.RC, CC.Player, CC.ActiveCharMat) = (costumer, costumer.AddComponent<Animator>(), FG, RC, Player.transform, new Material());
        CC.Greben = new[] { Hidden("cap", costumer), Hidden("hair", costumer), Hidden("hat", costumer) };
        CC.CharTex = new[] { new Texture { name = "skin 1" }, new Texture { name = "skin 2" } };
        CC.StartPoint = Make("Door", 0, 1, 8).transform;
        CC.Point = Make("Point", 0, 1, 5, null, "Untagged", 0.3f, true).transform;
        CC.Point.gameObject.AddComponent<HammerTime>().CC = CC;
        CC.NalevoVykhodMolodoyChelovek = Make("Exit", 4, 1, 8, null, "Untagged", 0.3f, true).transform;
        CC.NalevoVykhodMolodoyChelovek.gameObject.AddComponent<LeaveTrigger>().CC = CC;
        GameObject clock = Make("OrderClock", 0, 2.5f, 5);
        (CC.NumbersMinutes, CC.NumbersSecondTen, CC.NumbersSecond) = (Digits("minutes", 7, clock), Digits("seconds ten", 6, clock), Digits("seconds", 10, clock));

        GameObject screen = Make("Screen", 0, 0, 0);
        Make("Ads", 0, 0, 0).AddComponent<GBNHZinit>().gameObject.AddComponent<GBNHZCrosspromoShow>();
        var hide = screen.AddComponent<ShowHide>();
        (hide.menu, hide.btn1, hide.btn2) = (new[] { GM.PauseMenu }, Make("UrlButton", 0, 0, 0, screen), Make("YouTubeButton", 0, 0, 0, screen));
        ScreenButtons = new[] { GT.OnButton, GT.OffButton, Make("KnifeButton", -0.5f, -0.6f, 0), Make("PauseButton", 0.8f, 0.8f, 0) };
        screen.AddComponent<Resizer>().btn = ScreenButtons;
        // Each name maps to the button's object and its action. Do refuses the click while the
        // object is not active in the hierarchy, so Yes/No work only while AreYouSure shows.
        clicks = new Dictionary<string, (GameObject, Action)>
        {
            ["yes"] = (Make("YesButton", 0, 0, 0, RC.AreYouSurePanel), () => RC.AreYouSure(1)),
            ["no"] = (Make("NoButton", 0, 0, 0, RC.AreYouSurePanel), () => RC.AreYouSure(2)),
            ["ok"] = (Make("OkButton", 0, 0, 0, RC.FinalOrder), () => RC.FinalOrder.SetActive(false)),
            ["pause"] = (ScreenButtons[3], () => GM.ButtonPause(true)),
            ["resume"] = (Make("ResumeButton", 0, 0, 0, GM.PauseMenu), () => GM.ButtonPause(false)),
            ["reward"] = (reward.gameObject, reward.Click),
            ["url"] = (hide.btn1, hide.btn1.AddComponent<ButtonUrl>().OpenUrl),
            ["youtube"] = (hide.btn2, hide.btn2.AddComponent<ButtonYouTube>().OpenUrlYouTube),
        };
        // One 0.02 s frame runs before the first command.
        Engine.Run(0.02f);
    }

    /// <summary>
    /// x, y, z is an offset from the parent's world position. The world position is computed first,
    /// because setting parent keeps the world position. A radius of 0 adds no collider.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged", float radius = 0, bool trigger = false)
    {
        var g = new GameObject(name) { tag = tag };
        var at = new Vector3(x, y, z);
        if (parent != null)
        {
            g.transform.parent = parent.transform;
            at = at + parent.transform.position;
        }
        g.transform.position = at;
        if (radius > 0)
        {
            var c = g.AddComponent<SphereCollider>();
            (c.radius, c.isTrigger) = (radius, trigger);
        }
        return g;
    }

    /// <summary>
    /// Created at the parent's position (or the origin) and inactive.
    /// </summary>
    static GameObject Hidden(string name, GameObject parent)
    {
        GameObject g = Make(name, 0, 0, 0, parent);
        g.SetActive(false);
        return g;
    }

    // Whatever the player carries: tag Stuff, layer 9 with a glow, at rest until dropped.
    static GameObject Item(string name, float x, float y, float z, GameObject parent = null)
    {
        GameObject g = Make(name, x, y, z, parent, "Stuff", 0.1f);
        g.layer = 9;
        g.AddComponent<Rigidbody>().isKinematic = true;
        g.AddComponent<Glow>().GlowG = Hidden("glow", g);
        return g;
    }

    // Three raw items, the anchor they cook on and the station's button.
    static GameObject Station(string raw, float x, GameObject fried)
    {
        for (int i = 0; i < 3; i++) Item(raw, x - 0.6f + 0.6f * i, 1, 2);
        GameObject button = Make(raw + "Button", x, 1, 4);
        Make("Anchor" + raw, x, 1, 3, null, "Untagged", 0.3f, true).AddComponent<Anchor>().button = button;
        return button;
    }

    static GameObject[] Digits(string name, int count, GameObject clock) => Enumerable.Range(0, count).Select(i => Hidden(name + " " + i, clock)).ToArray();

    /// <summary>
    /// Index of the first lit digit, or -1 when none is lit; for example, digit 7 lit gives "7".
    /// </summary>
    static string Lit(GameObject[] digits) => Array.FindIndex(digits, d => d.activeSelf).ToString();

    /// <summary>
    /// Null gives "none"; an empty list gives an empty string.
    /// </summary>
    static string Names(IEnumerable<Ingr> parts) => parts == null ? "none" : string.Join(" ", parts);

    public void Do(string line)
    {
        // A blank line gives no words, so FirstOrDefault is null and nothing happens.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = string.Join(" ", words.Skip(1));
        try
        {
            switch (words.FirstOrDefault())
            {
                case null: return;
                case "look":
                    int n = 1;
                    string name = rest;
                    // A trailing number is an index only with three or more words: "look tomato
                    // cut 2" seeks the second "tomato cut". The else resets n because a failed
                    // TryParse leaves it 0.
                    if (words.Length > 2 && int.TryParse(words[^1], out n)) name = string.Join(" ", words[1..^1]);
                    else n = 1;
                    // n-th active object of that name in creation order; n 0 or below counts as 1.
                    GameObject target = Engine.objects.Where(g => g.name == name && g.activeInHierarchy).Skip(n - 1).FirstOrDefault();
                    if (target == null)
                    {
                        Console.WriteLine("Nothing named " + name + " (" + n + ")");
                        return;
                    }
                    SphereCollider body = target.GetComponent<SphereCollider>();
                    // Stands radius + 0.05 in front along -z, e.g. 0.15 for an item of radius 0.1.
                    // The +0.05 keeps the ray's origin outside the sphere, since Raycast skips
                    // colliders that hold the origin.
                    Player.transform.position = target.transform.position - new Vector3(0, 0, (body == null ? 0.1f : body.radius) + 0.05f);
                    // objectHit is read only after a frame at the new position.
                    Engine.Run(0.02f);
                    Console.WriteLine("Aiming at " + (GT.objectHit == null ? "nothing" : GT.objectHit.name));
                    return;
                case "take": GT.StuffOn(); break;
                case "put": GT.StuffOff(); break;
                case "knife": GT.Knife(); break;
                case "wait": Engine.Run(float.Parse(rest)); break;
                // A pressed key is down only in the next frame, so one frame runs. KeyCode has
                // only U.
                case "key": Input.Press(Enum.Parse<KeyCode>(rest, true)); Engine.Run(0.02f); break;
                // Needs two numbers; fewer or bad ones throw and are printed by the catch.
                case "screen": (Screen.width, Screen.height) = (int.Parse(words[1]), int.Parse(words[2])); break;
                case "close-ad": HeyzapAds.CloseAd(); break;
                case "no-fill": HeyzapAds.NoFill(); break;
                // Returns, so no "ok" line follows the report.
                case "show": Show(); return;
                case "click":
                    string refused = !clicks.TryGetValue(rest, out var click) ? "No button " + rest + "; buttons: " + string.Join(", ", clicks.Keys)
                        : click.button.activeInHierarchy ? null : "The " + rest + " button is not on screen";
                    if (refused != null)
                    {
                        Console.WriteLine(refused);
                        return;
                    }
                    click.click();
                    break;
                default:
                    Console.WriteLine("Unknown command: " + line + " (look NAME [N], take, put, knife, wait S, click NAME, key U, screen W H, close-ad, no-fill, show, quit)");
                    return;
            }
            // Printed only after commands that end in break.
            Console.WriteLine("ok; carrying " + (GT.Nesu ? GT.StuffG.name : "nothing"));
        }
        catch (Exception e)
        {
            // Any exception from the command or the game code is printed, and the host keeps
            // taking commands.
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }

    void Show()
    {
        // For minutes digit 1, tens 3 and seconds 5 lit, the clock reads "1:35".
        string customer = CC.Walking ? "walking in" : CC.Leave ? "leaving" : "waiting, clock " + Lit(CC.NumbersMinutes) + ":" + Lit(CC.NumbersSecondTen) + Lit(CC.NumbersSecond);
        Console.WriteLine("Customer: " + customer + "; order " + Names(FG.Inridients) + "; drink " + string.Join(" ", FG.Lemonade.Where(l => l.activeSelf).Select(l => l.name)));
        Console.WriteLine("Your burger: " + Names(FG.YourHamburger) + " (next slot " + GT.bulochka + ", points " + FG.BurgerPoints + ")");
        Console.WriteLine("Burgers made: " + FG.Points.text + "; last order: " + FG.OrderOver.text + "; money " + Money.YourMoney + "; angry customers " + Money.AngryCustumers);
        Console.WriteLine("Aiming at " + (GT.objectHit == null ? "nothing" : GT.objectHit.name) + "; carrying " + (GT.Nesu ? GT.StuffG.name : "nothing"));
        string red = Griddle.TimerText.color.Equals(Color.red) ? " (red)" : "";
        Console.WriteLine("Griddle: " + Griddle.TimerText.text + red + "; toaster: " + Toaster.TimerText.text + (Toaster.TimerText.color.Equals(Color.red) ? " (red)" : "") + "; drinks: " + string.Join(" ", Drinks.Select(d => d.name + " " + d.TimeFill.text)) + "; fryer: " + Fryer.FryerTimerText.text + ", oil " + Fryer.oil);
        // An empty string from OnScreen means no ad is showing.
        Console.WriteLine("Time scale " + Time.timeScale + "; volume " + AudioListener.volume + "; ad on screen: " + (HeyzapAds.OnScreen() == "" ? "none" : HeyzapAds.OnScreen()));
        string[] shown = { "TakeButton", "PutButton", "TrashHint", "WashHint", "AreYouSure", "FinalOrder", "PauseMenu", "Loading", "UrlButton", "YouTubeButton" };
        // Find returns only active objects, so a child of a hidden parent (Loading under
        // PauseMenu) is left out too.
        Console.WriteLine("On screen: " + string.Join(", ", shown.Where(s => GameObject.Find(s) != null)));
        Console.WriteLine("Screen " + Screen.width + "x" + Screen.height + ": " + string.Join(", ", ScreenButtons.Select(b => b.name + " " + b.transform.position)));
    }
}
