// The host's part that the engine plays: loads the scenes, routes button calls, animation events,
// keys and pointer moves to the scripts, runs frames and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// Each frame sets Time.deltaTime to this value, so "frames 50" moves the scripts one second of
    /// game time ahead.
    /// </summary>
    public const float FrameTime = 0.02f;
    /// <summary>
    /// Set by Application.quitting; once true, Do makes no more calls and runs no frames, and the
    /// read loop in Program stops.
    /// </summary>
    public bool quit;
    readonly TextWriter screen;
    /// <summary>
    /// Holds the last state printed for each object; Frames prints an object only when its Show
    /// text has changed, so a frame that changes nothing prints nothing.
    /// </summary>
    readonly Dictionary<GameObject, string> shown = new Dictionary<GameObject, string>();

    static Host()
    {
        // The static constructor registers this once, before any Host exists, so each LoadScene
        // builds its scene: index 0 builds the menu, and any other index builds the game.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.buildIndex == 0)
                Scenes.Menu();
            else
                Scenes.Game();
        };
    }

    public Host(TextWriter screen)
    {
        this.screen = screen;
        Application.quitting += () => quit = true;
    }

    /// <summary>A new run: the menu scene and its first frame.</summary>
    public void Start()
    {
        // Clearing first also drops objects kept by DontDestroyOnLoad, which LoadScene alone would
        // keep, so every run starts from an empty world.
        Engine.objects.Clear();
        SceneManager.LoadScene(0);
        // The new objects have no entry in shown, so this first frame prints every one of them.
        Frames(1);
    }

    /// <summary>One line of input; several calls on one line are one button's listeners, in one frame.</summary>
    public void Do(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        screen.WriteLine("> " + string.Join(" ", words));
        int frames = 1;
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "down":
            case "up":
                if (!Enum.TryParse(argument, out KeyCode key))
                {
                    screen.WriteLine("unknown key: " + argument);
                    return;
                }
                // The key is only queued; the frame run at the end of Do makes it visible to Input
                // for that one frame.
                if (words[0] == "down")
                    Engine.KeyDown(key);
                else
                    Engine.KeyUp(key);
                break;
            case "enter":
            case "exit":
                GameObject target = Find(argument);
                if (target == null)
                {
                    screen.WriteLine("unknown object: " + argument);
                    return;
                }
                foreach (Component component in target.GetComponents<Component>())
                {
                    if (words[0] == "enter" && component is IPointerEnterHandler enter)
                        enter.OnPointerEnter(new PointerEventData());
                    if (words[0] == "exit" && component is IPointerExitHandler exit)
                        exit.OnPointerExit(new PointerEventData());
                }
                break;
            case "frames":
                // A missing or non-numeric count runs one frame; a count of zero or below runs
                // none but still prints any change.
                frames = int.TryParse(argument, out int count) ? count : 1;
                break;
            default:
                // Each word is its own call, and quit is checked between them, so a call that
                // quits the application stops the rest of the line.
                foreach (string call in words)
                    if (!quit)
                        Call(call);
                break;
        }
        if (!quit)
            Frames(frames);
    }

    void Call(string call)
    {
        // Splits at the last dot: "A.B.C" gives name "A.B" and method "C"; a word with no dot has
        // dot -1, so name and method are both the whole word.
        int dot = call.LastIndexOf('.');
        string name = dot < 0 ? call : call.Substring(0, dot), method = call.Substring(dot + 1);
        foreach (GameObject gameObject in Engine.objects)
        {
            MonoBehaviour[] behaviours = gameObject.GetComponents<MonoBehaviour>();
            // An object matches by its own name or by the class name of one of its behaviours;
            // objects are tried in creation order.
            if (gameObject.name != name && !Array.Exists(behaviours, behaviour => behaviour.GetType().Name == name))
                continue;
            foreach (MonoBehaviour behaviour in behaviours)
            {
                // Only public methods with no parameters are found; the first one found is invoked
                // and ends the search, and a matching object without that method lets later
                // objects try.
                MethodInfo info = behaviour.GetType().GetMethod(method, Type.EmptyTypes);
                if (info != null)
                {
                    info.Invoke(behaviour, null);
                    return;
                }
            }
        }
        screen.WriteLine("unknown object or method: " + call);
    }

    public static GameObject Find(string name) => Engine.objects.Find(gameObject => gameObject.name == name);

    void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(FrameTime);
        foreach (GameObject gameObject in Engine.objects)
        {
            string state = Show(gameObject);
            if (!shown.TryGetValue(gameObject, out string last) || last != state)
            {
                shown[gameObject] = state;
                screen.WriteLine(gameObject.name + ": " + state);
            }
        }
    }

    /// <summary>What an object shows: hidden, or its texts, colours, sprite, fill, position, order, animation and sound.</summary>
    public static string Show(GameObject gameObject)
    {
        // Only the object's own active flag counts; a hidden object prints as hidden whatever its
        // components hold.
        if (!gameObject.activeSelf)
            return "hidden";
        List<string> parts = new List<string>();
        // Each component adds at most one part, in the order the components were added; a
        // Transform counts only when it is off the origin, so (0, 250) prints but (0, 0) does not.
        foreach (Component component in gameObject.GetComponents<Component>())
        {
            if (component is Text text)
                parts.Add("\"" + Plain(text.text) + "\" #" + ColorUtility.ToHtmlStringRGB(text.color));
            else if (component is TMP_Text textMesh)
                parts.Add("\"" + Plain(textMesh.text) + "\"");
            else if (component is Image image)
                parts.Add("sprite " + image.sprite?.name + (image.fillAmount < 1f ? " fill " + image.fillAmount.ToString("0.000") : ""));
            else if (component is Scrollbar scrollbar)
                parts.Add("scroll " + scrollbar.value);
            else if (component is Canvas canvas)
                parts.Add("order " + canvas.sortingOrder);
            else if (component is Animator animator && animator.state != null)
                parts.Add("animation " + animator.state);
            else if (component is AudioSource audio && audio.isPlaying)
                parts.Add("sound playing");
            else if (component is Transform transform && (transform.position.x != 0f || transform.position.y != 0f))
                parts.Add("at (" + transform.position.x + ", " + transform.position.y + ")");
        }
        return parts.Count == 0 ? "shown" : string.Join(", ", parts);
    }

    static string Plain(string text)
    {
        // Drops b, i, color and size tags, then turns each run of line breaks and the spaces
        // around it into " / " and trims, so "A\n\nB\n" becomes "A / B".
        string plain = Regex.Replace(text ?? "", "</?(b|i|color|size)(=[^>]*)?>", "");
        return Regex.Replace(plain, @"\s*[\r\n]+\s*", " / ").Replace('\t', ' ').Trim(' ', '/');
    }
}
