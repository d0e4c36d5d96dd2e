/*
 * Builds the town scene, the studio scene and the home exit that leads to the town. Town places
 * come from TownPlace, which turns a list of method names into choices in a menu that a named
 * button opens. People come from TownPerson, which shows a stranger's name with a chat first and a
 * second, hidden name with its own menu. The studio scene wires decoration spots, three members,
 * an interview menu and a top-10 list into one Studio component. It also copies some of the same
 * objects onto the choice components so both sides hold the same references. Scene points and
 * opening hours are shared between HomeDoor and OutDoor, and GameRoomPoint comes from the
 * mini-game file.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Both the home exit and the town's own ScenePoint use this value.
    /// </summary>
    static readonly Vector2Int TownPoint = new Vector2Int(600, 800);
    /// <summary>
    /// One-element arrays shared by both dice choices as their win and lose texts.
    /// </summary>
    static readonly string[] DiceWin = { "赢了！" }, DiceLose = { "输了……" };
    /// <summary>
    /// Cache fields for the lazily built studio templates; null until first read.
    /// </summary>
    static GameObject interviewCard, studioRow;

    static void HomeDoor(Hud hud, GameObject scenePoint)
    {
        // The 6 and 24 match the TimeForScene window that OutDoor sets on its scene point.
        Kit.Destination("GoOut", hud.Canvas, hud, scenePoint, "OutDoor", 6, 24, TownPoint);
    }

    static void OutDoor()
    {
        var hud = Hud.Build();
        var scenePoint = Kit.Go("ScenePoint");
        scenePoint.AddComponent<ScenePoint>().CurrentPoint1 = TownPoint;
        var hours = scenePoint.AddComponent<TimeForScene>();
        hours.StartShowTime = 6;
        hours.EndShowTime = 24;
        WayHome("BackHome", hud.Canvas, hud, scenePoint);
        // The game center gets its own 10 to 22 window and GameRoomPoint, the value the game room
        // scene assigns to its own ScenePoint.
        Kit.Destination("GameCenter", hud.Canvas, hud, scenePoint, "GameRoom", 10, 22, GameRoomPoint);
        var tip = Kit.Button("Tip", hud.Canvas, "提示").AddComponent<Tip>();
        tip.TipCanvas = Prefabs.Tip;
        tip.TipContent = "街上6点到24点可以逛，之后要回家。\n酒吧18点营业，馒头19到21点上课，工作室9到21点开门。";

        // Park and market keep the opener button itself, later used as MeiQi's walk positions; bar
        // and hospital keep their VerticalLayOut_Active object as a parent for the extra controls
        // added below.
        var park = TownPlace("Park", "公园", hud, "RunInPark", "ExerciseInPark", "WalkinPark", "BodyTrain").gameObject;
        var market = TownPlace("Market", "超市", hud, "EatSnack", "DrinkSportsWater", "PartTimeInMarket", "Lottery").gameObject;
        var bar = TownPlace("WineBar", "酒吧", hud, "EatInWineBar", "PartTimeInWineBar", "GoKTV").VerticalLayOut_Active;
        var hospital = TownPlace("Hospital", "医院", hud, "BuyDrug").VerticalLayOut_Active;
        // The cure choice is made on the hospital layout and gets a label that carries the
        // CureMoney component.
        Kit.Label("CureMoney", Kit.Choice("Cure", hospital, hud).gameObject).gameObject.AddComponent<CureMoney>();
        ShowByHour(TownPlace("Barber", "理发店", hud, "BeautyHair", "BeautyFace").gameObject, 6, 24, hud).TheDayNotShow = new[] { "星期日" };
        TownPlace("BikeShop", "车行", hud, "BuyBike", "BuyElecBike");
        TownPlace("Mantou", "馒头", hud, "LearnCodingFromMantou", "LearnMusicFromMantou", "LearnArtFromMantou");

        var dice = Kit.Go("RollDice", bar).AddComponent<RollDice>();
        dice.Num1 = Kit.Label("Num1", dice.gameObject, "1");
        dice.Num2 = Kit.Label("Num2", dice.gameObject, "1");
        // The choices are renamed to Big and Small after creation, so the objects in the scene no
        // longer carry the keys passed in.
        Kit.Choice("RollDiceBig", dice.gameObject, hud, DiceWin, DiceLose).name = "Big";
        Kit.Choice("RollDiceSmall", dice.gameObject, hud, DiceWin, DiceLose).name = "Small";

        var vehicle = Kit.Go("Parking", hud.Canvas).AddComponent<Vehicle>();
        vehicle.BikeGo = Kit.Go("MyBike", vehicle.gameObject);
        vehicle.ElectroCarGo = Kit.Go("MyElectroCar", vehicle.gameObject);

        // MeiQi's schedule arrays below are read by index and all have three entries: slot 0 is 6
        // to 12 at the park, slot 1 is 12 to 18 at the market, and slot 2 is 18 to 6 back at the
        // park.
        var walk = Kit.Go("MeiQiWalk", hud.Canvas).AddComponent<PeopleAi>();
        var meiqi = TownPerson("美琪", "MeiQi", "跑步的女孩", new[] { "你也来跑步吗？", "我每天早上都在公园跑步。", "我叫美琪，以后一起跑吧！" }, walk.gameObject, hud, out var meiqiMenu);
        Kit.Choice("JogWithMeiQi", meiqiMenu, hud);
        var ring = Kit.Choice("SendGift", meiqiMenu, hud, new[] { "送了她一枚戒指。" });
        // The ring choice's object name is replaced with the ObjectForCham.Ring value.
        ring.name = ObjectForCham.Ring;
        var gift = ring.gameObject.AddComponent<Gift>();
        gift.Sender = Feeling.Feeling_MeiQi;
        gift.feelingAmount = 20;
        gift.Amount = Kit.Label("Amount", ring.gameObject);
        walk.Postion = new[] { park, market, park };
        walk.controller = new RuntimeAnimatorController[3];
        walk.TimeForBehaviorStart = new[] { 6, 12, 18 };
        walk.TimeForBehaviorEnd = new[] { 12, 18, 6 };
        walk.GoShowForEvent = new GameObject[3];
        walk.GoNotShowForEvent = new GameObject[3];
        // The third slot has no name canvas, unlike the two daytime slots.
        walk.NameCanvas = new[] { meiqi, meiqi, null };
        walk.TimeNotShow = new[] { "星期日/6/12" };
        // Registers MeiQi's walker with the hud alongside the other AI people.
        hud.AiPeople.Add(walk.gameObject);

        var you = TownPerson("优", "You", "酒吧歌手", new[] { "今晚的歌好听吗？", "我在这里驻唱。", "我叫优，常来听我唱歌吧。" }, hud.Canvas, hud, out var youMenu);
        Kit.Choice("TreatYou", youMenu, hud, new[] { "谢谢你请客！" });
        Kit.Choice("OptimizeMusic", youMenu, hud);
        // Shows the singer only between 14 and 24.
        ShowByHour(you, 14, 24, hud);
        hud.RandomByTime.Add(Kit.Label("StrayCat", hud.Canvas, "流浪猫").gameObject);

        TownPerson("海华", "HaiHua", "健身的女孩", new[] { "别挡着我的器械。", "你的动作不太对。", "我叫海华，要我教你吗？" }, hud.Canvas, hud, out var haihuaMenu);
        Kit.Choice("BodyTrainWithHaiHua", haihuaMenu, hud);
        Kit.Choice("OptimizeArt", haihuaMenu, hud);

        // A null menu gives an opener with chat lines only.
        Kit.Opener("XiaoDing", "小丁", hud.Canvas, null, hud).chat.ChatText =
            new[] { "你好，我是小丁。", "我在超市打工攒学费。", "谢谢你听我说这些。" };
        var carrot = Kit.Go("Carrot", hud.Canvas);
        carrot.AddComponent<Carrot>();
        // The granny sits under the Carrot object and gets a second set of lines in specialChat
        // besides the usual chat.
        var granny = Kit.Opener("Granny", "老奶奶", carrot, null, hud);
        granny.chat.ChatText = new[] { "小伙子，要萝卜吗？", "我每天都在这里卖萝卜。", "明天再来看我吧。" };
        granny.specialChat = new[] { "我下周就要回老家了。", "谢谢你常来陪我聊天。", "保重啊。" };

        // The town's studio building uses the same Studio component as the studio scene but fills
        // only rent, rent time and caution.
        var building = Kit.Button("StudioBuilding", hud.Canvas, "工作室").AddComponent<Studio>();
        building.Rent = Kit.Label("StudioRent", building.gameObject);
        building.RentTime = Kit.Label("StudioRentTime", building.gameObject);
        building.CautionCanvas_Go = Prefabs.Caution;
        hud.Finish();
    }

    /// <summary>
    /// Each method name becomes one choice in a new menu; for example ("Hospital", "医院", hud,
    /// "BuyDrug") makes HospitalMenu with a single BuyDrug choice and returns the Hospital opener.
    /// </summary>
    static NameBtnController TownPlace(string name, string label, Hud hud, params string[] methods)
    {
        var menu = Kit.Menu(name + "Menu", hud.Canvas);
        foreach (var method in methods) Kit.Choice(method, menu, hud);
        return Kit.Opener(name, label, hud.Canvas, menu, hud);
    }

    // A person named after their Feeling key: a stranger's name until the talk ends, then their name with a menu.
    static GameObject TownPerson(string person, string id, string stranger, string[] talk, GameObject parent, Hud hud, out GameObject menu)
    {
        var canvas = Kit.Go(person, parent);
        var change = canvas.AddComponent<FeelingPaopleChangeCanvas>();
        change.OldNameCanvas = Kit.Go("Old", canvas);
        // The new-name canvas starts inactive, so only the stranger's name shows at first.
        change.NewNameCanvas = Kit.Go("New", canvas, false);
        var first = Kit.Opener(id + "Stranger", stranger, change.OldNameCanvas, null, hud);
        first.chat.ChatText = talk;
        // The menu sits on the hud canvas rather than under the person, and is handed back through
        // the out parameter so callers can add choices.
        menu = Kit.Menu(id + "Menu", hud.Canvas);
        Kit.Opener(id, person, change.NewNameCanvas, menu, hud);
        // The feeling label points back at the person's root canvas.
        Kit.Label(id + "Feeling", change.NewNameCanvas).gameObject.AddComponent<Feeling>().Feeling_Person = canvas;
        // The take-home owner is the displayed name, not the id.
        TakeHomeButton("Take" + id + "Home", menu, person);
        return canvas;
    }

    static void TakeHomeButton(string name, GameObject menu, string owner)
    {
        var takeHome = Kit.Button(name, menu, "带回家").AddComponent<FeelingPeopleShowTakeHome>();
        takeHome.Owner = owner;
        takeHome.CautionCanvas_Go = Prefabs.Caution;
        takeHome.FlashAfterAcitve = Prefabs.Flash;
    }

    static void Studio()
    {
        var hud = Hud.Build();
        // This ScenePoint gets no CurrentPoint1, unlike the town and game room.
        Kit.Go("ScenePoint").AddComponent<ScenePoint>();
        var room = Kit.Go("Studio", hud.Canvas);
        var studio = room.AddComponent<Studio>();
        studio.Rent = Kit.Label("StudioRent", room);
        studio.RentTime = Kit.Label("StudioRentTime", room);
        studio.CautionCanvas_Go = Prefabs.Caution;
        studio.FlashAfterAcitve = Prefabs.Flash;
        // The naming panel and the tip panel start hidden.
        studio.NewStudioCanvas = Kit.Go("NewStudioCanvas", hud.Canvas, false);
        Kit.Label("NewStudioText", studio.NewStudioCanvas, "给你的工作室起个名字");
        studio.NameInput = Kit.Field("StudioNameInput", studio.NewStudioCanvas);
        studio.TipCanvas = Kit.Go("StudioTip", hud.Canvas, false);
        Kit.Label("StudioTipText", studio.TipCanvas, "先装修工位，再面试招人。员工会帮你开发游戏，每月要付房租和工资。");
        // The tip's close button targets the tip panel itself.
        Kit.Closer("StudioTipClose", studio.TipCanvas, studio.TipCanvas);
        studio.StudioBtn = Kit.Go("StudioBtn", room);

        // The out parameters fill the Studio fields directly, and the next lines copy the same
        // objects onto the returned choice so both components hold one reference.
        var plants = StudioDecoration("Plants", "空花架", room, hud, out studio.Plants, out studio.DecoratePlantsNameCanvas);
        plants.Plants = studio.Plants;
        plants.DecoratePlantsNameCanvas = studio.DecoratePlantsNameCanvas;
        var paints = StudioDecoration("Paints", "空墙", room, hud, out studio.Paints, out studio.DecoratePaintsNameCanvas);
        paints.Paints = studio.Paints;
        paints.DecoratePaintsNameCanvas = studio.DecoratePaintsNameCanvas;
        var meeting = StudioDecoration("MeetingRoom", "空房间", room, hud, out studio.MeetingRoom, out studio.DecorateMeetingRoomNameCanvas);
        meeting.MeetingRoom = studio.MeetingRoom;
        meeting.DecorateMeetingRoomNameCanvas = studio.DecorateMeetingRoomNameCanvas;
        var desk1 = StudioDecoration("JobDesk1", "空工位", room, hud, out studio.JobDeskGo1, out studio.DecorateJobDesk1NameCanvas);
        var desk2 = StudioDecoration("JobDesk2", "空工位", room, hud, out studio.JobDeskGo2, out studio.DecorateJobDesk2NameCanvas);
        var desk3 = StudioDecoration("JobDesk3", "空工位", room, hud, out studio.JobDeskGo3, out studio.DecorateJobDesk3NameCanvas);
        // Only the first desk's spot is visible at the start.
        studio.DecorateJobDesk2NameCanvas.SetActive(false);
        studio.DecorateJobDesk3NameCanvas.SetActive(false);
        desk1.JobDeskGo1 = studio.JobDeskGo1;
        // Each desk's choice also gets the next desk's spot; desk3 ends the chain.
        desk1.DecorateJobDesk1NameCanvas = studio.DecorateJobDesk1NameCanvas;
        desk1.DecorateJobDesk2NameCanvas = studio.DecorateJobDesk2NameCanvas;
        desk2.JobDeskGo2 = studio.JobDeskGo2;
        desk2.DecorateJobDesk2NameCanvas = studio.DecorateJobDesk2NameCanvas;
        desk2.DecorateJobDesk3NameCanvas = studio.DecorateJobDesk3NameCanvas;
        desk3.JobDeskGo3 = studio.JobDeskGo3;
        desk3.DecorateJobDesk3NameCanvas = studio.DecorateJobDesk3NameCanvas;

        // Each member is an inactive opener; its feeling label comes back through the out
        // parameter.
        studio.Member1 = StudioMember(1, room, hud, out studio.Member1Feeling);
        studio.Member2 = StudioMember(2, room, hud, out studio.Member2Feeling);
        studio.Member3 = StudioMember(3, room, hud, out studio.Member3Feeling);

        var interview = Kit.Menu("InterviewMenu", room);
        Kit.Opener("Interview", "面试", studio.StudioBtn, interview, hud);
        var people = Kit.Go("PeopleInfoBg", interview).transform;
        var ask = Kit.Choice("StudioInterviewBtn", interview, hud);
        // The interview choice gets the shared card template, built on first read.
        ask.StudioInterviewInfoGo = InterviewCard;
        ask.PeopleInfoBg = people;
        // Recruit uses the same PeopleInfoBg as the interview choice.
        Kit.Choice("Recruit", interview, hud, new[] { "欢迎加入！" }).PeopleInfoBg = people;

        var top = Kit.Menu("Top10Menu", room);
        Kit.Opener("Top10", "排行榜", studio.StudioBtn, top, hud);
        Kit.Go("StudioList", top).AddComponent<StudiosTop10>().Top10Studios = StudioRow;
        hud.Finish();
    }

    // An empty spot whose name opens the menu that buys the decoration.
    static ChooseBtnController StudioDecoration(string item, string label, GameObject room, Hud hud, out GameObject go, out GameObject nameCanvas)
    {
        // The decoration object starts hidden; its name spot is the opener made below.
        go = Kit.Go(item, room, false);
        var menu = Kit.Menu(item + "Menu", room);
        nameCanvas = Kit.Opener(item + "Spot", label, room, menu, hud).gameObject;
        return Kit.Choice("Decorate" + item, menu, hud);
    }

    // A member at a desk; the name opens the member's card.
    static GameObject StudioMember(int n, GameObject room, Hud hud, out Text feeling)
    {
        var card = Kit.Menu("Member" + n + "Card", room);
        var info = card.AddComponent<StudioMemberInfo>();
        // Keys run StudioJobMember1 to StudioJobMember3, one per member number.
        info.Key = "StudioJobMember" + n;
        info.JobLevel = Kit.Label("JobLevel", card);
        info.ProgressAbility = Kit.Label("ProgressAbility", card);
        info.ScoreAbility = Kit.Label("ScoreAbility", card);
        info.Feeling = Kit.Label("Feeling", card);
        info.Price = Kit.Label("Price", card);
        info.BonusText = Kit.Label("BonusText", card);
        // The card pays from the hud's wallet.
        info.money = hud.Money;
        info.FlashAfterAcitve = Prefabs.Flash;
        info.CautionCanvas_Go = Prefabs.Caution;
        info.AskCodingBtn = Kit.Choice("AskCodingFromMember", card, hud).gameObject;
        info.AskPlanBtn = Kit.Choice("AskPlanFromMember", card, hud).gameObject;
        var member = Kit.Opener("Member" + n, "员工" + n, room, card, hud).gameObject;
        feeling = Kit.Label("Member" + n + "Feeling", member);
        // Hidden before it is returned, so no member shows until something activates it.
        member.SetActive(false);
        return member;
    }

    /// <summary>
    /// Same lazy cache as the mini-game templates: built once, then reused.
    /// </summary>
    static GameObject InterviewCard { get { return interviewCard ?? (interviewCard = BuildInterviewCard()); } }
    static GameObject StudioRow { get { return studioRow ?? (studioRow = BuildStudioRow()); } }

    static GameObject BuildInterviewCard()
    {
        var card = new GameObject("InterviewCard");
        var info = card.AddComponent<StudioInterviewInfo>();
        info.JobLevel = Kit.Label("JobLevel", card);
        info.ProgressAbility = Kit.Label("ProgressAbility", card);
        info.ScoreAbility = Kit.Label("ScoreAbility", card);
        info.Feeling = Kit.Label("Feeling", card);
        info.Price = Kit.Label("Price", card);
        return Engine.Prefab(card);
    }

    static GameObject BuildStudioRow()
    {
        var row = new GameObject("StudioRow");
        // The outline is added but disabled in the template.
        row.AddComponent<Outline>().enabled = false;
        // The rank label sits under its own Rank child, while the name and fans labels hang
        // directly off the row.
        Kit.Label("RankText", Kit.Go("Rank", row));
        Kit.Label("Name", row);
        Kit.Label("Fans", row);
        return Engine.Prefab(row);
    }
}
