/*
 * Builds the Home scene's work side on the HUD canvas, with the shared Hud passing money, stats,
 * the clock and the popup templates to each script. Pages start inactive and menus start at zero
 * scale, each reached through a name button made with Kit.Opener. The development page leads from
 * naming and typing a game to develop, debug, publish and delete steps. Furniture and outfit
 * objects are shared between their own components and the ExpressPoint, and the bed, chair and
 * house agent exist only outside the good home. Row and package templates are built on first use
 * and reused.
 */
using UnityEngine;
using UnityEngine.UI;

// The computer's pages (develop, plugins, published games, shop, internet), the furniture that the shop
// upgrades, the package drop, the house agent and the reward ad.
public static partial class Scenes
{
    /// <summary>
    /// Templates for the list rows, the package and the bought mark, each built on the first read
    /// of its property and then cached.
    /// </summary>
    static GameObject gameRow, marketRow, soldRow, top10Row, package, boughtMark;

    static GameObject GameRow { get { return gameRow ?? (gameRow = BuildGameRow()); } }
    static GameObject MarketRow { get { return marketRow ?? (marketRow = BuildMarketRow()); } }
    static GameObject SoldRow { get { return soldRow ?? (soldRow = BuildSoldRow()); } }
    static GameObject Top10Row { get { return top10Row ?? (top10Row = BuildTop10Row()); } }
    static GameObject Package { get { return package ?? (package = BuildPackage()); } }
    /// <summary>
    /// BoughtMark is a bare root label turned into a template, and every shop item gets that same
    /// template.
    /// </summary>
    static GameObject BoughtMark { get { return boughtMark ?? (boughtMark = Engine.Prefab(Kit.Label("BoughtMark", null, "已购买").gameObject)); } }

    /// <summary>
    /// Nine lines, three grades for each of three game kinds, used as the plugin search's special
    /// chat; the normal chat is the not-found line.
    /// </summary>
    static readonly string[] FoundPlugins =
    {
        "找到了A级角色扮演插件！", "找到了B级角色扮演插件！", "找到了C级角色扮演插件！",
        "找到了A级模拟策略插件！", "找到了B级模拟策略插件！", "找到了C级模拟策略插件！",
        "找到了A级益智休闲插件！", "找到了B级益智休闲插件！", "找到了C级益智休闲插件！",
    };

    /// <summary>
    /// Each entry is a key, a keyword label and a result text. InternetPages names both the keyword
    /// label and the result label by the key.
    /// </summary>
    static readonly string[][] SearchTopics =
    {
        new[] { "Plugin", "插件", "找插件能缩短开发时间，编程越高越容易找到好插件。" },
        new[] { "Originality", "灵感", "散步、洗澡、看电影都能攒灵感，攒满100%才能做原创游戏。" },
        new[] { "Marketing", "宣传", "和阿伟的好感到100，他就能帮你宣传游戏七天。" },
        new[] { "Publisher", "发行商", "游戏可以一次卖给发行商，开价太高他会生气。" },
    };

    static void HomeWork(string name, Hud hud)
    {
        // Home.GoodHome decides which furniture and goods exist and whether the house agent is
        // built.
        bool goodHome = name == Home.GoodHome;
        DevelopPage(hud);
        PluginPage(hud);
        GamePages(hud);
        Furniture(goodHome, hud);
        Shop(goodHome, hud);
        InternetPages(hud);
        if (!goodHome) HouseAgent(hud);

        var ad = Kit.Button("RewardAd", hud.Canvas, "看广告领100元");
        // The ad button is hidden at zero scale from the start.
        ad.transform.localScale = Vector3.zero;
        ad.AddComponent<AdvertiseMent>().money = hud.Money;
    }

