using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void GameRoom() { }
    static void SmallGame1() { }
    static void SmallGame2() { }
}
