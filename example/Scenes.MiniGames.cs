/*
 * Builds the game room and the two mini-game scenes, and the lazily made templates those games
 * spawn. The game room is a hub: two buttons carry the scene names SmallGame1 and SmallGame2,
 * which match the scene methods below, and a points shop menu is opened from the room. Each mini
 * game calls MiniGameBase first and treats the returned wallet's parent as its canvas. It then
 * fills a controller with labels, a shoot point and templates from MiniGamePrefabs.
 * MiniGamePrefabs caches each template in a static field on first access, so every later request
 * returns the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Also used by the town scene as the GameRoom destination's point, so the two files agree on
    /// where the room sits.
    /// </summary>
    static readonly Vector2Int GameRoomPoint = new Vector2Int(300, 400);

    static void GameRoom()
    {
        var hud = Hud.Build();
        var scenePoint = Kit.Go("ScenePoint").AddComponent<ScenePoint>();
        // Marks this scene's position with the same point the town uses to send the player here.
        scenePoint.CurrentPoint1 = GameRoomPoint;
        var room = Kit.Go("GameRoom", hud.Canvas);
        room.AddComponent<GameRoom>().ScoreText = Kit.Label("ScoreText", room);
        // The GameScene strings are the names of the scene methods in this class; renaming a
        // method without them breaks the link.
        Kit.Button("MiniGame1", room, "打砖块").AddComponent<NameBtnController>().GameScene = "SmallGame1";
        Kit.Button("MiniGame2", room, "撞球").AddComponent<NameBtnController>().GameScene = "SmallGame2";

        // The shop menu is a separate object on the canvas; the PluginShop button in the room is
        // what opens it.
        var shop = Kit.Menu("PluginMenu", hud.Canvas);
        Kit.Opener("PluginShop", "积分兑换", room, shop, hud);
        Kit.Choice("GetRPGSPlug", shop, hud);
        Kit.Choice("GetSLGSPlug", shop, hud);
        Kit.Choice("GetSGSPlug", shop, hud);

        // Passes the ScenePoint's GameObject rather than the component.
        WayHome("Home", room, hud, scenePoint.gameObject);
        // Runs last, after every button, menu and choice has been handed the hud.
        hud.Finish();
    }

    static void SmallGame1()
    {
        // MiniGameBase must run before anything else here, because the canvas used for every label
        // below is taken from the wallet's parent.
        var money = MiniGameBase();
        var canvas = money.transform.parent.gameObject;
        var game = Kit.Go("SmallGame1").AddComponent<SmallGame1Controller>();
        game.money = money;
        game.CautionCanvas_Go = Prefabs.Caution;
        game.ShootPoint = ShootPoint(canvas);
        // Each template getter builds its prefab on first use; later scenes reuse the cached
        // object.
        game.MainWhiteBall = MiniGamePrefabs.Ball;
        game.TheBrick = MiniGamePrefabs.Brick;
        game.TheSplitBrick = MiniGamePrefabs.SplitBrick;
        game.TheTimeBrick = MiniGamePrefabs.TimeBrick;
        game.TheBombBrick = MiniGamePrefabs.BombBrick;
        game.TheSpawnBallBrick = MiniGamePrefabs.SpawnBallBrick;
        game.GameOver = MiniGamePrefabs.Game1Over;
        game.NewPlay = Kit.Go("NewPlay", canvas);
        Kit.Label("NewPlayText", game.NewPlay, "点击屏幕发射小球，别让方块跑出屏幕！");
        game.Level = Kit.Label("LevelText", canvas);
        game.LeftLifeText = Kit.Label("LeftLifeText", canvas);
        game.ScoreText = Kit.Label("ScoreText", canvas);
        game.MoneyText = Kit.Label("WalletText", canvas);
        // Three walls and no bottom one; the coordinate pairs place them at the middle of the left
        // edge (0, 0.5), the right edge (1, 0.5) and the top edge (0.5, 1).
        Wall("LeftWall", 0, 0.5f);
        Wall("RightWall", 1, 0.5f);
        Wall("TopWall", 0.5f, 1);
    }

    static void SmallGame2()
    {
        var money = MiniGameBase();
        var canvas = money.transform.parent.gameObject;
        var game = Kit.Go("SmallGame2").AddComponent<SmallGame2Controller>();
        game.money = money;
        game.CautionCanvas_Go = Prefabs.Caution;
        game.ShootPoint = ShootPoint(canvas);
        game.SpawnBall = MiniGamePrefabs.SpawnBall;
        game.GameOver = MiniGamePrefabs.Game2Over;
        game.MainBall = MiniGamePrefabs.MainBall;
        game.NewPlay = Kit.Go("NewPlay", canvas);
        Kit.Label("NewPlayText", game.NewPlay, "5秒后主球出现，用小球撞它，别让它掉出屏幕！");
        game.HitTimeText = Kit.Label("HitTimeText", canvas);
        game.TimeText = Kit.Label("TimeText", canvas);
        game.MoneyText = Kit.Label("WalletText", canvas);
    }

    // Portrait camera and a canvas with the wallet the shots are paid from.
    static MoneyProperty MiniGameBase()
    {
        Kit.MainCamera();
        return Kit.Wallet(Kit.Go("Canvas"));
    }

    // Screen position (pixels) the balls leave from.
    static Transform ShootPoint(GameObject canvas)
    {
        var point = Kit.Go("ShootPoint", canvas).transform;
        // 540 is the middle of the 0 to 1080 span that the spawn-ball targets cover, and 150 is
        // near the bottom; BuildSpawnBallBrick uses the same (540, 150).
        point.localPosition = new Vector3(540, 150, 0);
        return point;
    }

    static void Wall(string name, float x, float y)
    {
        Kit.Go(name).AddComponent<ChangeColliderSize>().Screenpostion = new Vector3(x, y, 0);
    }
}

// Bricks, balls, effects and score boards the mini games Instantiate.
public static class MiniGamePrefabs
{
    /// <summary>
    /// Each field stays null until its property is first read.
    /// </summary>
    static GameObject ball, brick, splitBrick, timeBrick, bombBrick, spawnBallBrick, game1Over, spawnBall, mainBall, game2Over;

    /// <summary>
    /// The `??` builds the template only while the field is null, then stores it, so every later
    /// call returns the same prefab.
    /// </summary>
    public static GameObject Ball { get { return ball ?? (ball = BuildBall()); } }
    /// <summary>
    /// BuildBrick returns a plain object, so only this plain brick is wrapped in Engine.Prefab
    /// here; the special bricks add components first and wrap it themselves.
    /// </summary>
    public static GameObject Brick { get { return brick ?? (brick = Engine.Prefab(BuildBrick("Brick"))); } }
    public static GameObject SplitBrick { get { return splitBrick ?? (splitBrick = BuildSplitBrick()); } }
    public static GameObject TimeBrick { get { return timeBrick ?? (timeBrick = BuildTimeBrick()); } }
    public static GameObject BombBrick { get { return bombBrick ?? (bombBrick = BuildBombBrick()); } }
    public static GameObject SpawnBallBrick { get { return spawnBallBrick ?? (spawnBallBrick = BuildSpawnBallBrick()); } }
    public static GameObject Game1Over { get { return game1Over ?? (game1Over = BuildGame1Over()); } }
    public static GameObject SpawnBall { get { return spawnBall ?? (spawnBall = BuildSpawnBall()); } }
    public static GameObject MainBall { get { return mainBall ?? (mainBall = BuildMainBall()); } }
    public static GameObject Game2Over { get { return game2Over ?? (game2Over = BuildGame2Over()); } }

    static GameObject BuildBall()
    {
        var root = new GameObject("Ball");
        root.AddComponent<Rigidbody2D>();
        root.AddComponent<AudioSource>();
        // global:: is needed because this class has its own SpawnBall property, which would
        // otherwise hide the component type of that name.
        var ball = root.AddComponent<global::SpawnBall>();
        ball.Speed = 15;
        ball.life = 10;
        return Engine.Prefab(root);
    }

    /// <summary>
    /// Returns an unwrapped object so callers can add more components before it becomes a prefab.
    /// </summary>
    static GameObject BuildBrick(string name)
    {
        var root = new GameObject(name);
        root.AddComponent<SpriteRenderer>();
        root.AddComponent<TheBrick>().Life = Kit.Label("Life", root);
        return root;
    }

    // Breaks into eight balls flying outwards.
    static GameObject BuildSplitBrick()
    {
        var root = BuildBrick("SplitBrick");
        // global:: avoids the SplitBrick property of this class.
        var split = root.AddComponent<global::SplitBrick>();
        // Reading Ball here builds the ball template if no scene has yet, so split bricks and the
        // main game share one ball prefab.
        split.SpawnBall = Ball;
        split.SpawnPos = Kit.Go("SpawnPos", root).transform;
        split.TargetPos = Kit.Go("TargetPos", root).transform;
        for (int i = 0; i < 8; i++)
        {
            // Rotating the up vector by 45° steps gives eight directions; for example i = 0 gives
            // (0, 1, 0) and i = 2 gives (-1, 0, 0). Each spawn point sits 1 unit out and its
            // target 10 units out along the same line.
            var way = Quaternion.Euler(0, 0, 45 * i) * new Vector3(0, 1, 0);
            Kit.Go("Spawn" + i, split.SpawnPos.gameObject).transform.localPosition = way;
            Kit.Go("Target" + i, split.TargetPos.gameObject).transform.localPosition = way * 10;
        }
        return Engine.Prefab(root);
    }

    /// <summary>
    /// Wraps a plain brick with an animation that holds the effect template; the flag is false for
    /// the time and bomb bricks and true only for the spawn-ball brick.
    /// </summary>
    static GameObject SpecialBrick(string name, GameObject effect, bool inEffectOwnPos)
    {
        var root = BuildBrick(name);
        var anim = root.AddComponent<SpecialBrickInsAnim>();
        anim.Effect = effect;
        anim.IfInEffectOwnPos = inEffectOwnPos;
        return Engine.Prefab(root);
    }

    // Stops every brick for 5 s.
    static GameObject BuildTimeBrick()
    {
        var effect = new GameObject("TimeEffect");
        effect.AddComponent<SpriteRenderer>();
        effect.AddComponent<TimeEffect>();
        // The effect is turned into a prefab before the brick is built, so the brick holds a
        // template rather than a scene object.
        return SpecialBrick("TimeBrick", Engine.Prefab(effect), false);
    }

    // Breaks every brick.
    static GameObject BuildBombBrick()
    {
        var effect = new GameObject("BombEffect");
        effect.AddComponent<BombEffect>();
        return SpecialBrick("BombBrick", Engine.Prefab(effect), false);
    }

    // Shoots a fan of balls from the shoot point (screen pixels) to the top of the screen for 3 s.
    static GameObject BuildSpawnBallBrick()
    {
        // This root is the effect, not the brick; the brick itself is made by SpecialBrick.
        var root = new GameObject("SpawnBallEffect");
        var effect = root.AddComponent<SpawnBallEffect>();
        effect.SpawnBall = Ball;
        effect.SpawnPos = Kit.Go("SpawnPos", root).transform;
        effect.SpawnPos.localPosition = new Vector3(540, 150, 0);
        effect.TargetPositions = Kit.Go("TargetPositions", root).transform;
        for (int i = 0; i < 5; i++)
            Kit.Go("Target" + i, effect.TargetPositions.gameObject).transform.localPosition = new Vector3(270 * i, 1920, 0);
        return SpecialBrick("SpawnBallBrick", Engine.Prefab(root), true);
    }

    static GameObject BuildGame1Over()
    {
        var root = new GameObject("GameOverPanel");
        var over = root.AddComponent<SmallGame1GameOver>();
        over.ThisScore = Kit.Label("ThisScore", root);
        over.HighestScore = Kit.Label("HighestScore", root);
        over.AllScore = Kit.Label("AllScore", root);
        return Engine.Prefab(root);
    }

    static GameObject BuildSpawnBall()
    {
        var root = new GameObject("SpawnBall");
        root.AddComponent<Rigidbody2D>();
        root.AddComponent<AudioSource>();
        // A different component from the main game's ball, with its own speed of 1000.
        root.AddComponent<SpawnBall2>().Speed = 1000;
        return Engine.Prefab(root);
    }

    static GameObject BuildMainBall()
    {
        var root = new GameObject("MainBall");
        // The position is set before wrapping, so every copy of the main ball starts at (0, 8, 0).
        root.transform.position = new Vector3(0, 8, 0);
        // Reading Game2Over here shares the cached panel with SmallGame2's GameOver field.
        root.AddComponent<MainBallInGame2>().GameOver = Game2Over;
        return Engine.Prefab(root);
    }

    static GameObject BuildGame2Over()
    {
        var root = new GameObject("GameOverPanel");
        var over = root.AddComponent<SmallGame2GameOver>();
        over.ThisScore = Kit.Label("ThisScore", root);
        over.HighestScoreText = Kit.Label("HighestScore", root);
        over.AllScore = Kit.Label("AllScore", root);
        return Engine.Prefab(root);
    }
}