    static void DevelopPage(Hud hud)
    {
        // The page starts inactive, and AddANewGameBG is the only one of its sections that starts
        // active.
        var page = Kit.Go("Develop", hud.Canvas, false);
        var develop = page.AddComponent<Develop>();
        develop.CautionCanvas_Go = Prefabs.Caution;
        develop.AddANewGameBG = Kit.Go("AddANewGameBG", page);
        develop.AddNewGameNameBG = Kit.Go("AddNewGameNameBG", page, false);
        develop.GameNameInputField = Kit.Field("GameNameInputField", develop.AddNewGameNameBG);
        develop.GameNameInputField.gameObject.AddComponent<InputFieldAssert>();
        develop.GameNameInputField.gameObject.AddComponent<InitialInput>();
        develop.AddNewGameType1BG = Kit.Go("AddNewGameType1BG", page, false);
        develop.AddNewGameType2BG = Kit.Go("AddNewGameType2BG", page, false);
        var type2 = develop.AddNewGameType2BG.AddComponent<Type2Page>();
        type2.Type1Text = Kit.Label("Type1Text", develop.AddNewGameType2BG);
        type2.RPGTimeText = Kit.Label("RPGTimeText", develop.AddNewGameType2BG);
        type2.SLGTimeText = Kit.Label("SLGTimeText", develop.AddNewGameType2BG);
        type2.SGTimeText = Kit.Label("SGTimeText", develop.AddNewGameType2BG);

        // DevBG starts hidden and holds the game's title, type, progress, score and bug texts plus
        // the step openers.
        var dev = develop.DevBG = Kit.Go("DevBG", page, false);
        dev.AddComponent<DevPage>();
        Kit.Label("GameNameInTitle", dev).gameObject.AddComponent<GameNameInTitle>();
        develop.GameTypeTextInDev = Kit.Label("GameTypeText", dev);
        develop.GameProgressTextInDev = Kit.Label("GameProgressText", dev);
        develop.GameScoreTextInDev = Kit.Label("GameScoreText", dev);
        develop.GameBugTextInDev = Kit.Label("GameBugText", dev);
        // Each step adds a menu named method + "Menu" on the page and an opener inside DevBG, and
        // the chat line is what the choice says. DeleteGameBtn passes null and so falls back to
        // the default line.
        develop.DevBtn = DevStep("DevBtn", "开发", "DevelopBtn", "写了四个小时代码。", develop, hud).gameObject;
        develop.DeBugBtn = DevStep("DeBugBtn", "调试", "DebugBtn", "修掉了一些bug。", develop, hud).gameObject;
        develop.PublishBtn = DevStep("PublishBtn", "发布", "PublishGame", "游戏发布啦！", develop, hud).gameObject;
        DevStep("DeleteBtn", "删除", "DeleteGameBtn", null, develop, hud);
        // This lookup depends on the publish step above, which made PublishGameMenu under the page
        // with a choice named PublishGame. The price field is added to that menu, so these lines
        // must stay after the DevStep calls.
        var publish = page.transform.Find("PublishGameMenu/PublishGame").GetComponent<ChooseBtnController>();
        publish.PublishPriceInputField = Kit.Field("PublishPrice", publish.transform.parent.gameObject);
    }

    // An opener on the dev page and its one-choice menu, kept outside DevBG (which Publish hides).
    static NameBtnController DevStep(string opener, string label, string method, string chat, Develop develop, Hud hud)
    {
        // The choice gets the Develop reference. The opener, not the choice, is returned, and
        // DevelopPage keeps the opener's GameObject.
        var menu = Kit.Menu(method + "Menu", develop.gameObject);
        Kit.Choice(method, menu, hud, chat == null ? null : new[] { chat }).develop = develop;
        return Kit.Opener(opener, label, develop.DevBG, menu, hud);
    }

    static void PluginPage(Hud hud)
    {
        // The page starts hidden. Each box is named by its Plugin key and has a Level label
        // carrying PluginText.
        var page = Kit.Go("PluginPage", hud.Canvas, false);
        page.AddComponent<Plugin>();
        PluginBox(Plugin.RPGPlug, "角色扮演插件", page);
        PluginBox(Plugin.SLGPlug, "模拟策略插件", page);
        PluginBox(Plugin.SGPlug, "益智休闲插件", page);
        // The search menu and its opener live on the HUD canvas, not on the plugin page.
        var menu = Kit.Menu("PluginMenu", hud.Canvas);
        Kit.Opener("PluginBtn", "找插件", hud.Canvas, menu, hud);
        Kit.Choice("FindPluginBtn", menu, hud, new[] { "什么插件也没找到..." }, FoundPlugins);
    }

    static void PluginBox(string key, string title, GameObject page)
    {
        var box = Kit.Go(key, page);
        box.AddComponent<Image>();
        box.AddComponent<Outline>();
        Kit.Label("Title", box, title);
        Kit.Label("Level", box).gameObject.AddComponent<PluginText>();
    }

