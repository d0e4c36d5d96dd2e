/*
 * Builds the room's interactive places for the Home scene. Each place is a name button that opens
 * a menu of Choice buttons, with chat lines passed in per choice. The roommate gets a
 * two-behaviour PeopleAi registered in the HUD's people list. The new-player intro wires the
 * mother's chats and the roommate naming buttons, and the phone holds contacts plus one feeling
 * label per person. Some choices show only within given hours through ShowByHour, which also
 * registers them with the HUD.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void HomeLife(string name, Hud hud, GameObject scenePoint)
    {
        var room = Kit.Go("Room");
        var sun = Kit.Go("SunLight", room);
        sun.AddComponent<Light>();
        var sunLight = sun.AddComponent<SunLight>();
        sunLight.IfNeedSunLight = true;
        // The sun light gets one lamp, created under the room.
        sunLight.Lamplights = new[] { Kit.Go("Lamp", room) };

        var cat = Kit.Go("Cat", room);
        // The cat gets three room spots, each placed by RoomSpot at its own x and z.
        cat.AddComponent<Cat>().Postions = new[] { RoomSpot("CatOnSofa", room, 5, 0).transform, RoomSpot("CatByWindow", room, -8, 3).transform, RoomSpot("CatOnBed", room, 12, -4).transform };
        Kit.Go("CatModel", cat);
        var catMenu = Kit.Menu("CatMenu", cat);
        Kit.Opener("CatBtn", "猫", cat, catMenu, hud);
        Kit.Choice("TouchCat", catMenu, hud, new[] { "小猫蹭了蹭我。" });
        TakeHomeButton("TakeCatHome", catMenu, Feeling.Feeling_Cat);
        // Only the good home hands the cat to PeopleShowInSceneWithFeeling and adds a label for
        // each of the three girls, given the InHome status. Each label's name and text come from
        // its feeling key.
        if (name == Home.GoodHome)
        {
            ShowAtFeeling(cat, Feeling.Feeling_Cat, Feeling.FeelingGood, Feeling.InHome);
            foreach (var girl in new[] { Feeling.Feeling_MeiQi, Feeling.Feeling_You, Feeling.Feeling_HaiHua })
                ShowAtFeeling(Kit.Label(girl + "AtHome", room, girl).gameObject, girl, Feeling.InHome);
        }

        var awei = Roommate(room, hud);
        // The naming intro starts inactive and holds one button per name the roommate can be
        // given.
        var intro = Kit.Go("AweiIntro", room, false);
        Kit.Label("AweiIntroChat", intro, "你好，我是你的新室友，叫我什么好？");
        NameChoice("NameAwei", "阿伟", intro);
        NameChoice("NameAqiang", "阿强", intro);
        IntroForNewPlayer(hud, awei, intro);

        var kitchen = RoomPlace("Kitchen", "厨房", room, hud);
        Kit.Choice("CookBySelf", kitchen, hud, new[] { "自己做的饭真香。" });
        // Takeout shows only from hour 9 to 23, and WatchShow only from 19 to 23; both are also
        // added to the HUD's timed list.
        ShowByHour(Kit.Choice("Takeout", kitchen, hud, new[] { "外卖到了。" }).gameObject, 9, 23, hud);
        Kit.Choice("EatWithAwei", kitchen, hud, new[] { "和室友一起吃饭真开心。" });
        Kit.Choice("MeiQiCook", kitchen, hud, new[] { "美琪做的饭最好吃！" });
        PropertyText("CookTimeText", kitchen);

        var bed = RoomPlace("Bed", "床", room, hud);
        // Sleep is given its own special chat line; choices without one fall back to the shared
        // default.
        Kit.Choice("Sleep", bed, hud, new[] { "床太硬了，没睡好。" }, new[] { "睡得真舒服！" });

        var bathroom = RoomPlace("Bathroom", "卫生间", room, hud);
        Kit.Choice("Shower", bathroom, hud, new[] { "洗完澡灵感来了。" });
        Kit.Choice("CleanFace", bathroom, hud);
        Kit.Choice("CleanRoom", bathroom, hud, new[] { "房间干净多了。" }, new[] { "打扫时捡到了钱！" });

        var medicine = RoomPlace("Medicine", "药箱", room, hud);
        Kit.Choice("EatDrug", medicine, hud, new[] { "吃了药，好多了。" });
        PropertyText("DrugCountText", medicine);

        var bookshelf = RoomPlace("Bookshelf", "书架", room, hud);
        // Each reading or comic method gets its own button, named and labelled by it.
        foreach (var method in new[] { "ReadArt", "ReadCoding", "ReadMusic", "ReadAdvancedArt", "ReadAdvancedCoding", "ReadAdvancedMusic", "WatchComic" })
            Kit.Choice(method, bookshelf, hud);

        var tv = RoomPlace("TV", "电视", room, hud);
        Kit.Choice("WatchTV", tv, hud);
        Kit.Choice("WatchFilmInHome", tv, hud);
        ShowByHour(Kit.Choice("WatchShow", tv, hud).gameObject, 19, 23, hud);
        Kit.Choice("PlayBigGame", tv, hud);
        Kit.Choice("PlaySmallGame", tv, hud);

        var hobby = RoomPlace("Hobby", "爱好", room, hud);
        Kit.Choice("MusicProduceBtn", hobby, hud);
        ProgressText(ShowProgressInUpdateWithPlayerPrefs.MusicProduceProgress, hobby);
        Kit.Choice("PaintBtn", hobby, hud);
        ProgressText(ShowProgressInUpdateWithPlayerPrefs.PaintProgress, hobby);
        foreach (var method in new[] { "FindArtBtn", "FindMusicBtn", "BuyArtBtn", "BuyMusicBtn", "BuyPlanBtn" })
            Kit.Choice(method, hobby, hud);

        // The phone menu hangs on the HUD canvas rather than the room, and has its own close
        // button.
        var phone = RoomPlace("Phone", "手机", hud.Canvas, hud);
        Kit.Closer("PhoneClose", phone, phone);
        Kit.Choice("Chat_Mother", phone, hud, new[] { "妈：照顾好自己。" });
        // The roommate contact is a plain button whose label is handed to a RoomMateName and whose
        // NameBtnController talks with two lines.
        var contact = Kit.Button("Contact_Awei", phone, "阿伟");
        ShowRoommateName(contact, contact.GetComponentInChildren<Text>());
        TalkLines(contact.AddComponent<NameBtnController>(), hud, "有空一起吃饭啊。", "最近忙什么呢？");
        phone.AddComponent<Mobile>().Contact_Awei = contact;
        // There is one label per person, named by its feeling key, each with a Feeling component
        // that points at its own object.
        foreach (var person in new[] { Feeling.Feeling_Cat, Feeling.Feeling_AWei, Feeling.Feeling_MeiQi, Feeling.Feeling_You, Feeling.Feeling_HaiHua })
        {
            var feeling = Kit.Label(person, phone);
            feeling.gameObject.AddComponent<Feeling>().Feeling_Person = feeling.gameObject;
        }
    }

    /// <summary>
    /// The Awei object carries its model, menu, talking opener, two topics and a PeopleAi.
    /// </summary>
    static GameObject Roommate(GameObject room, Hud hud)
    {
        var awei = Kit.Go("Awei", room);
        Kit.Go("AweiModel", awei);
        var menu = Kit.Menu("AweiMenu", awei);
        var opener = Kit.Opener("AweiBtn", "阿伟", awei, menu, hud);
        TalkLines(opener, hud, "今天好累啊。", "我在做一个游戏。", "房租又要交了。");
        ShowRoommateName(awei, opener.GetComponentInChildren<Text>());
        AweiTopic("TopicGame", "聊游戏", true, menu, hud, new[] { "我也喜欢游戏！" });
        AweiTopic("TopicStock", "聊股票", false, menu, hud, new[] { "别跟我提股票……" });

        var ai = awei.AddComponent<PeopleAi>();
        // The PeopleAi arrays line up by index. Behaviour 0 is the desk from hour 8 to 23, and
        // behaviour 1 is the bed from 23 to 8, across midnight. Only behaviour 0 has a name
        // canvas, the opener.
        ai.Postion = new[] { RoomSpot("AweiDesk", room, -20, 0), RoomSpot("AweiBed", room, -25, -6) };
        ai.controller = new RuntimeAnimatorController[2];
        ai.TimeForBehaviorStart = new[] { 8, 23 };
        ai.TimeForBehaviorEnd = new[] { 23, 8 };
        ai.GoShowForEvent = new GameObject[2];
        ai.GoNotShowForEvent = new GameObject[2];
        ai.NameCanvas = new[] { opener.gameObject, null };
        // It is registered here so that Hud.Finish hands it to the clock.
        hud.AiPeople.Add(awei);
        return awei;
    }

    static void IntroForNewPlayer(Hud hud, GameObject awei, GameObject intro)
    {
        // The mother background is built like Kit.Menu but stays active, is set to spread, and has
        // its layout script disabled.
        var go = Kit.Go("NewPlayer", hud.Canvas);
        go.AddComponent<AudioSource>();
        var newPlayer = go.AddComponent<NewPlayer>();
        var mother = Kit.Go("MotherBG", go);
        mother.tag = Tag.VerticalLayOut;
        mother.transform.localScale = Vector3.zero;
        var motherLayout = mother.AddComponent<ShowVerticalLayOut>();
        motherLayout.ifSpread = true;
        motherLayout.enabled = false;
        newPlayer.MotherBG = mother;
        newPlayer.ChatImage1 = MotherChat("ChatImage1", mother, "妈：一个人在外面，钱够用吗？要500还是2000？");
        newPlayer.ChatImage1.GetComponent<ShowVerticalLayOut>().ifSpread = true;
        newPlayer.ChatImage500 = MotherChat("ChatImage500", mother, "妈：给你500，省着点花。");
        newPlayer.ChatImage2000 = MotherChat("ChatImage2000", mother, "妈：2000？好吧，别乱花。");
        newPlayer.Awei = awei;
        newPlayer.AWeiForNewPlayer = intro;
        // Both similarly spelled fields get the same intro object.
        newPlayer.AweiForNewPlayer = intro;
        newPlayer.FlashAfterAcitve = Prefabs.Flash;
    }

    static GameObject MotherChat(string name, GameObject parent, string line)
    {
        var menu = Kit.Menu(name, parent);
        Kit.Label("Text", menu, line);
        return menu;
    }

    static void NameChoice(string name, string roommateName, GameObject parent)
    {
        var button = Kit.Button(name, parent, roommateName);
        // Each naming button's RoomMateName is given that button's own label.
        button.AddComponent<RoomMateName>().ChooseNameBtnText = button.GetComponentInChildren<Text>();
    }

    static void ShowRoommateName(GameObject go, Text label)
    {
        // Sets display mode: ifShowName on, the given label as the target, and font size 10.
        var roommateName = go.AddComponent<RoomMateName>();
        roommateName.ifShowName = true;
        roommateName.Name = label;
        roommateName.fontSize = 10;
    }

    static void TalkLines(NameBtnController talker, Hud hud, params string[] lines)
    {
        talker.ChatImageCanvas = Prefabs.Chat;
        talker.dayTimeWeek = hud.Time;
        talker.chat.ChatText = lines;
    }

    static void AweiTopic(string name, string label, bool liked, GameObject menu, Hud hud, string[] answers)
    {
        // Both topics run the TopicChat choice and are then renamed and relabelled, so each can be
        // found by its own name. The same answers serve as both the normal and the special chat.
        var choice = Kit.Choice("TopicChat", menu, hud, answers, answers);
        choice.name = name;
        choice.GetComponentInChildren<Text>().text = label;
        var topic = choice.gameObject.AddComponent<TopicChatBtn>();
        // TopicChatBtn gets Awei's feeling key and whether the topic is liked.
        topic.Owner = Feeling.Feeling_AWei;
        topic.IfLike = liked;
    }

    // A spot in the room with a name button that opens its menu of choices.
    static GameObject RoomPlace(string name, string label, GameObject parent, Hud hud)
    {
        var menu = Kit.Menu(name + "Menu", parent);
        Kit.Opener(name + "Btn", label, parent, menu, hud);
        return menu;
    }

    static GameObject RoomSpot(string name, GameObject parent, float x, float z)
    {
        var spot = Kit.Go(name, parent);
        // Spots sit at y 0 relative to their parent.
        spot.transform.localPosition = new Vector3(x, 0, z);
        return spot;
    }

    static void ShowAtFeeling(GameObject go, string owner, params int[] statuses)
    {
        var show = go.AddComponent<PeopleShowInSceneWithFeeling>();
        show.Owner = owner;
        // The owner key and the listed statuses are handed to PeopleShowInSceneWithFeeling.
        show.FeelingStatusForShow = statuses;
    }

    static GoShowTimeH ShowByHour(GameObject go, int start, int end, Hud hud)
    {
        var show = go.AddComponent<GoShowTimeH>();
        show.StartShowTime = start;
        show.EndShowTime = end;
        // Adding to ShowByTime is what gets the object to the clock at Finish; the hour bounds go
        // on the component.
        hud.ShowByTime.Add(go);
        return show;
    }

    static void PropertyText(string name, GameObject parent)
    {
        Kit.Label(name, parent).gameObject.AddComponent<TextForProperty>();
    }

    static void ProgressText(string name, GameObject parent)
    {
        // The label is named by the progress key it shows.
        Kit.Label(name, parent).gameObject.AddComponent<ShowProgressInUpdateWithPlayerPrefs>();
    }
}
