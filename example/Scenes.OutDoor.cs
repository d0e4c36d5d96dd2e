using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void HomeDoor(Hud hud, GameObject scenePoint) { }
    static void OutDoor() { }
    static void Studio() { }
}