    static void GamePages(Hud hud)
    {
        var page = Kit.Go("MyGames", hud.Canvas, false);
        // The game list lives inside the hidden MyGames page and gets GameRow as its row template.
        var games = Kit.Go("GameList", page).AddComponent<Game>();
        games.GameInfoPrefeb = GameRow;
        games.GameCountText = Kit.Label("GameCountText", page);

        // The market menu sits on the HUD canvas while its opener is on MyGames. CantMarketText
        // and the marketable-game list, which uses MarketRow, sit inside the menu.
        var market = Kit.Menu("Market", hud.Canvas);
        var awei = market.AddComponent<Market>();
        awei.NotEnoughFeeling = "和阿伟的好感到100，他才肯帮你宣传。";
        awei.AweiNeedRest = "阿伟今天宣传累了，明天再来吧。";
        awei.CantMarketText = Kit.Label("CantMarketText", market).gameObject;
        awei.Games = Kit.Go("MarketGames", market);
        awei.Games.AddComponent<Game>().GameInfoForMarketingPrefeb = MarketRow;
        Kit.Opener("MarketBtn", "找阿伟宣传", page, market, hud);

        // The publisher menu holds the sold-game list under a masked object, using SoldRow.
        var publisher = Kit.Menu("ContactPublisher", hud.Canvas);
        var sold = publisher.AddComponent<GameSoldPage>();
        sold.Money = hud.Money;
        sold.ChatImageCanvas = Prefabs.Chat;
        var mask = Kit.Go("SoldMask", publisher);
        mask.AddComponent<Mask>();
        Kit.Go("SoldGames", mask).AddComponent<Game>().GameInfoForSoldPrefeb = SoldRow;
        Kit.Opener("PublisherBtn", "联系发行商", page, publisher, hud);

        // The platform page starts hidden, with InfoPage shown and RankPage hidden; the rank page
        // gets Top10Row as its template.
        var platform = Kit.Go("GamePlatForm", hud.Canvas, false).AddComponent<GamePlatForm>();
        platform.InfoPage = Kit.Go("InfoPage", platform.gameObject);
        platform.MyBalanceText = Kit.Label("MyBalanceText", platform.InfoPage);
        platform.AllDownloadText = Kit.Label("AllDownloadText", platform.InfoPage);
        platform.FansText = Kit.Label("FansText", platform.InfoPage);
        platform.RankPage = Kit.Go("RankPage", platform.gameObject, false);
        platform.RankPage.AddComponent<Top10Page>().Top10Game = Top10Row;
        platform.money = hud.Money;
        platform.FlashAfterAcitve = Prefabs.Flash;
    }

    // A published game's row: 0 = its info, 1 = days left in marketing, 2 = its rank.
    static GameObject Row(string name)
    {
        var row = Kit.Go(name);
        var info = Kit.Go("Info", row);
        Kit.Label("Name", Kit.Go("NameGo", info));
        Kit.Label("Type", Kit.Go("TypeGo", info));
        Kit.Label("Score", Kit.Go("ScoreGo", info));
        Kit.Label("DownloadNum", Kit.Go("DownloadGo", info));
        Kit.Label("Price", Kit.Go("PriceGo", info));
        Kit.Label("RestDayText", Kit.Go("MarketingGo", row));
        Kit.Label("RankText", Kit.Go("RankGo", row));
        return row;
    }

    /// <summary>
    /// The price label is found by path inside the row, relying on the names Row gave.
    /// </summary>
    static GameObject BuildGameRow()
    {
        var row = Row("GameRow");
        var info = row.AddComponent<GameInfo>();
        info.PriceText = row.transform.Find("Info/PriceGo/Price").GetComponent<Text>();
        info.ConfirmPriceBg = Kit.Go("ConfirmPriceBg", row, false);
        // Price editing lives in a hidden ConfirmPriceBg under the row.
        info.PriceInput = Kit.Field("PriceInput", info.ConfirmPriceBg);
        return Engine.Prefab(row);
    }

    static GameObject BuildMarketRow()
    {
        var row = Row("MarketRow");
        // The marketing row is itself a button with sound, and its confirm panel starts hidden.
        row.AddComponent<Button>();
        row.AddComponent<AudioSource>();
        var market = row.AddComponent<GameInfoForMarktingBtn>();
        market.ConfirmBg = Kit.Go("ConfirmBg", row, false);
        Kit.Label("ConfirmText", market.ConfirmBg, "让阿伟宣传这款游戏七天？");
        return Engine.Prefab(row);
    }

    static GameObject BuildSoldRow()
    {
        var row = Row("SoldRow");
        var sold = row.AddComponent<GameInfoForSold>();
        // The sold row's price InputField is on the row object itself, not on a child.
        sold.priceInput = row.AddComponent<InputField>();
        sold.ChatImageCanvas = Prefabs.Chat;
        sold.FlashAfterAcitve = Prefabs.Flash;
        return Engine.Prefab(row);
    }

