using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void HomeLife(string name, Hud hud, GameObject scenePoint) { }
}
