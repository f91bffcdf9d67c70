// The start program: does the engine's part that Unity would (loads a scene, runs frames of 1/60 s of game
// time when told to, hands typed taps and keys to the scripts) and shows what the screen shows as text.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public const float Passo = 1f / 60;

    public static void Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Motore.Azzera(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt");
        if ((Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("it")) Motore.Lingua(SystemLanguage.Italian);
        if (int.TryParse(Environment.GetEnvironmentVariable("SEED"), out int seme)) UnityEngine.Random.InitState(seme);
        Scene.Registra();
        Motore.CaricaScena(args.Length > 0 ? args[0] : "Tutorial");
        string riga;
        while (!Application.Chiusa && (riga = Console.ReadLine()) != null)
        {
            if (riga.Trim() == "quit") break;
            if (riga.Trim().Length == 0) continue;
            try { Esegui(riga.Trim()); }
            catch (Exception e) { Console.WriteLine("? " + e.Message); }
            if (!Application.Chiusa) Motore.Frame(Passo);
        }
        PlayerPrefs.Save();
    }

    /// <summary>One typed command (see the README).</summary>
    public static void Esegui(string riga)
    {
        string[] p = riga.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (p[0])
        {
            case "wait": Motore.Aspetta(float.Parse(p[1], CultureInfo.InvariantCulture), Passo); break;
            case "click": Clicca(Percorso(p, 1)); break;
            case "call": Chiama(p); break;
            case "key": Motore.Premi((KeyCode)Enum.Parse(typeof(KeyCode), p[1])); break;
            case "type":
                Trova(p[1]).GetComponent<Text>().text = riga.Substring(riga.IndexOf(p[1], 5) + p[1].Length).Trim();
                break;
            case "load": Motore.CaricaScena(p[1]); break;
            case "show": Console.Write(Mostra()); break;
            default: Console.WriteLine("? commands: wait S, click PATH, call PATH COMPONENT METHOD [ARG...], key NAME, type PATH TEXT, load SCENE, show, quit"); break;
        }
    }

    // A path may hold spaces ("Main Camera/PowerUp"): the words up to the command's fixed ones.
    private static string Percorso(string[] p, int da, int resto = 0) { return string.Join(" ", p.Skip(da).Take(p.Length - da - resto)); }

    private static GameObject Trova(string percorso)
    {
        return GameObject.Find(percorso) ?? throw new ArgumentException("no object " + percorso);
    }

    /// <summary>A tap on the Button there, as the engine hands it on, or on the Toggle there, which flips it: nothing if it or a CanvasGroup above it is not interactable.</summary>
    public static bool Clicca(string percorso)
    {
        GameObject g = Trova(percorso);
        Button b = g.GetComponent<Button>();
        Toggle s = g.GetComponent<Toggle>();
        if (b == null && s == null) throw new ArgumentException("no Button or Toggle on " + percorso);
        for (Transform t = g.transform; t != null; t = t.parent)
        {
            CanvasGroup gruppo = t.GetComponent<CanvasGroup>();
            if (b != null && !b.interactable || gruppo != null && !(gruppo.interactable && gruppo.blocksRaycasts))
            {
                Console.WriteLine(percorso + " is not interactable");
                return false;
            }
        }
        if (b != null) b.onClick.Invoke();
        else s.isOn = !s.isOn;
        return true;
    }

    /// <summary>call PATH COMPONENT METHOD [ARG...]: what a button wired in the scene to that method does.</summary>
    private static void Chiama(string[] p)
    {
        // The component is the first word after the path that names one on the object.
        for (int i = 2; i < p.Length - 1; i++)
        {
            GameObject g = GameObject.Find(Percorso(p.Take(i + 2).ToArray(), 1, 2));
            Component c = g == null ? null : g.GetComponents<Component>().FirstOrDefault(k => k.GetType().Name == p[i]);
            if (c == null) continue;
            string[] argomenti = p.Skip(i + 2).ToArray();
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == p[i + 1] && x.GetParameters().Length == argomenti.Length)
                ?? throw new ArgumentException("no method " + p[i + 1] + " with " + argomenti.Length + " arguments");
            m.Invoke(c, m.GetParameters().Select((a, n) => Convert.ChangeType(argomenti[n], a.ParameterType, CultureInfo.InvariantCulture)).ToArray());
            return;
        }
        throw new ArgumentException("no such object and component");
    }

    /// <summary>What the screen shows: visible texts, tiles, the skybox and the tile material in use.</summary>
    public static string Mostra()
    {
        var testo = new System.Text.StringBuilder();
        foreach (GameObject g in Motore.Tutti())
        {
            Text t = g.GetComponent<Text>();
            if (t != null && t.enabled && t.text != "" && Visibile(g.transform))
                testo.AppendLine(Nome(g.transform) + ": " + t.text.Replace("\n", " | "));
            if (g.name.StartsWith("Mattonella"))
                testo.AppendLine(g.name + " at " + g.transform.position + " scale " + g.transform.localScale);
        }
        testo.AppendLine("Skybox: " + (RenderSettings.skybox == null ? "none" : RenderSettings.skybox.name));
        GameObject gioco = GameObject.Find("GestisciGioco");
        Material m = gioco == null ? null : gioco.GetComponent<GestisciMateriali>().MaterialeAttuale();
        if (m != null) testo.AppendLine("Tile material: " + m.name);
        return testo.ToString();
    }

    private static bool Visibile(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            CanvasGroup g = t.GetComponent<CanvasGroup>();
            if (g != null && g.alpha == 0) return false;
        }
        return true;
    }

    private static string Nome(Transform t) { return t.parent == null ? t.gameObject.name : Nome(t.parent) + "/" + t.gameObject.name; }
}