    static GameObject BuildTop10Row()
    {
        var row = Kit.Go("Top10Row");
        // The outline starts disabled.
        row.AddComponent<Outline>().enabled = false;
        Kit.Label("RankText", Kit.Go("RankGo", row));
        Kit.Label("GameName", row);
        Kit.Label("Downloads", row);
        return Engine.Prefab(row);
    }

    static void Furniture(bool goodHome, Hud hud)
    {
        // The express point is on the HUD canvas and is also handed to the clock as its
        // ExpressPoint.
        var point = Kit.Go("ExpressPoint", hud.Canvas);
        point.AddComponent<AudioSource>();
        var express = point.AddComponent<ExpressPoint>();
        express.ExpressModel = Package;
        express.property = hud.Property;
        express.time = hud.Time;
        hud.Time.ExpressPoint = point;

        var computer = Kit.Go("ComputerSet", hud.Canvas).AddComponent<Computer>();
        // Each chained assignment gives the same GameObject to both the furniture component and
        // the ExpressPoint. The low computer starts active, the mid and high ones inactive.
        express.LowComputerGo = computer.LowComputer = Kit.Go("LowComputer", computer.gameObject);
        express.MidComputerGo = computer.MidComputer = Kit.Go("MidComputer", computer.gameObject, false);
        express.HighComputerGo = computer.HighComputer = Kit.Go("HighComputer", computer.gameObject, false);

        // Bed and chair sets exist only in the bad home, so the ExpressPoint's bed and chair
        // fields stay unset in the good home. This matches Shop, which sells them only there.
        if (!goodHome)
        {
            var bed = Kit.Go("BedSet", hud.Canvas).AddComponent<Bed>();
            express.BadBedGo = bed.BadBed = Kit.Go("BadBed", bed.gameObject);
            express.GoodBedGo = bed.GoodBed = Kit.Go("GoodBed", bed.gameObject, false);
            var chair = Kit.Go("ChairSet", hud.Canvas).AddComponent<Chair>();
            express.NormalChairGo = chair.NormalChairGo = Kit.Go("NormalChair", chair.gameObject);
            express.GoodChairGo = chair.GoodChairGo = Kit.Go("GoodChair", chair.gameObject, false);
        }

        var outfit = Kit.Go("Outfit", hud.Canvas).AddComponent<ObjectForCham>();
        // All five outfit pieces start inactive, each shared by ObjectForCham and the
        // ExpressPoint.
        express.RingGo = outfit.RingGo = Kit.Go("WornRing", outfit.gameObject, false);
        express.HatGo = outfit.HatGo = Kit.Go("WornHat", outfit.gameObject, false);
        express.ShirtGo = outfit.CoolShirtGo = Kit.Go("CoolShirt", outfit.gameObject, false);
        express.KuziGo = outfit.CoolKuziGo = Kit.Go("CoolKuzi", outfit.gameObject, false);
        express.ShoesGo = outfit.CoolShoeGo = Kit.Go("CoolShoe", outfit.gameObject, false);

        // The computer info page starts hidden, and its three intros state each computer tier's
        // development bonus: plus 0, 1 and 2.
        var info = Kit.Go("MyComputer", hud.Canvas, false).AddComponent<MyComputerText>();
        info.CodingText = Kit.Label("CodingText", info.gameObject);
        info.ArtText = Kit.Label("ArtText", info.gameObject);
        info.MusicText = Kit.Label("MusicText", info.gameObject);
        info.PlanText = Kit.Label("PlanText", info.gameObject);
        info.OriginalityText = Kit.Label("OriginalityText", info.gameObject);
        info.HairText = Kit.Label("HairText", info.gameObject);
        info.LowComputerIntro = Kit.Label("LowComputerIntro", info.gameObject, "普通电脑：开发能力+0").gameObject;
        info.MidComputerIntro = Kit.Label("MidComputerIntro", info.gameObject, "中配电脑：开发能力+1").gameObject;
        info.HighComputerIntro = Kit.Label("HighComputerIntro", info.gameObject, "高配电脑：开发能力+2").gameObject;
    }

    // A package on the floor: tap it to open its card, take it to use what is inside.
    static GameObject BuildPackage()
    {
        var root = Kit.Button("Package", null, "快递");
        // The card is a hidden menu under the package. The NameBtnController on the package root
        // is given the card to open, and Express gets the card's layout script.
        var card = Kit.Menu("PackageCard", root);
        var express = root.AddComponent<Express>();
        express.Name = Kit.Label("Name", card);
        express.ConsumeText = Kit.Label("ConsumeText", card);
        express.PropertyText = Kit.Label("PropertyText", card);
        express.Vertical = card.GetComponent<ShowVerticalLayOut>();
        express.FlashAfterAcitve = Prefabs.Flash;
        express.Caution = Prefabs.Caution;
        express.ChatImageCanvas = Prefabs.Chat;
        var open = root.AddComponent<NameBtnController>();
        open.VerticalLayOut_Active = card;
        open.ChatImageCanvas = Prefabs.Chat;
        return Engine.Prefab(root);
    }

