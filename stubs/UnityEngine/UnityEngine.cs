// Stand-in for the Unity engine: only what the scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 right => new Vector3(1f, 0f, 0f);
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 every frame, unlike Unity, where deltaTime in Update is the measured frame
        /// time.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        public static Dictionary<string, float> eixos = new();
        public static HashSet<string> botoes = new();

        public static float GetAxis(string axisName) => eixos.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => botoes.Contains(buttonName);
    }

    public class Object
    {
        /// <summary>
        /// Tests only for null; Unity also gives false for an object already destroyed.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;

        /// <summary>
        /// Takes only a GameObject, unlike Unity's Destroy, which accepts any Object such as a
        /// component.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0f) =>
            Motor.remocoes.Add((obj, Time.frameCount + (int)Math.Round(t / Time.deltaTime)));

        /// <summary>
        /// Copies components but not children and ignores the rotation, unlike Unity, which clones
        /// the whole hierarchy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject novo = new GameObject(original.name + "(Clone)");
            novo.componentes.AddRange(original.componentes.Skip(1).Select(c => (Component)c.MemberwiseClone()));
            novo.componentes.ForEach(c => c.gameObject = novo);
            novo.transform.localPosition = position;
            Motor.raizes.Add(novo);
            return novo;
        }
    }

    public class GameObject : Object
    {
        public string name, tag;
        public List<Component> componentes = new();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            componentes.Add(c);
            return c;
        }

        /// <summary>
        /// Matches only a full path starting with a slash; Unity also finds a bare name anywhere in
        /// the scene.
        /// </summary>
        public static GameObject Find(string name) => Motor.Todos().FirstOrDefault(g => Caminho(g.transform) == name);
        static string Caminho(Transform t) => (t.parent ? Caminho(t.parent) : "") + "/" + t.gameObject.name;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Transform parent;
        internal List<Transform> filhos = new();

        /// <summary>
        /// Keeps localPosition and leaves the old parent's list alone, unlike Unity's SetParent,
        /// which by default keeps the world position and detaches from the old parent.
        /// </summary>
        public void SetParent(Transform p) => (parent = p).filhos.Add(this);

        // Composed through every parent's scale and position (2D: z stays).
        public Vector3 position
        {
            get
            {
                Vector3 p = localPosition;
                for (Transform t = parent; t; t = t.parent)
                    p = new Vector3(t.localPosition.x + t.localScale.x * p.x, t.localPosition.y + t.localScale.y * p.y, p.z);
                return p;
            }
        }

        public Transform GetChild(int index) => filhos[index];
        public Transform Find(string n) => filhos.FirstOrDefault(f => f.gameObject.name == n);

        public void Translate(Vector3 translation) => localPosition = new Vector3(localPosition.x + translation.x,
            localPosition.y + translation.y, localPosition.z + translation.z);
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// No gravity here: velocity changes only through AddForce or assignment, unlike Unity's
        /// default gravity scale of 1.
        /// </summary>
        public Vector2 velocity;

        public void AddForce(Vector2 force) =>
            velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
    }

    public class Animator : Component
    {
        public Dictionary<string, object> parametros = new();

        public void SetInteger(string name, int value) => parametros[name] = value;
        public void SetBool(string name, bool value) => parametros[name] = value;
    }

    // An axis-aligned box of the given size around the object.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1f, 1f);
        public bool isTrigger;

        // How far the point lies from the box grown by a margin.
        internal float Distancia(Vector2 p, Vector2 margem)
        {
            Vector2 c = transform.position;
            float dx = Math.Max(Math.Abs(p.x - c.x) - (size.x + margem.x) / 2, 0f);
            float dy = Math.Max(Math.Abs(p.y - c.y) - (size.y + margem.y) / 2, 0f);
            return Mathf.Sqrt(dx * dx + dy * dy);
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius) =>
            Motor.Todos().Select(g => g.GetComponent<Collider2D>()).FirstOrDefault(c => c && c.Distancia(point, new Vector2()) <= radius);
    }

    // The objects in play and the engine's loop, one frame a call.
    public static class Motor
    {
        public static List<GameObject> raizes = new();
        internal static List<(GameObject, int)> remocoes = new();
        static HashSet<(Collider2D, Collider2D)> contatos = new();
        static HashSet<MonoBehaviour> iniciados = new();

        public static void Reiniciar()
        {
            raizes.Clear();
            remocoes.Clear();
            contatos.Clear();
            Time.frameCount = 0;
        }

        static IEnumerable<Transform> Arvore(Transform t) => t.filhos.SelectMany(Arvore).Prepend(t);
        public static IEnumerable<GameObject> Todos() => raizes.SelectMany(g => Arvore(g.transform)).Select(t => t.gameObject);

        static void Chamar(MonoBehaviour s, string metodo, params object[] args) => s.GetType()
            .GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(s, args);

        public static void Quadro()
        {
            List<GameObject> objetos = Todos().ToList();
            List<MonoBehaviour> scripts = objetos.SelectMany(g => g.componentes.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour s in scripts.Where(iniciados.Add))
                Chamar(s, "Start");
            scripts.ForEach(s => Chamar(s, "FixedUpdate"));

            foreach (Rigidbody2D rb in objetos.Select(g => g.GetComponent<Rigidbody2D>()).Where(rb => rb))
                rb.transform.Translate(new Vector2(rb.velocity.x * Time.deltaTime, rb.velocity.y * Time.deltaTime));

            // Each contact that began this frame, sent to the scripts of both objects.
            List<Collider2D> colisores = objetos.Select(g => g.GetComponent<Collider2D>()).Where(c => c).ToList();
            // Contacts need no Rigidbody2D here, unlike Unity, where at least one of the pair must
            // have one.
            HashSet<(Collider2D, Collider2D)> agora = colisores.SelectMany(a => colisores
                .Where(b => b != a && a.Distancia(b.transform.position, b.size) == 0f).Select(b => (a, b))).ToHashSet();
            foreach ((Collider2D a, Collider2D b) in agora.Except(contatos))
                foreach (MonoBehaviour s in a.gameObject.componentes.OfType<MonoBehaviour>())
                    if (a.isTrigger || b.isTrigger)
                        Chamar(s, "OnTriggerEnter2D", b);
                    else
                        Chamar(s, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
            contatos = agora;

            scripts.ForEach(s => Chamar(s, "Update"));

            Time.frameCount++;
            Input.botoes.Clear();
            foreach ((GameObject g, int quadro) r in remocoes.Where(r => r.Item2 <= Time.frameCount).ToList())
            {
                remocoes.Remove(r);
                raizes.Remove(r.g);
                r.g.transform.parent?.filhos.Remove(r.g.transform);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
    }
}
