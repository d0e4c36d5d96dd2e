using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void HomeWork(string name, Hud hud) { }
}