    static void Shop(bool goodHome, Hud hud)
    {
        // Content numbers 1 to 9 tell the items apart; the chair and bed, 1 and 2, are sold only
        // in the bad home.
        var page = Kit.Go("TaoBao", hud.Canvas, false);
        if (!goodHome)
        {
            Goods("BuyChair", "人体工学椅", 1, 800, page, hud);
            Goods("BuyBed", "席梦思床", 2, 1500, page, hud);
        }
        Goods("BuyMidComputer", "中配电脑", 3, 3000, page, hud);
        Goods("BuyHighComputer", "高配电脑", 4, 8000, page, hud);
        Goods("BuyKuzi", "潮流裤子", 5, 300, page, hud);
        Goods("BuyShirt", "潮流衣服", 6, 500, page, hud);
        Goods("BuyShoe", "潮流鞋子", 7, 600, page, hud);
        Goods("BuyRing", "戒指", 8, 1000, page, hud);
        Goods("BuyHat", "帽子", 9, 200, page, hud);
    }

    static void Goods(string name, string label, int content, int price, GameObject page, Hud hud)
    {
        // The visible label is the item label, a space, the price and 元; for example,
        // BuyMidComputer shows 3000元 after its label.
        var goods = Kit.Button(name, page, label + " " + price + "元").AddComponent<TaoBao>();
        goods.ExpressContent = content;
        goods.Price = price;
        // Every item uses the same chat line and shares the bought-mark template.
        goods.ChatText = new[] { "等明天快递送到就能用了~" };
        goods.ChatImageCanvas = Prefabs.Chat;
        goods.BoughtBG = BoughtMark;
        goods.Time = hud.Time;
        goods.money = hud.Money;
        goods.FlashAfterAcitve = Prefabs.Flash;
        goods.Caution = Prefabs.Caution;
    }

    static void InternetPages(Hud hud)
    {
        var baidu = Kit.Go("Baidu", hud.Canvas, false);
        var field = Kit.Field("SearchField", baidu);
        var search = Kit.Button("SearchBtn", baidu, "搜索").AddComponent<BaiduResultText>();
        // The same label is both the field's text component and the search script's SearchText.
        search.SearchText = field.textComponent = Kit.Label("Text", field.gameObject);
        search.Keywords = Kit.Go("Keywords", baidu);
        // The keywords start hidden at zero scale, and each result label does too.
        search.Keywords.transform.localScale = Vector3.zero;
        search.Results = Kit.Go("Results", baidu);
        search.ResultsPage = Kit.Go("ResultsPage", baidu, false);
        foreach (var topic in SearchTopics)
        {
            // A keyword label and its result label share the key as their name, so Play.Find tells
            // them apart by path, such as Keywords/Plugin and Results/Plugin.
            Kit.Label(topic[0], search.Keywords, topic[1]);
            Kit.Label(topic[0], search.Results, topic[2]).transform.localScale = Vector3.zero;
        }

        // CSDM gets three topic labels, one per game kind.
        var csdm = Kit.Go("CSDM", hud.Canvas, false).AddComponent<CSDM>();
        csdm.ContentRPG = Kit.Label("ContentRPG", csdm.gameObject, "本季热门：角色扮演游戏").gameObject;
        csdm.ContentSLG = Kit.Label("ContentSLG", csdm.gameObject, "本季热门：模拟策略游戏").gameObject;
        csdm.ContentSG = Kit.Label("ContentSG", csdm.gameObject, "本季热门：益智休闲游戏").gameObject;
    }

    static void HouseAgent(Hud hud)
    {
        // This is called only in the bad home. The agent menu and its opener sit on the HUD
        // canvas, and the ChangeHouse button's Agent is given that menu back.
        var menu = Kit.Menu("ContactAgent", hud.Canvas);
        Kit.Opener("HouseAgent", "中介", hud.Canvas, menu, hud);
        var agent = Kit.Button("ChangeHouse", menu, "换到整租房").AddComponent<Agent>();
        agent.ChatImageCanvas = Prefabs.Chat;
        agent.Money = hud.Money;
        agent.CautionCanvas_Go = Prefabs.Caution;
        agent.VerticalLayOut_ContactAgent = menu;
    }
}
