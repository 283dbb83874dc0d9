// The start: builds scene "01" as the Unity scene would, then reads the player's typed lines.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class Scene01
{
    /// <summary>
    /// Runs inside Engine.Load while its loading flag is set, so the SetActive(false) and enabled =
    /// false calls here print no console lines and the scene starts quietly. Fields are filled
    /// before the first frame, so every Awake, OnEnable and Start already sees them.
    /// </summary>
    public static void Build()
    {
        var menu = new GameObject("Menu");
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm._menuObjectDisactive = new[] { menu };
        gm._moreGames = "https://example.com/more";
        gm._privacyPolicy = "https://example.com/privacy";
        var sound = new GameObject("SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>();
        var cam = new GameObject("Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        var cc = cam.AddComponent<CamControl>();
        // Four effects, each on its own object, all switched off before any code reads them.
        cc._allEffects = Enumerable.Range(0, 4).Select(i => new GameObject("Effect" + i).AddComponent<CamEffect>()).ToArray();
        Array.ForEach(cc._allEffects, e => e.enabled = false);
        cam.AddComponent<CamPhoneControl>();
        new GameObject("Plane") { tag = "Player" }.AddComponent<Renderer>();
        // Buttons 0 to 3 share the camera's CamControl, and each gets its own hidden lock object.
        for (int i = 0; i < 4; i++)
        {
            var button = new GameObject("Button" + i).AddComponent<SelectButtonControl>();
            button._index = i;
            button._cc = cc;
            button._lockButton = Hidden("Lock" + i);
        }
        var freddy = new GameObject("Freddy").AddComponent<FreddysMove>();
        // Seven hidden position objects, Position0 to Position6, in that array order.
        freddy._allPositions = Enumerable.Range(0, 7).Select(i => Hidden("Position" + i)).ToArray();
        freddy._retryButton = Hidden("Retry");
    }

    /// <summary>
    /// GameObject.Find skips inactive objects, so an object made here cannot be reached by name
    /// from the console until something shows it.
    /// </summary>
    static GameObject Hidden(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Frames run only on a "wait" line, so after loading nothing starts until the first wait.
    /// </summary>
    public static void Main()
    {
        Engine.Scenes["01"] = Build;
        SceneManager.LoadScene("01");
        for (string line; (line = Console.ReadLine()) != null; )
        {
            // Two empty words are appended so words[1] always exists. For example, "Button1
            // OnPointerDown" becomes Button1, OnPointerDown and two empty strings.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Concat(new[] { "", "" }).ToArray();
            // Takes the first active object with that name, then its first behaviour that itself
            // declares a public instance method with that name. A missing object falls back to a
            // null pair.
            var (script, method) = GameObject.Find(words[0])?.GetComponents<MonoBehaviour>()
                .Select(s => (s, s.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
                .FirstOrDefault(t => t.Item2 != null) ?? default;
            // "wait 6" advances six seconds of game time. Otherwise each PointerEventData
            // parameter gets a new event and every other parameter gets the third word as an int,
            // so "Camera GetNeedEffectCar 2" passes 2.
            if (words[0] == "wait")
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            else if (method == null)
                Console.WriteLine("no object " + words[0] + " with a method " + words[1]);
            else
                method.Invoke(script, method.GetParameters().Select(p => p.ParameterType == typeof(PointerEventData) ? new PointerEventData() : (object)Convert.ToInt32(words[2])).ToArray());
        }
    }
}
