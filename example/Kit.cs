/*
 * Builds each gameplay scene's shared objects in code and wires every script's fields to the
 * objects and texts it needs. Hud.Build makes the camera, canvas, wallet, body stats, clock,
 * settings and help page. Kit's helpers each create one named GameObject with its UI components,
 * which keeps the scene builders short. Prefabs builds the popup templates (caution, chat, flash,
 * game over, tip) when they are first read. Scene code calls Hud.Build first, adds timed objects
 * and people to the Hud lists, and calls Finish last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// What every gameplay scene holds: camera, clock, body stats, money, settings.
public class Hud
{
    public GameObject Canvas;
    public DayTimeWeek Time;
    public Property Property;
    public MoneyProperty Money;
    /// <summary>
    /// Scene builders fill these lists while the scene is made. Finish copies them into the clock's
    /// arrays, so anything added after Finish never reaches the clock.
    /// </summary>
    public readonly List<GameObject> ShowByTime = new List<GameObject>();
    public readonly List<GameObject> RandomByTime = new List<GameObject>();
    public readonly List<GameObject> AiPeople = new List<GameObject>();

    public static Hud Build()
    {
        var hud = new Hud();
        var camera = Kit.MainCamera();
        camera.AddComponent<CameraMotion>();
        // The camera sits 60 units up and is tilted 45 degrees down toward the scene.
        camera.transform.position = new Vector3(0, 60, 0);
        camera.transform.rotation = Quaternion.Euler(45, 0, 0);
        hud.Canvas = Kit.Go("Canvas");
        // The wallet is built before the clock because the clock takes both its rent-time text and
        // the MoneyProperty itself. Property is built before the clock for the same reason.
        hud.Money = Kit.Wallet(hud.Canvas);

        var property = Kit.Go("Property", hud.Canvas);
        hud.Property = property.AddComponent<Property>();
        hud.Property.ChamText = Kit.Label("ChamText", property);
        hud.Property.ActionText = Kit.Label("ActionText", property);
        hud.Property.HealthyText = Kit.Label("HealthyText", property);
        hud.Property.CleanText = Kit.Label("CleanText", property);
        hud.Property.CautionCanvas_Go = Prefabs.Caution;
        hud.Property.GameOverGo = Prefabs.GameOver;

        var time = Kit.Go("DayTimeWeek", hud.Canvas);
        hud.Time = time.AddComponent<DayTimeWeek>();
        hud.Time.DayText = Kit.Label("DayText", time);
        hud.Time.TimeText = Kit.Label("TimeText", time);
        hud.Time.WeekText = Kit.Label("WeekText", time);
        hud.Time.property = hud.Property;
        hud.Time.RentTimeText = hud.Money.RentTimeText;
        hud.Time.Money = hud.Money;
        hud.Time.CautionCanvas_Go = Prefabs.Caution;

        var setting = Kit.Go("Setting", hud.Canvas);
        var panel = setting.AddComponent<Setting>();
        panel.SettingOpenBtn = Kit.Button("SettingOpenBtn", setting);
        // The close button and the thanks panel start inactive, so only the open button shows at
        // first.
        panel.SettingCloseBtn = Kit.Button("SettingCloseBtn", setting, active: false);
        panel.ThanksPanel = Kit.Go("ThanksPanel", setting, false);
        Kit.Label("ThanksText", panel.ThanksPanel, "感谢游玩");
        panel.OpenAudio = Kit.Button("OpenAudio", setting);
        panel.CloseAudio = Kit.Button("CloseAudio", setting);
        Kit.Button("RestartGame", setting, "重新开始").AddComponent<Restart>();

        // The help page starts hidden. HelpBtn's ActiveOneGo holds the page, and HelpClose's
        // CloseBtn points at the same page.
        var help = Kit.Go("HelpPage", hud.Canvas, false);
        Kit.Label("HelpText", help, "点击家具和地点来行动");
        Kit.Closer("HelpClose", help, help);
        Kit.Button("HelpBtn", hud.Canvas).AddComponent<ActiveOneGo>().Go = help;
        return hud;
    }

    // Called once the scene's people and timed objects are in the lists.
    public void Finish()
    {
        // ToArray takes a snapshot, so the clock keeps these arrays and not the lists.
        Time.GoShowByTime = ShowByTime.ToArray();
        Time.GoShowRandomByTime = RandomByTime.ToArray();
        Time.AiPeople = AiPeople.ToArray();
    }
}

public static class Kit
{
    /// <summary>
    /// These are the default one-line chats. Choice falls back to Fine for chat and to Special for
    /// special chat, and Opener always starts with Fine.
    /// </summary>
    public static readonly string[] Fine = { "好了。" };
    public static readonly string[] Special = { "太好了！" };

    public static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // Without a parent the object stays at the scene root; the prefab templates are built this
        // way.
        if (parent != null) go.transform.parent = parent.transform;
        // With active false, the object and every child later made under it are inactive in
        // hierarchy, and Play.Find skips such objects unless it is asked for inactive ones.
        go.SetActive(active);
        return go;
    }

    public static GameObject MainCamera()
    {
        var camera = Go("Main Camera");
        // The MainCamera tag is what Unity's Camera.main looks up.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographicSize = 13;
        return camera;
    }

    // MoneyProperty with its texts; prices, rent and the mini games' shots are paid from it.
    public static MoneyProperty Wallet(GameObject canvas)
    {
        var wallet = Go("MoneyProperty", canvas);
        wallet.AddComponent<AudioSource>();
        var money = wallet.AddComponent<MoneyProperty>();
        money.MoneyText = Label("MoneyText", wallet);
        money.RentText = Label("RentText", wallet);
        // RentTimeText lives on the wallet, but Hud.Build hands the same Text to the clock.
        money.RentTimeText = Label("RentTimeText", wallet);
        money.GameOverGo = Prefabs.GameOver;
        return money;
    }

    /// <summary>
    /// Each label is its own child GameObject carrying the given name, so Play.Find and Play's
    /// change report can address it by that name. The text defaults to empty.
    /// </summary>
    public static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Go(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Puts an Image, a Button and an AudioSource on one object. A child label named Text is added
    /// only when label is given, so buttons without one carry no text of their own.
    /// </summary>
    public static GameObject Button(string name, GameObject parent, string label = null, bool active = true)
    {
        var go = Go(name, parent, active);
        go.AddComponent<Image>();
        go.AddComponent<Button>();
        go.AddComponent<AudioSource>();
        if (label != null) Label("Text", go, label);
        return go;
    }

    /// <summary>
    /// The field's text component is left unset here; callers that need it, such as the search box,
    /// assign one.
    /// </summary>
    public static InputField Field(string name, GameObject parent)
    {
        var go = Go(name, parent);
        go.AddComponent<Image>();
        return go.AddComponent<InputField>();
    }

    // A popup menu that NameBtnController opens (tagged so that only one is open at a time).
    public static GameObject Menu(string name, GameObject parent)
    {
        // The menu starts inactive and scaled to zero. Play.OnScreen treats a zero x scale on an
        // object or any parent as hidden, so the menu's children count as off screen until that
        // scale becomes nonzero.
        var menu = Go(name, parent, false);
        menu.tag = Tag.VerticalLayOut;
        menu.transform.localScale = Vector3.zero;
        menu.AddComponent<ShowVerticalLayOut>();
        return menu;
    }

    /// <summary>
    /// The button is named with name but shows label, so scripts and Play.Find use the name. Every
    /// opener starts with the Fine chat line, which TalkLines may replace.
    /// </summary>
    public static NameBtnController Opener(string name, string label, GameObject parent, GameObject menu, Hud hud)
    {
        var opener = Button(name, parent, label).AddComponent<NameBtnController>();
        opener.VerticalLayOut_Active = menu;
        opener.ChatImageCanvas = Prefabs.Chat;
        opener.dayTimeWeek = hud.Time;
        opener.chat.ChatText = Fine;
        return opener;
    }

    // A ChooseBtnController button named after the method it runs.
    public static ChooseBtnController Choice(string method, GameObject menu, Hud hud, string[] chat = null, string[] special = null)
    {
        // The method string is both the object's name and its visible label, so Play can find the
        // button by the very method name it stands for.
        var choice = Button(method, menu, method).AddComponent<ChooseBtnController>();
        choice.property = hud.Property;
        choice.dayTimeWeek = hud.Time;
        choice.money = hud.Money;
        choice.FlashAfterAcitve = Prefabs.Flash;
        choice.ChatImageCanvas = Prefabs.Chat;
        choice.CautionCanvas_Go = Prefabs.Caution;
        // Null chat lists fall back to the shared default arrays. These are assigned by reference,
        // so every choice that uses a default holds the same array.
        choice.chatText = chat ?? Fine;
        choice.specialChatText = special ?? Special;
        return choice;
    }

    public static CloseBtn Closer(string name, GameObject parent, GameObject target)
    {
        // The same target fills all three CloseBtn slots, and the close button gets no label.
        var close = Button(name, parent).AddComponent<CloseBtn>();
        close.InactiveObject = target;
        close.VerticleObject = target;
        close.DestroyObject = target;
        return close;
    }

    // The page where OutDoorBtn offers to walk, ride the bike or the e-car.
    public static OutDoorBtn Destination(string name, GameObject parent, Hud hud, GameObject scenePoint, string scene, int open, int close, Vector2Int point)
    {
        // The vehicle page is a menu on the HUD canvas named with a Way suffix, while the
        // destination button itself goes under parent.
        var page = Menu(name + "Way", hud.Canvas);
        var button = Button(name, parent, name).AddComponent<OutDoorBtn>();
        button.ScenePoint = scenePoint;
        button.ChooseVehiclePageGo = page;
        button.TheSceneToGo = scene;
        button.OpenTime = open;
        button.CloseTime = close;
        // Both home points start equal; WayHome overrides the good-home point afterwards.
        button.BtnPoint_BadHome = point;
        button.BtnPoint_GoodHome = point;
        button.IfHaveTwoPoint = true;
        // Each vehicle gets its own button with speed 20, 60 or 150, and OutDoorBtn holds the
        // three returned time texts.
        button.FootTime = Way("Foot", page, hud, 20);
        button.BikeTime = Way("Bike", page, hud, 60);
        button.ElectroCarTime = Way("ElectroCar", page, hud, 150);
        return button;
    }

    static Text Way(string way, GameObject page, Hud hud, int speed)
    {
        // CantUseBG starts hidden under the vehicle button. The time label carries a
        // ChooseVehicleTimeText wired to that button, the clock and the caution template.
        var btn = Button(way, page);
        Go("CantUseBG", btn, false);
        var text = Label(way + "Time", btn);
        var go = text.gameObject.AddComponent<ChooseVehicleTimeText>();
        go.Speed = speed;
        go.ChooseBtn = btn;
        go.DayTimeWeek = hud.Time;
        go.CautionCanvas_Go = Prefabs.Caution;
        return text;
    }
}

// Prefab templates, built once and kept outside the scenes; the scripts Instantiate them.
public static class Prefabs
{
    static GameObject caution, chat, flash, gameOver, tip;

    /// <summary>
    /// Each template is built on its first read and cached in the static field, so later reads
    /// return the same object.
    /// </summary>
    public static GameObject Caution { get { return caution ?? (caution = BuildCaution()); } }
    public static GameObject Chat { get { return chat ?? (chat = BuildChat()); } }
    public static GameObject Flash { get { return flash ?? (flash = BuildFlash()); } }
    public static GameObject GameOver { get { return gameOver ?? (gameOver = BuildGameOver()); } }
    public static GameObject Tip { get { return tip ?? (tip = BuildTip()); } }

    static GameObject BuildCaution()
    {
        // The root carries the Canvas. CautionCanvas gets that root as cautionCanvas and 5 as
        // timeForClose.
        var root = new GameObject("CautionCanvas");
        root.AddComponent<Canvas>();
        var box = Kit.Go("Caution", root);
        box.AddComponent<AudioSource>();
        var caution = box.AddComponent<CautionCanvas>();
        caution.cautionCanvas = root;
        caution.timeForClose = 5;
        Kit.Label("CautionText", box);
        return Engine.Prefab(root);
    }

    static GameObject BuildChat()
    {
        var root = new GameObject("ChatImageCanvas");
        var bubble = Kit.Go("ChatImage", root);
        bubble.AddComponent<AudioSource>();
        var image = bubble.AddComponent<ChatImage>();
        image.chatImageCanvas = root;
        Kit.Label("ChatName", bubble);
        // chatText takes the label's GameObject, not its Text component.
        image.chatText = Kit.Label("ChatText", bubble).gameObject;
        return Engine.Prefab(root);
    }

    static GameObject BuildFlash()
    {
        var root = new GameObject("FlashCanvas");
        var image = Kit.Go("Flash", root);
        // The flash image starts fully transparent.
        image.AddComponent<Image>().color = Color.clear;
        image.AddComponent<FlashAfterAcitve>().FlashCanvas = root;
        return Engine.Prefab(root);
    }

    static GameObject BuildGameOver()
    {
        var root = new GameObject("GameOver");
        root.AddComponent<GameOver>();
        Kit.Label("GameOverText", root, "游戏结束");
        return Engine.Prefab(root);
    }

    static GameObject BuildTip()
    {
        var root = new GameObject("TipCanvas");
        Kit.Label("Content", root);
        // The close button targets the whole tip root.
        Kit.Closer("TipClose", root, root);
        return Engine.Prefab(root);
    }
}
