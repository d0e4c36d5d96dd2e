/*
 * Builds the Home scene: the shared HUD first, then the scene point holding both home positions,
 * the room, the work pages, the door, the player and a dance button. Finish runs last so that
 * every timed object and person added along the way reaches the clock.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly Vector2Int BadHomePoint = new Vector2Int(0, 0), GoodHomePoint = new Vector2Int(40, 30);

    static void BuildHome(string name)
    {
        var hud = Hud.Build();
        var scenePoint = Kit.Go("ScenePoint").AddComponent<ScenePoint>();
        scenePoint.IfHaveTwoPoint = true;
        scenePoint.CurrentPoint1 = BadHomePoint;
        scenePoint.CurrentPoint2 = GoodHomePoint;
        HomeLife(name, hud, scenePoint.gameObject);
        HomeWork(name, hud);
        HomeDoor(hud, scenePoint.gameObject);
        var player = Kit.Go("Player");
        player.AddComponent<Animator>();
        var dance = Kit.Button("Dance", hud.Canvas).AddComponent<ChangeGoAnimation>();
        dance.GO = player;
        dance.animator = new RuntimeAnimatorController { name = "Dance" };
        hud.Finish();
    }

    // The way back to whichever home the player lives in.
    static void WayHome(string name, GameObject parent, Hud hud, GameObject scenePoint)
    {
        // The destination starts with the bad-home point and then gets the good-home point.
        Kit.Destination(name, parent, hud, scenePoint, "Home", 0, 0, BadHomePoint).BtnPoint_GoodHome = GoodHomePoint;
    }
}
