using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BuildHome(string name)
    {
        var hud = Hud.Build();
        var scenePoint = Kit.Go("ScenePoint").AddComponent<ScenePoint>();
        scenePoint.IfHaveTwoPoint = true;
        scenePoint.CurrentPoint1 = new Vector2Int(0, 0);
        scenePoint.CurrentPoint2 = new Vector2Int(40, 30);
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
}
