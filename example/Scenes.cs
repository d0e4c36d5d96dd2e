/*
 * Build turns a scene name from Names into the GameObjects of that scene and sets their references
 * in code. A name that matches no case builds nothing and raises no error. Both home names go to
 * BuildHome, which gets the name so it can tell them apart.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

// Builds each scene that the game loads by name, wiring the fields as the Inspector would.
public static partial class Scenes
{
    public static readonly string[] Names = { "Prepare", Home.BadHome, Home.GoodHome, "OutDoor", "Studio", "GameRoom", "SmallGame1", "SmallGame2" };

    public static void Build(string name)
    {
        switch (name)
        {
            case "Prepare": Prepare(); break;
            case Home.BadHome:
            case Home.GoodHome: BuildHome(name); break;
            case "OutDoor": OutDoor(); break;
            case "Studio": Studio(); break;
            case "GameRoom": GameRoom(); break;
            case "SmallGame1": SmallGame1(); break;
            case "SmallGame2": SmallGame2(); break;
        }
    }

    static void Prepare()
    {
        var prepare = Kit.Go("Prepare").AddComponent<Prepare>();
        prepare.StartVideo = Kit.Go("StartVideo").AddComponent<VideoPlayer>();
        Kit.Label("Version", prepare.gameObject).gameObject.AddComponent<Version>();
        var flash = Kit.Go("FlashCanvas");
        var image = Kit.Go("Flash", flash);
        image.AddComponent<Image>().color = Color.black;
        // FlashSceneStart is given the FlashCanvas object itself, not the Flash image it sits on.
        image.AddComponent<FlashSceneStart>().Canvas = flash;
    }
}
