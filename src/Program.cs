// The start: builds the scenes from blank placeholder art and turns typed lines into input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // The loop ends when input runs out or when a script's Application.Quit sets isPlaying to
        // false, so no line after a quit is read.
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        // isPlaying is set back to true because Main's loop stops on false, and a Quit from an
        // earlier run leaves it false.
        Application.isPlaying = true;
        // The builder must be set before LoadScene, which clears Engine.objects and then calls it
        // with the scene index.
        SceneManager.sceneBuilder = Build;
        SceneManager.LoadScene(0);
        // This first frame runs Start on the new scene's behaviours before any input arrives.
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // An empty line leaves no a[0]. Like an unknown word, a bad number, a missing argument or
        // an exception from a script's Start or Update, it lands in the catch and prints the usage
        // text.
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (a[0])
            {
                // show and wait return early. Every other command is followed by one frame, so a
                // key or button marked down is seen by GetKeyDown or GetMouseButtonDown in that
                // frame and cleared at its end.
                case "show":
                    Engine.objects.ForEach(o => Console.WriteLine(Show(o)));
                    return;
                case "wait":
                    // Each second becomes 50 frames, rounded: wait 1.5 runs 75 frames, and a zero
                    // or negative value runs none.
                    for (int i = (int)Math.Round(double.Parse(a[1]) * 50); i > 0; i--)
                    {
                        Engine.Frame();
                    }
                    return;
                case "key":
                    Input.keysDown.Add(Enum.Parse<KeyCode>(a[1]));
                    break;
                case "click":
                    // Both messages are delivered at once, before the frame that follows.
                    Find(a[1]).SendMessage("OnMouseDown");
                    Find(a[1]).SendMessage("OnMouseUp");
                    break;
                case "rightclick":
                    // Button 1 stays marked down only until the end of the frame after
                    // OnMouseOver.
                    Input.buttonsDown.Add(1);
                    Find(a[1]).SendMessage("OnMouseOver");
                    break;
                case "drag":
                    // X and Y are screen pixels, set before the message so a handler that reads
                    // Input.mousePosition gets them.
                    Input.mousePosition = new Vector3(float.Parse(a[2]), float.Parse(a[3]), 0);
                    Find(a[1]).SendMessage("OnMouseDrag");
                    break;
                case "button":
                    // Without a fourth word the value is null, and MonoBehaviour.Call passes it
                    // only to a method that takes a parameter.
                    Find(a[1]).SendMessage(a[2], a.Length > 3 ? int.Parse(a[3]) : null);
                    break;
                default:
                    throw new FormatException();
            }
            Engine.Frame();
        }
        catch
        {
            Console.WriteLine("show\nwait SECONDS\nkey KEY\nclick NAME\nrightclick NAME\ndrag NAME X Y\nbutton NAME METHOD [N]");
        }
    }

    public static string Show(GameObject o) => o.name + ": " + string.Join(", ", o.components);

    // NAME#2 is the second object of that name.
    public static GameObject Find(string name)
    {
        string[] n = name.Split('#');
        // Matches are counted in the order they were added to Engine.objects. An index past the
        // last match makes ElementAt throw, which Run turns into the usage text.
        return Engine.objects.Where(o => o.name == n[0]).ElementAt(n.Length > 1 ? int.Parse(n[1]) - 1 : 0);
    }

    public static void Build(int scene)
    {
        // Scene 0 is the menu and 2 the credits; any other index, such as 1, builds the game
        // scene.
        if (scene == 0)
        {
            Make<mainMenuManager>("Menu", 0, 0, typeof(AudioSource)).mainMenuMusic = Clip("MenuMusic", 2f);
        }
        else if (scene == 2)
        {
            Make<backToMain>("Credits", 0, 0);
        }
        else
        {
            GameManager gm = Make<GameManager>("GameManager", 0, 0, typeof(SpriteRenderer));
            gm.backGrounds = new[] { Art("Garden"), Art("Desert"), Art("Night") };
            gm.plants = new[] { Seed("Daisy", 1f), Seed("Tulip", 0.75f), Seed("Fern", 0.5f) };
            // The plant object is taken out of Engine.objects at once, so frames never run its
            // scripts and show and Find cannot see it, while gm.plantDisplayObject still holds it.
            // Copies made from it by Object.Instantiate are named Plant(Clone) and do join the
            // list.
            gm.plantDisplayObject = Make<plantDisplay>("Plant", 0, 0, typeof(SpriteRenderer), typeof(AudioSource), typeof(Animator), typeof(PolygonCollider2D)).gameObject;
            Engine.objects.Remove(gm.plantDisplayObject);
            Sprite[] potSprites = { Art("ClayPot"), Art("BluePot"), Art("StonePot") };
            gm.plantPots = new Transform[4];
            for (int i = 0; i < 4; i++)
            {
                // The pots sit at x = -12, -4, 4 and 12, all at y = -3.
                plantPot pot = Make<plantPot>("Pot" + i, i * 8 - 12, -3, typeof(SpriteRenderer));
                pot.potSprites = potSprites;
                gm.plantPots[i] = pot.transform;
            }
            gm.pauseTrackImage = Art("PauseTrack");
            gm.playTrackImage = Art("PlayTrack");
            // Button.image looks up the Image added just before it, which is why typeof(Image) is
            // listed.
            gm.playPauseButton = Make<Button>("PlayButton", 14, 7, typeof(Image));
            gm.playPauseButton.image.sprite = gm.pauseTrackImage;
            Make<StayInside>("Sun", 0, 5, typeof(SpriteRenderer), typeof(sunMovement)).GetComponent<SpriteRenderer>().sprite = Art("Sun");
            Make<Camera>("Camera", 0, 0);
            Make<destroyScript>("Hint", 0, -7);
        }
    }

    /// <summary>
    /// The parts are added in order after the Transform from the constructor and before T, so T's
    /// Start can already find them with GetComponent.
    /// </summary>
    static T Make<T>(string name, float x, float y, params Type[] parts) where T : Component
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        foreach (Type t in parts)
        {
            o.AddComponent(t);
        }
        return o.AddComponent<T>();
    }

    static Sprite Art(string name) => new Sprite { name = name };

    static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

    static Plant Seed(string name, float volume)
    {
        Plant plant = ScriptableObject.CreateInstance<Plant>();
        plant.plantName = name;
        plant.plantSprite = Art(name);
        plant.plantAnimation = name + "Dance";
        // Each plant gets a one-second Near clip and a one-and-a-half-second Far clip. The stub's
        // AudioSource uses the length to decide when a clip stops playing.
        plant.plantSounds = new[] { Clip(name + "Near", 1f), Clip(name + "Far", 1.5f) };
        plant.volume = volume;
        return plant;
    }
}
