// The host's part: loads Splash, then reads commands from standard input until its end.
//   wait S               runs S seconds of frames
//   Type.Method [args]   calls that public handler on the active component of that type, as its button would
//   show                 prints the active scene and its active objects with their Text, Image or Slider value
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "wait") Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            else if (words[0] == "show") Show();
            else Click(words[0], words.Skip(1).ToArray());
        }
    }

    static void Click(string handler, string[] args)
    {
        string[] parts = handler.Split('.');
        Type type = typeof(MainMenu).Assembly.GetType(parts[0]);
        Component target = type == null ? null : Engine.objects.Where(go => go.activeInHierarchy)
            .Select(go => (Component)typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(go, null))
            .FirstOrDefault(c => c != null);
        MethodInfo method = target == null ? null : type.GetMethods().FirstOrDefault(m => m.Name == parts[1]
            && m.GetParameters().Count(p => p.ParameterType != typeof(PointerEventData)) == args.Length);
        if (method == null)
        {
            Console.WriteLine("No active " + handler + " with " + args.Length + " arguments");
            return;
        }
        // Parameters of type PointerEventData take no word, so the counter advances only for the
        // others and walks args in order.
        int next = 0;
        // A PointerEventData parameter gets a fresh empty event; every other parameter takes the
        // next word through Convert.ChangeType, so "2" becomes the int 2 for an int parameter.
        object[] values = method.GetParameters().Select(p => p.ParameterType == typeof(PointerEventData) ? new PointerEventData()
            : Convert.ChangeType(args[next++], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        method.Invoke(target, values);
    }

    static void Show()
    {
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
        // Only root objects start a walk, and the children come in through the recursion; ToArray
        // takes a copy of the list before any printing.
        foreach (GameObject go in Engine.objects.Where(go => go.transform.parent == null).ToArray()) Show(go.transform, "  ");
    }

    static void Show(Transform t, string indent)
    {
        // activeSelf is checked on each object, so an inactive object hides itself and every child
        // below it.
        if (!t.gameObject.activeSelf) return;
        Text text = t.GetComponent<Text>();
        Image image = t.GetComponent<Image>();
        Slider slider = t.GetComponent<Slider>();
        // Text is checked first, then Image, then Slider, so an object that has both a Text and an
        // Image prints only its text.
        string value = text != null ? " \"" + text.text + "\"" : image != null ? " fill " + image.fillAmount
            : slider != null ? " value " + slider.value : "";
        Console.WriteLine(indent + t.name + value);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }
}
