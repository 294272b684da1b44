// The scenes that Unity's editor would hold, laid out in code from the game's components. Art is a
// blank placeholder: a white Renderer or a text.
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Register must run before the first LoadScene, as Program.Main does, so each scene name finds its
/// builder.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.Register("SampleScene", RoundScene);
        SceneManager.Register("EndGame", EndGameScene);
        SceneManager.Register("Store", StoreScene);
    }

    /// <summary>
    /// An empty string still adds a TextMesh, so a script can fill it and show lists the object.
    /// </summary>
    static GameObject Make(string name, float x, float y, string text = null)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        if (text != null) go.AddComponent<TextMesh>().text = text;
        return go;
    }

    /// <summary>
    /// Setting the parent after the position keeps the world point, so x and y here are world
    /// coordinates, not offsets.
    /// </summary>
    static GameObject Child(GameObject parent, string name, float x, float y, string text = null)
    {
        GameObject go = Make(name, x, y, text);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// The 1.2 by 0.6 box makes it touchable: a finger at (-1.3, -2) falls in Retry's box.
    /// </summary>
    static GameObject Button(string name, float x, float y, string text)
    {
        GameObject go = Make(name, x, y, text);
        go.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 0.6f);
        return go;
    }

    static void RoundScene()
    {
        Make("GM", 0, 0).AddComponent<GM>();
        GameObject bow = Make("Bow", 0, -3);
        bow.AddComponent<Renderer>();
        bow.AddComponent<Bow>();

        GameObject arrow = Make("Arrow", 0, 0);
        arrow.tag = "Arrow";
        arrow.AddComponent<Rigidbody2D>();
        arrow.AddComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.8f);
        // The parent has no Renderer, so show prints this child, also named Arrow, with its
        // material's colour.
        Child(arrow, "Arrow", 0, 0).AddComponent<Renderer>();
        // Prefab takes the arrow and its child out of the scene, so only copies made by
        // Instantiate appear in play.
        Make("Launcher", 0, 0).AddComponent<Arrow>().ArrowObject = Engine.Prefab(arrow);

        GameObject circle = Make("Circle", 0, 0);
        circle.tag = "Circle";
        circle.AddComponent<Rigidbody2D>();
        circle.AddComponent<BoxCollider2D>();
        circle.AddComponent<Renderer>();
        circle.AddComponent<Colli>();
        Make("Spawner", 0, 0).AddComponent<Circle>().CircleObject = Engine.Prefab(circle);

        // The bottom edge, just below the screen and as wide as it.
        GameObject bottom = Make("Bottom", 0, -5.5f);
        bottom.AddComponent<BoxCollider2D>().size = new Vector2(5.4f, 1);
        bottom.AddComponent<EndCollision>();

        Make("Score", 0, 4.5f, "").AddComponent<ScoreBox>();

        GameObject sounds = Make("soundManager", 0, 0);
        sounds.AddComponent<AudioSource>();
        soundManager manager = sounds.AddComponent<soundManager>();
        // Fills the public fields sound1 to sound8 by name, each with a clip whose name
        // PlayOneShot prints.
        for (int i = 1; i <= 8; i++)
            typeof(soundManager).GetField("sound" + i).SetValue(manager, new AudioClip { name = "sound" + i });

        // The PAUSE button starts inactive, so Find and show skip it while it stays that way.
        Child(Make("Canvas", 0, 0), "Button", 0, 0, "PAUSE").SetActive(false);
    }

    static void EndGameScene()
    {
        Make("Coins", 0, 2, "").AddComponent<Coinstore>();
        Make("BestScore", 0, 1, "").AddComponent<BestScore>();
        Make("Score", 0, 0, "").AddComponent<ScoreBox>();
        Button("Retry", -1.3f, -2, "RETRY").AddComponent<Startd>();
        Button("Store", 1.3f, -2, "STORE").AddComponent<Store>();
    }

    static void StoreScene()
    {
        // The row of prices, 1.2 apart, scrolled by Left and Right.
        GameObject row = Make("CircleStore", -0.7f, 1);
        // Fifteen prices run from x -0.7 to 16.1. Each is made at its world place and then
        // parented, which keeps that place, so moving the row moves them all.
        for (int i = 1; i <= 15; i++)
        {
            GameObject price = Button("Color" + i, -0.7f + (i - 1) * 1.2f, 1, "");
            price.transform.parent = row.transform;
            // Each price gets the component named Color1 to Color15 from the game's assembly.
            price.AddComponent(typeof(GM).Assembly.GetType("Color" + i));
        }
        Button("Left", -2.1f, -1, "<").AddComponent<Left>().CircleStore = row;
        Button("Right", 2.1f, -1, ">").AddComponent<Right>().CircleStore = row;
        Make("Coin", 0, 3, "").AddComponent<Coin>();

        // A null text leaves out the TextMesh, and the Renderer lets show print the button.
        GameObject ad = Button("Ad", 0, -2.5f, null);
        ad.AddComponent<Renderer>();
        Ad_Start offer = ad.AddComponent<Ad_Start>();
        offer.text_AD = Child(ad, "text_AD", -0.3f, -2.5f, "AD");
        offer.text_200 = Child(ad, "text_200", 0.3f, -2.5f, "+200");
        offer.text_time = Child(ad, "text_time", 0, -2.5f, "");
        offer.text_time.AddComponent<Time_text>();
        // Inactive objects are not woken, so Time_text's Awake waits until text_time is activated.
        offer.text_time.SetActive(false);
        Make("ADMOB", 0, 0).AddComponent<ADMOB>();

        Button("Play", 0, -4, "PLAY").AddComponent<Startd>();
    }
}
