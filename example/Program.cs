using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the scenes, runs the frames and takes typed commands.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("Main");
        Host.EndFrame();
        Host.Frame();
    }

    public static void Run(string line)
    {
        string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        switch (words[0])
        {
            case "wait":
                for (int k = (int)Math.Round(Number(words[1]) / Host.frameLength); k > 0 && !Application.quitRequested; k--)
                {
                    Host.Frame();
                }
                break;
            case "key":
                Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "click":
                Button button = target != null ? target.GetComponent<Button>() : null;
                if (button != null && button.interactable && Seen(target, true))
                {
                    button.onClick.Invoke();
                }
                else
                {
                    Console.WriteLine("Nothing to click: " + words[1]);
                }
                break;
            case "down":
            case "drag":
            case "up":
                Pointer(words[0], target, words);
                break;
            case "show":
                foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
                {
                    Show(root.transform);
                }
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
        Host.EndFrame();
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Pointer(string action, GameObject target, string[] words)
    {
        if (target == null)
        {
            Console.WriteLine("Nothing to touch: " + string.Join(" ", words));
            return;
        }
        PointerEventData data = new PointerEventData();
        if (words.Length > 3)
        {
            data.position = new Vector2(Number(words[2]), Number(words[3]));
        }
        IPointerDownHandler down = target.GetComponent<IPointerDownHandler>();
        IDragHandler drag = target.GetComponent<IDragHandler>();
        IPointerUpHandler up = target.GetComponent<IPointerUpHandler>();
        if (action == "down" && down != null)
        {
            down.OnPointerDown(data);
        }
        else if (action == "drag" && drag != null)
        {
            drag.OnDrag(data);
        }
        else if (action == "up" && up != null)
        {
            up.OnPointerUp(data);
        }
    }

    /// <summary>
    /// Active, and no CanvasGroup above it hidden (or, for a click, closed to input).
    /// </summary>
    static bool Seen(GameObject target, bool click)
    {
        if (!target.activeInHierarchy)
        {
            return false;
        }
        for (Transform t = target.transform; t != null; t = t.parent)
        {
            CanvasGroup group = t.GetComponent<CanvasGroup>();
            if (group != null && (group.alpha == 0 || click && !(group.interactable && group.blocksRaycasts)))
            {
                return false;
            }
        }
        return true;
    }

    static void Show(Transform node)
    {
        GameObject g = node.gameObject;
        if (!g.activeSelf)
        {
            return;
        }
        Text text = g.GetComponent<Text>();
        Image image = g.GetComponent<Image>();
        Button button = g.GetComponent<Button>();
        Rigidbody body = g.GetComponent<Rigidbody>();
        bool seen = Seen(g, false);
        if (text != null && text.enabled && seen)
        {
            Console.WriteLine(g.name + ": " + text.text);
        }
        if (image != null && image.enabled && seen)
        {
            Console.WriteLine(g.name + " (image)");
        }
        if (button != null && seen)
        {
            Console.WriteLine("[" + g.name + "]" + (button.interactable && Seen(g, true) ? "" : " (can't click)"));
        }
        if (body != null)
        {
            Console.WriteLine(g.name + " at " + body.position);
        }
        foreach (Transform child in node)
        {
            Show(child);
        }
    }
}
