// Stand-in for the Unity engine, which can't be had here: not the engine, only the members that
// the game's scripts and the example that plays the engine's part call, doing their work plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Copies the object, its components with their field values and its children, into the
        /// loaded scene, named with "(Clone)" appended.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copie = Copier(original);
            copie.name = original.name + "(Clone)";
            return copie;
        }

        static GameObject Copier(GameObject original)
        {
            GameObject copie = new GameObject(original.name);
            copie.SetActive(original.activeSelf);
            foreach (Component composant in original.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)composant.MemberwiseClone();
                clone.gameObject = copie;
                if (clone is MonoBehaviour script)
                {
                    script.started = false;
                }
                copie.components.Add(clone);
            }
            foreach (Transform enfant in original.transform.children)
            {
                Copier(enfant.gameObject).transform.SetParent(copie.transform);
            }
            return copie;
        }

        /// <summary>
        /// Keeps a root object out of the loaded scene, so that no scene load destroys it.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject racine = target as GameObject ?? ((Component)target).gameObject;
            if (GameObject.scene.Remove(racine))
            {
                GameObject.kept.Add(racine);
            }
        }

        /// <summary>
        /// The components of type T on every active object of the loaded scene and the kept ones.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return GameObject.Actifs().SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<GameObject> kept = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// A new object is a root of the loaded scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T composant = new T { gameObject = this };
            components.Add(composant);
            return composant;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Sees only active objects, of the loaded scene and the kept ones.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Actifs().FirstOrDefault(g => g.name == name);
        }

        internal static IEnumerable<GameObject> Actifs()
        {
            return scene.Concat(kept).SelectMany(g => g.Arbre()).Where(g => g.activeInHierarchy);
        }

        internal IEnumerable<GameObject> Arbre()
        {
            return transform.children.SelectMany(t => t.gameObject.Arbre()).Prepend(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        /// <summary>
        /// Makes a root object a child of this parent.
        /// </summary>
        public void SetParent(Transform parent)
        {
            GameObject.scene.Remove(gameObject);
            this.parent = parent;
            parent.children.Add(this);
        }

        /// <summary>
        /// A direct child of that name, active or not.
        /// </summary>
        public Transform Find(string n)
        {
            return children.FirstOrDefault(t => t.gameObject.name == n);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Runs the coroutine to its first yield at once; the frames resume it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Reprendre(new Engine.Coroutine { script = this, routine = routine });
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The stand-in's player loop, in place of the engine's: it is not part of the engine's API.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Game time moves one fixed step a frame, so that runs repeat exactly.
        /// </summary>
        public const double Pas = 0.02;

        internal class Coroutine
        {
            public MonoBehaviour script;
            public IEnumerator routine;
            public double reprise;
        }

        static List<Coroutine> coroutines = new List<Coroutine>();
        static Action[] buildList;
        static double temps;
        internal static int sceneActive = -1;
        internal static int sceneDemandee = -1;

        /// <summary>
        /// Starts the game anew, as the engine does: no object, the scenes by build index, and
        /// scene 0 loaded.
        /// </summary>
        public static void Start(params Action[] scenes)
        {
            GameObject.kept.Clear();
            coroutines.Clear();
            temps = 0;
            buildList = scenes;
            Charger(0);
        }

        /// <summary>
        /// Keeps a new object outside every scene, as a prefab is.
        /// </summary>
        public static void Prefab(GameObject prefab)
        {
            GameObject.scene.Remove(prefab);
        }

        /// <summary>
        /// One frame: Start once and then Update on each script of an active object, the
        /// coroutines whose wait is over, then the scene asked for by LoadScene.
        /// </summary>
        public static void Frame()
        {
            List<MonoBehaviour> scripts = Object.FindObjectsOfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                if (script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    Appeler(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.started))
            {
                if (script.gameObject.activeInHierarchy)
                {
                    Appeler(script, "Update");
                }
            }
            temps += Pas;
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.script.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(coroutine);
                }
                else if (temps >= coroutine.reprise)
                {
                    coroutines.Remove(coroutine);
                    Reprendre(coroutine);
                }
            }
            if (sceneDemandee >= 0)
            {
                Charger(sceneDemandee);
            }
        }

        static void Appeler(MonoBehaviour script, string methode)
        {
            script.GetType().GetMethod(methode, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }

        internal static void Reprendre(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
            {
                coroutine.reprise = temps + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
                coroutines.Add(coroutine);
            }
        }

        /// <summary>
        /// Destroys every object of the loaded scene but the kept ones, then builds the scene of
        /// that build index, where a public string field left null holds "", as the engine's
        /// serialized defaults do.
        /// </summary>
        static void Charger(int index)
        {
            foreach (GameObject objet in GameObject.scene.SelectMany(g => g.Arbre()))
            {
                objet.destroyed = true;
            }
            GameObject.scene.Clear();
            sceneDemandee = -1;
            sceneActive = index;
            buildList[index]();
            foreach (Component composant in GameObject.scene.SelectMany(g => g.Arbre()).SelectMany(g => g.components))
            {
                foreach (FieldInfo champ in composant.GetType().GetFields())
                {
                    if (champ.FieldType == typeof(string) && champ.GetValue(composant) == null)
                    {
                        champ.SetValue(composant, "");
                    }
                    if (champ.GetValue(composant) is string[] textes)
                    {
                        for (int i = 0; i < textes.Length; i++)
                        {
                            textes[i] ??= "";
                        }
                    }
                }
            }
        }
    }

    public static class Application
    {
        /// <summary>
        /// Read from the LANG environment variable at each call.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                return lang.StartsWith("fr") ? SystemLanguage.French : lang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
            }
        }

        /// <summary>
        /// There is no browser here: it prints one line that names the address.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public enum SystemLanguage
    {
        English,
        French,
        Japanese
    }

    public static class Random
    {
        static System.Random alea = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return alea.Next(minInclusive, maxExclusive);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1f, 1f, 1f);
        public static Color black => new Color(0f, 0f, 0f);
    }

    public class Font : Object
    {
    }

    public class Camera : Component
    {
        public Color backgroundColor;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.sceneActive };
        }

        /// <summary>
        /// The scene is loaded at the end of this frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneDemandee = sceneBuildIndex;
        }
    }
}
