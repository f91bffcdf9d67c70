// Stand-in for the Unity engine (UnityEngine): the engine can't run here and is not rebuilt. It holds
// only the members the game's scripts call, behaving as the engine does where the scripts rely on it.
// Motore is the one entry for the host and the tests: scenes, prefabs, frames, keys, language, saves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool distrutto;

        // Unity's null rules: a destroyed object equals null and is false.
        public static bool operator ==(Object a, Object b)
        {
            bool nullaA = (object)a == null || a.distrutto;
            bool nullaB = (object)b == null || b.distrutto;
            if (nullaA || nullaB) return nullaA && nullaB;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object x ? this == x : o == null && this == null; }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T originale) where T : Object { return (T)Motore.Clona(originale); }
        public static Object Instantiate(Object originale) { return Motore.Clona(originale); }
        public static void Destroy(Object o) { Destroy(o, 0); }
        public static void Destroy(Object o, float secondi)
        {
            if ((object)o != null) Motore.daDistruggere.Add((o, Time.time + secondi));
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool attivo = true;
        internal bool inScena;
        internal readonly List<Component> componenti = new List<Component>();
        public Transform transform { get; }

        public GameObject(string nome)
        {
            name = nome;
            transform = new Transform { gameObject = this };
            componenti.Add(transform);
            inScena = !Motore.creandoPrefab;
            if (inScena) Motore.radici.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return attivo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only sets the flag. Unity also runs OnEnable or OnDisable on the object's scripts, which
        /// never happens here.
        /// </summary>
        public void SetActive(bool valore) { attivo = valore; }

        public static GameObject Find(string percorso) { return Motore.Trova(percorso); }

        public T GetComponent<T>() { return componenti.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return componenti.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T trovato = GetComponent<T>();
            if (trovato != null) return trovato;
            foreach (Transform figlio in transform.figli)
            {
                trovato = figlio.gameObject.GetComponentInChildren<T>();
                if (trovato != null) return trovato;
            }
            return default(T);
        }

        /// <summary>
        /// Adds the component and nothing more. Unity runs Awake at once on an active object, and
        /// here no Awake or OnEnable is ever called.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            componenti.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        // A copy for Instantiate; Button and Renderer adjust theirs.
        internal virtual Component Copia() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field. Unity's enabled is a property whose change runs OnEnable or OnDisable,
        /// which this does not.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool avviato;
        public Coroutine StartCoroutine(IEnumerator routine) { return Motore.AvviaCoroutine(this, routine); }
        public static void print(object messaggio) { Debug.Log(messaggio); }
        internal override Component Copia() { MonoBehaviour c = (MonoBehaviour)base.Copia(); c.avviato = false; return c; }
    }

    public enum Space { World, Self }

    public sealed class Transform : Component
    {
        internal Transform genitore;
        internal readonly List<Transform> figli = new List<Transform>();
        // Position relative to the parent's position (a parent's rotation and scale don't move children here).
        private Vector3 locale;
        public Vector3 localScale = Vector3.one;
        internal Vector3 destra = Vector3.right, su = Vector3.up, avanti = Vector3.forward;

        public Vector3 position
        {
            get { return genitore == null ? locale : genitore.position + locale; }
            set { locale = genitore == null ? value : value - genitore.position; }
        }

        public Transform parent
        {
            get { return genitore; }
            set
            {
                Vector3 mondo = position;
                if (genitore != null) genitore.figli.Remove(this); else Motore.radici.Remove(gameObject);
                genitore = value;
                if (value != null) value.figli.Add(this); else if (gameObject.inScena) Motore.radici.Add(gameObject);
                position = mondo;
            }
        }

        public int childCount { get { return figli.Count; } }
        public Transform GetChild(int indice) { return figli[indice]; }
        public Transform FindChild(string nome) { return figli.FirstOrDefault(f => f.gameObject.name == nome); }

        public Vector3 forward
        {
            get { return avanti; }
            set { Orienta(value); }
        }

        public void Translate(float x, float y, float z, Space spazio = Space.Self) { Translate(new Vector3(x, y, z), spazio); }
        public void Translate(Vector3 v, Space spazio = Space.Self)
        {
            position += spazio == Space.World ? v : destra * v.x + su * v.y + avanti * v.z;
        }

        public void Rotate(float x, float y, float z, Space spazio = Space.Self)
        {
            Ruota(spazio == Space.Self ? avanti : Vector3.forward, z);
            Ruota(spazio == Space.Self ? destra : Vector3.right, x);
            Ruota(spazio == Space.Self ? su : Vector3.up, y);
        }

        private void Ruota(Vector3 asse, float gradi)
        {
            if (gradi == 0) return;
            double a = gradi * Math.PI / 180;
            float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
            Func<Vector3, Vector3> r = v => v * c + Vector3.Cross(asse, v) * s + asse * (Vector3.Dot(asse, v) * (1 - c));
            destra = r(destra); su = r(su); avanti = r(avanti);
        }

        public void LookAt(Vector3 bersaglio) { Orienta(bersaglio - position); }

        private void Orienta(Vector3 direzione)
        {
            if (direzione.magnitude < 1e-6f) return;
            avanti = direzione.normalized;
            Vector3 d = Vector3.Cross(Vector3.up, avanti);
            destra = d.magnitude < 1e-6f ? Vector3.right : d.normalized;
            su = Vector3.Cross(avanti, destra);
        }

        internal void CopiaDa(Transform t)
        {
            position = t.position;
            localScale = t.localScale;
            destra = t.destra; su = t.su; avanti = t.avanti;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public static Vector3 operator *(float f, Vector3 a) { return a * f; }
        public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }
        // Approximate, as in Unity.
        public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public static Vector3 MoveTowards(Vector3 da, Vector3 a, float passo)
        {
            Vector3 d = a - da;
            float distanza = d.magnitude;
            if (distanza <= passo || distanza == 0) return a;
            return da + d / distanza * passo;
        }
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static bool operator ==(Color x, Color y)
        {
            return Math.Abs(x.r - y.r) + Math.Abs(x.g - y.g) + Math.Abs(x.b - y.b) + Math.Abs(x.a - y.a) < 1e-5f;
        }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object o) { return o is Color c && this == c; }
        public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode(); }
    }

    /// <summary>
    /// Only Abs and Max, of Unity's many Mathf members.
    /// </summary>
    public static class Mathf
    {
        public static int Abs(int v) { return Math.Abs(v); }
        public static float Abs(float v) { return Math.Abs(v); }
        public static int Max(int a, int b) { return Math.Max(a, b); }
    }

    public static class Random
    {
        private static System.Random generatore = new System.Random();
        public static void InitState(int seme) { generatore = new System.Random(seme); }
        // The top is excluded for ints and included for floats, as in Unity.
        public static int Range(int min, int max) { return max <= min ? min : generatore.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)generatore.NextDouble() * (max - min); }
        public static float value { get { return (float)generatore.NextDouble(); } }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>
    /// Only these three keys exist, unlike Unity's full KeyCode list. The host's key command fails
    /// on any other name.
    /// </summary>
    public enum KeyCode { None, A, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> premuti = new HashSet<KeyCode>();
        /// <summary>
        /// A key pressed with Motore.Premi is held for one frame only, so GetKey here is true
        /// exactly when GetKeyDown is. In Unity, GetKey stays true while the key is held.
        /// </summary>
        public static bool GetKey(KeyCode tasto) { return premuti.Contains(tasto); }
        public static bool GetKeyDown(KeyCode tasto) { return premuti.Contains(tasto); }
    }

    public static class Debug
    {
        public static void Log(object messaggio) { Console.WriteLine("Log: " + messaggio); }
        public static void LogError(object messaggio) { Console.WriteLine("Error: " + messaggio); }
    }

    public enum SystemLanguage { English, Italian }

    public static class Application
    {
        /// <summary>
        /// A field set by the host and the tests. Unity's systemLanguage is read-only and reports
        /// the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static bool Chiusa { get; internal set; }
        public static void Quit() { Chiusa = true; Console.WriteLine("Application.Quit"); }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> valori = new Dictionary<string, object>();
        private static string file;
        private static bool cambiate;

        public static int GetInt(string chiave, int predefinito = 0) { return valori.TryGetValue(chiave, out object v) && v is int i ? i : predefinito; }
        public static float GetFloat(string chiave, float predefinito = 0) { return valori.TryGetValue(chiave, out object v) && v is float f ? f : predefinito; }
        public static string GetString(string chiave, string predefinito = "") { return valori.TryGetValue(chiave, out object v) && v is string s ? s : predefinito; }
        public static void SetInt(string chiave, int valore) { valori[chiave] = valore; cambiate = true; }
        public static void SetFloat(string chiave, float valore) { valori[chiave] = valore; cambiate = true; }
        public static void SetString(string chiave, string valore) { valori[chiave] = valore; cambiate = true; }

        public static void Save()
        {
            // Without a file nothing is written, and values last only for the run. Unity always
            // keeps them on the device.
            if (file == null || !cambiate) return;
            File.WriteAllLines(file, valori.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t"
                + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
            cambiate = false;
        }

        // Empties the store; with a file, loads it and saves there from then on.
        internal static void Apri(string percorso)
        {
            valori.Clear();
            file = percorso;
            if (percorso == null || !File.Exists(percorso)) return;
            foreach (string riga in File.ReadAllLines(percorso))
            {
                string[] p = riga.Split('\t');
                if (p.Length < 3) continue;
                valori[p[1]] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                    : p[0] == "f" ? (object)float.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
            }
        }
    }

    public static class Resources
    {
        public static T Load<T>(string nome) where T : Object { return Load(nome) as T; }
        /// <summary>
        /// Only registered prefabs are found, by name. Any other asset, a Material or an AudioClip
        /// included, gives null, unlike Unity, which loads whatever lies under a Resources folder.
        /// </summary>
        public static Object Load(string nome) { return Motore.prefab.TryGetValue(nome, out GameObject g) ? g : null; }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material(string nome) { name = nome; }
        public Material(Material origine) { name = origine.name; color = origine.color; }
    }

    public class Renderer : Component
    {
        private Material condiviso;
        private bool proprio;
        // As the engine does: the first read gives this renderer its own copy of a shared material.
        public Material material
        {
            get
            {
                if (!proprio && condiviso != null) { condiviso = new Material(condiviso) { name = condiviso.name + " (Instance)" }; }
                proprio = true;
                return condiviso;
            }
            set { condiviso = value; proprio = false; }
        }
        internal override Component Copia() { Renderer r = (Renderer)base.Copia(); r.proprio = false; return r; }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Motore.Tutti().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); } }
    }

    /// <summary>
    /// Only a mass: nothing simulates physics here, so a Rigidbody moves nothing, unlike Unity.
    /// </summary>
    public class Rigidbody : Component { public float mass = 1; }
    public class AudioListener : Behaviour { }
    public class Canvas : Behaviour { public int sortingOrder; }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class AudioClip : Object
    {
        public AudioClip(string nome) { name = nome; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Prints the clip's name instead of playing it, so nothing is heard.
        /// </summary>
        public void Play() { Console.WriteLine("Sound: " + (clip == null ? "(none)" : clip.name)); }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float secondi;
        public WaitForSeconds(float secondi) { this.secondi = secondi; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored. Unity adds the required component when the script is added, which
        /// never happens here.
        /// </summary>
        public RequireComponent(Type tipo) { }
    }

    /// <summary>The engine's own part, for the host and the tests.</summary>
    public static class Motore
    {
        internal static readonly List<GameObject> radici = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefab = new Dictionary<string, GameObject>();
        internal static readonly List<(Object oggetto, float quando)> daDistruggere = new List<(Object, float)>();
        private static readonly Dictionary<string, Action> scene = new Dictionary<string, Action>();
        private static readonly List<Corso> coroutine = new List<Corso>();
        internal static bool creandoPrefab;
        private static string scenaDaCaricare;
        private static int frame;

        public static string ScenaAttiva { get; private set; }
        /// <summary>Errors thrown by scripts; as in Unity they are logged and the frame goes on.</summary>
        public static readonly List<Exception> Errori = new List<Exception>();

        private sealed class Corso
        {
            public MonoBehaviour proprietario;
            public IEnumerator passi;
            public float dopo;
            public int frame;
        }

        /// <summary>Clears scenes, prefabs, coroutines, time, keys and the language, and points PlayerPrefs at a file (null: memory only).</summary>
        public static void Azzera(string filePreferenze = null)
        {
            radici.Clear(); prefab.Clear(); scene.Clear(); coroutine.Clear(); daDistruggere.Clear(); Errori.Clear();
            Input.premuti.Clear();
            scenaDaCaricare = null; ScenaAttiva = null;
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
            Application.systemLanguage = SystemLanguage.English;
            Application.Chiusa = false;
            RenderSettings.skybox = null;
            PlayerPrefs.Apri(filePreferenze);
        }

        public static void Lingua(SystemLanguage lingua) { Application.systemLanguage = lingua; }

        public static void RegistraScena(string nome, Action costruisci) { scene[nome] = costruisci; }

        /// <summary>Builds a prefab now and holds it apart from the scene; Resources.Load gives it back by name.</summary>
        public static GameObject RegistraPrefab(string nome, Action<GameObject> costruisci = null)
        {
            creandoPrefab = true;
            try
            {
                GameObject g = new GameObject(nome);
                costruisci?.Invoke(g);
                prefab[nome] = g;
                return g;
            }
            finally { creandoPrefab = false; }
        }

        /// <summary>Replaces the scene's objects with the named scene now.</summary>
        public static void CaricaScena(string nome)
        {
            foreach (GameObject g in radici.ToList()) Elimina(g);
            radici.Clear();
            coroutine.Clear();
            daDistruggere.RemoveAll(d => !(d.oggetto is GameObject g) || g.inScena);
            ScenaAttiva = nome;
            Console.WriteLine("Scene: " + nome);
            scene[nome]();
        }

        internal static void ChiediScena(string nome) { scenaDaCaricare = nome; }

        /// <summary>That key is down for the next frame.</summary>
        public static void Premi(KeyCode tasto) { Input.premuti.Add(tasto); }

        /// <summary>One frame of the given step of game time (scaled by Time.timeScale).</summary>
        public static void Frame(float passo)
        {
            frame++;
            Time.deltaTime = passo * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour mb in Attivi().Where(m => !m.avviato).ToList())
            {
                if (!Vivo(mb) || mb.avviato) continue;
                mb.avviato = true;
                Chiama(mb, "Start");
            }
            foreach (MonoBehaviour mb in Attivi().Where(m => m.avviato).ToList())
            {
                if (Vivo(mb)) Chiama(mb, "Update");
            }
            foreach (Corso c in coroutine.ToList())
            {
                if (c.proprietario.distrutto || !c.proprietario.gameObject.activeInHierarchy) coroutine.Remove(c);
                else if (c.frame < frame && Time.time >= c.dopo) Avanza(c);
            }
            foreach (var d in daDistruggere.Where(d => d.quando <= Time.time).ToList())
            {
                daDistruggere.Remove(d);
                Elimina(d.oggetto);
            }
            Input.premuti.Clear();
            if (scenaDaCaricare != null)
            {
                string nome = scenaDaCaricare;
                scenaDaCaricare = null;
                CaricaScena(nome);
            }
            PlayerPrefs.Save();
        }

        /// <summary>Runs frames of the given step for that many seconds of real time.</summary>
        public static void Aspetta(float secondi, float passo = 1f / 60)
        {
            for (int i = 0; i < Math.Round(secondi / passo) && !Application.Chiusa; i++) Frame(passo);
        }

        /// <summary>The scene's active objects, parents before children.</summary>
        public static IEnumerable<GameObject> Tutti()
        {
            var pila = new Stack<GameObject>(Enumerable.Reverse(radici.ToList()));
            while (pila.Count > 0)
            {
                GameObject g = pila.Pop();
                if (g.distrutto || !g.attivo) continue;
                yield return g;
                for (int i = g.transform.figli.Count - 1; i >= 0; i--) pila.Push(g.transform.figli[i].gameObject);
            }
        }

        private static IEnumerable<MonoBehaviour> Attivi()
        {
            return Tutti().SelectMany(g => g.componenti.OfType<MonoBehaviour>()).Where(m => m.enabled && !m.distrutto);
        }

        private static bool Vivo(MonoBehaviour mb) { return !mb.distrutto && mb.enabled && mb.gameObject.activeInHierarchy; }

        private static readonly Dictionary<(Type, string), MethodInfo> metodi = new Dictionary<(Type, string), MethodInfo>();

        private static void Chiama(MonoBehaviour mb, string nome)
        {
            Type tipo = mb.GetType();
            if (!metodi.TryGetValue((tipo, nome), out MethodInfo m))
            {
                for (Type t = tipo; t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                metodi[(tipo, nome)] = m;
            }
            if (m == null) return;
            try { m.Invoke(mb, null); }
            catch (TargetInvocationException e) { Errore(e.InnerException); }
        }

        private static void Errore(Exception e)
        {
            Errori.Add(e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static Coroutine AvviaCoroutine(MonoBehaviour mb, IEnumerator passi)
        {
            Corso c = new Corso { proprietario = mb, passi = passi };
            coroutine.Add(c);
            Avanza(c);
            return new Coroutine();
        }

        private static void Avanza(Corso c)
        {
            bool ancora;
            try { ancora = c.passi.MoveNext(); }
            catch (Exception e) { Errore(e); ancora = false; }
            if (!ancora) { coroutine.Remove(c); return; }
            c.frame = frame;
            // Only WaitForSeconds delays a coroutine. Any other yielded value, a Coroutine from
            // StartCoroutine included, resumes it on the next frame, whereas Unity waits for a
            // yielded Coroutine to finish.
            c.dopo = Time.time + (c.passi.Current is WaitForSeconds w ? w.secondi : 0);
        }

        internal static GameObject Trova(string percorso)
        {
            string[] parti = percorso.Split('/');
            return Tutti().FirstOrDefault(g => Corrisponde(g.transform, parti));
        }

        private static bool Corrisponde(Transform t, string[] parti)
        {
            for (int i = parti.Length - 1; i >= 0; i--, t = t.genitore)
            {
                if (t == null || t.gameObject.name != parti[i]) return false;
            }
            return true;
        }

        internal static Object Clona(Object originale)
        {
            GameObject origine = originale as GameObject ?? ((Component)originale).gameObject;
            var mappa = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copia = CopiaAlbero(origine, null, mappa);
            copia.name = origine.name + "(Clone)";
            // References into the copied tree point at the copies, as with Unity's Instantiate.
            foreach (Component c in mappa.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && mappa.TryGetValue(o, out Object nuovo)) f.SetValue(c, nuovo);
                    }
                }
            }
            return originale is GameObject ? copia : mappa[originale];
        }

        private static GameObject CopiaAlbero(GameObject g, Transform genitore, Dictionary<Object, Object> mappa)
        {
            GameObject c = new GameObject(g.name) { tag = g.tag, attivo = g.attivo };
            if (genitore != null) c.transform.parent = genitore;
            c.transform.CopiaDa(g.transform);
            mappa[g] = c;
            mappa[g.transform] = c.transform;
            foreach (Component k in g.componenti.Where(k => !(k is Transform)))
            {
                Component nuovo = k.Copia();
                nuovo.gameObject = c;
                c.componenti.Add(nuovo);
                mappa[k] = nuovo;
            }
            foreach (Transform f in g.transform.figli.ToList()) CopiaAlbero(f.gameObject, c.transform, mappa);
            return c;
        }

        private static void Elimina(Object o)
        {
            if (o is GameObject g)
            {
                foreach (Transform f in g.transform.figli.ToList()) Elimina(f.gameObject);
                foreach (Component k in g.componenti) k.distrutto = true;
                if (g.transform.genitore != null) g.transform.genitore.figli.Remove(g.transform);
                radici.Remove(g);
                g.distrutto = true;
            }
            else if (o is Component k && !(k is Transform))
            {
                k.distrutto = true;
                k.gameObject.componenti.Remove(k);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // As in Unity, the load replaces the scene's objects at the end of the frame.
        public static void LoadScene(string nome) { Motore.ChiediScena(nome); }
    }
}
