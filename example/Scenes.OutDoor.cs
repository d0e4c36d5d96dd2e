using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void OutDoor() { }
    static void Studio() { }
}
