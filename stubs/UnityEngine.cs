// Stand-in for the Unity engine (UnityEngine), not the engine itself: no rendering, no physics
// engine, no editor. It holds the members the game's scripts call, with the behaviour they rely on
// (objects that equal null once destroyed, prefabs, a transform hierarchy turning about z, the
// frame loop, coroutines, level loading, circle colliders and triggers), and the host-facing class
// Jogador, which plays the part of the Unity player: it registers the build's scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int contador;
		internal readonly int id = ++contador;
		internal bool destruido;
		string nome;
		public virtual string name { get { return nome; } set { nome = value; } }

		internal static bool Vivo(Object o) { return !ReferenceEquals(o, null) && !o.destruido; }
		public static bool operator ==(Object a, Object b) { return Vivo(a) && Vivo(b) ? ReferenceEquals(a, b) : !Vivo(a) && !Vivo(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Vivo(o); }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject can be passed here, since the cast fails for anything else; Unity
			// also accepts a component and returns the matching component of the clone.
			return (T)(Object)Jogador.Copia((GameObject)(Object)original, position, rotation);
		}
		public static void Destroy(Object obj, float t = 0f) { if (obj) Jogador.destruir.Add(new Jogador.Pendente { obj = obj, tempo = t }); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.persistente = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal readonly List<Component> componentes = new List<Component>();
		internal bool persistente;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Liga(transform);
			Jogador.objetos.Add(this);
			foreach (Type t in components) if (t != typeof(RectTransform)) AddComponent(t);
		}
		internal void Liga(Component c) { c.gameObject = this; componentes.Add(c); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			Liga(c);
			Jogador.Acorda(c);
			return c;
		}
		public T GetComponent<T>() { foreach (Component c in componentes) if (c is T t) return t; return default(T); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>()
		{
			List<T> lista = new List<T>(componentes.OfType<T>());
			foreach (Transform f in transform.filhos) lista.AddRange(f.gameObject.GetComponentsInChildren<T>());
			return lista.ToArray();
		}
		public bool CompareTag(string t) { return tag == t; }
		public void SendMessage(string methodName, object value = null)
		{
			if (!Jogador.Chama(this, methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards(string methodName, object value = null)
		{
			bool recebeu = false;
			for (Transform t = transform; t != null; t = t.parent) recebeu |= Jogador.Chama(t.gameObject, methodName, value);
			if (!recebeu) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			string[] partes = name.Trim('/').Split('/');
			// The leading slash is trimmed away, so "/A" matches an object named A at any depth;
			// in Unity a leading slash limits the match to root objects, and only active objects
			// are found.
			return Jogador.objetos.FirstOrDefault(go => go && Casa(go.transform, partes, partes.Length - 1));
		}
		static bool Casa(Transform t, string[] partes, int i)
		{
			return t.name == partes[i] && (i == 0 || (t.parent != null && Casa(t.parent, partes, i - 1)));
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Jogador.objetos.Where(go => go && go.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool iniciado;
		/// <summary>
		/// Returns nothing, while Unity's StartCoroutine returns a Coroutine handle that can be
		/// yielded or stopped.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Jogador.Avanca(new Jogador.Rotina { dono = this, it = routine }); }
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform pai;
		[NonSerialized] internal List<Transform> filhos = new List<Transform>();
		public Vector3 localPosition;
		/// <summary>
		/// Scale is stored but never enters position, so children are not stretched by a scaled
		/// parent as they are in Unity.
		/// </summary>
		public Vector3 localScale = Vector3.one;
		float anguloLocal;

		float Angulo { get { return anguloLocal + (pai == null ? 0 : pai.Angulo); } }
		public Transform parent { get { return pai; } set { SetParent(value); } }
		public Transform root { get { return pai == null ? this : pai.root; } }
		public Vector3 position
		{
			get { return pai == null ? localPosition : pai.position + Gira(localPosition, pai.Angulo); }
			set { localPosition = pai == null ? value : Gira(value - pai.position, -pai.Angulo); }
		}
		public Quaternion rotation
		{
			get { return Quaternion.Euler(0, 0, Angulo); }
			// Only the z angle is kept; any x or y rotation given here is dropped, unlike Unity,
			// which keeps all three axes.
			set { anguloLocal = value.eulerAngles.z - (pai == null ? 0 : pai.Angulo); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public int childCount { get { return filhos.Count; } }
		public Transform GetChild(int index) { return filhos[index]; }
		public void SetParent(Transform p)
		{
			Vector3 pos = position;
			float ang = Angulo;
			if (pai != null) pai.filhos.Remove(this);
			pai = p;
			if (p != null) p.filhos.Add(this);
			position = pos;
			rotation = Quaternion.Euler(0, 0, ang);
		}
		public void Translate(Vector3 translation) { position += TransformDirection(translation); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		/// <summary>
		/// Only the z part of the angles is applied; Unity rotates about all three axes.
		/// </summary>
		public void Rotate(Vector3 eulers) { anguloLocal += eulers.z; }
		public Vector3 TransformDirection(Vector3 direction) { return Gira(direction, Angulo); }

		static Vector3 Gira(Vector3 v, float graus)
		{
			float r = graus * Mathf.Deg2Rad, c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin, anchorMax = Vector2.one, offsetMin, offsetMax;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public Vector2 normalized { get { float m = magnitude; return m > 0 ? this / m : zero; } }
		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public static float Dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(Graus(x), Graus(y), Graus(z)) }; }
		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }
		static float Graus(float a) { a %= 360; return a < 0 ? a + 360 : a; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
		/// <summary>
		/// Compares each channel exactly, whereas Unity's Color equality allows a small tolerance.
		/// </summary>
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override string ToString() { return "RGBA(" + r.ToString("0.##") + ", " + g.ToString("0.##") + ", " + b.ToString("0.##") + ", " + a.ToString("0.##") + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Rad2Deg = 180f / PI;
		public const float Deg2Rad = PI / 180f;
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Clamp01(float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
	}

	public static class Random
	{
		static System.Random gerador = new System.Random();
		public static void InitState(int seed) { gerador = new System.Random(seed); }
		public static int Range(int min, int max) { return max > min ? gerador.Next(min, max) : min; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Jogador.saida.WriteLine(message); }
		public static void LogError(object message) { Jogador.saida.WriteLine("erro: " + message); }
		/// <summary>
		/// Draws nothing, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// The working directory stands in for the per-application data folder Unity gives on each
		/// platform.
		/// </summary>
		public static string persistentDataPath = Directory.GetCurrentDirectory();
		public static void LoadLevel(string name) { Jogador.cenaPendente = name; }
		public static void Quit() { Jogador.saiu = true; }
		/// <summary>
		/// Only logs the address; Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("abre " + url); }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static KeyCode tecla;
		internal static bool soltou;
		public static bool GetKeyDown(KeyCode key) { return tecla == key; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && soltou; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size, where Unity reports the real window or display size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		/// <summary>
		/// Takes the first living camera of any tag; Unity's Camera.main returns the first enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Jogador.objetos.Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c); } }
		float MeiaLargura { get { return orthographicSize * Screen.width / Screen.height; } }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / MeiaLargura * Screen.width / 2 + Screen.width / 2f, (p.y - c.y) / orthographicSize * Screen.height / 2 + Screen.height / 2f, p.z - c.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3((s.x - Screen.width / 2f) / (Screen.width / 2f) * MeiaLargura + c.x, (s.y - Screen.height / 2f) / (Screen.height / 2f) * orthographicSize + c.y, s.z + c.z);
		}
	}

	public static class LayerMask
	{
		static readonly List<string> camadas = new List<string> { "Default" };
		// Layers are numbered as they are first named.
		public static int NameToLayer(string layerName)
		{
			// A name never seen before gets a new number here, while Unity returns -1 for a layer
			// name not defined in the project.
			if (!camadas.Contains(layerName)) camadas.Add(layerName);
			return camadas.IndexOf(layerName);
		}
	}

	public class Collider2D : Behaviour
	{
		/// <summary>
		/// Every collider here is a circle with this radius; in Unity the base Collider2D has no
		/// radius, which belongs to CircleCollider2D.
		/// </summary>
		public float radius = 0.5f;
		public Vector2 offset;
		public bool isTrigger;
		internal Vector2 centro { get { return transform.position + transform.TransformDirection(offset); } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = -1)
		{
			return CircleCast(point, radius, Vector2.zero, 0, layerMask).collider;
		}
		// A zero direction or distance makes this an overlap test at the origin.
		public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask = -1)
		{
			Vector2 passo = direction.normalized * distance;
			// Returns the first collider in scene order that touches the swept circle, not the
			// closest along the direction as Unity does.
			foreach (Collider2D c in Jogador.Colisores())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = Vector2.Dot(passo, passo) > 0 ? Mathf.Clamp01(Vector2.Dot(c.centro - origin, passo) / Vector2.Dot(passo, passo)) : 0;
				if (Vector2.Distance(origin + passo * t, c.centro) < radius + c.radius) return new RaycastHit2D { collider = c };
			}
			return new RaycastHit2D();
		}
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Material : Object { public Color color = Color.white; }
	public class GUIStyle { }
	public class GUISkin : Object { }
	public class ExecuteInEditMode : Attribute { }

	public class WaitForSeconds
	{
		internal float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Color color = Color.white;
		[NonSerialized] Material proprio;
		public Material material { get { return proprio ?? (proprio = new Material { name = name }); } }
	}

	// Nothing is drawn, so a particle trail has nothing to play.
	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Pause() { }
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1;
		public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public void Play() { if (!mute) PlayClipAtPoint(clip, transform.position); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
		{
			if (clip != null && AudioListener.volume > 0) Debug.Log("som: " + clip.name);
		}
	}

	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active;
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (Active != null) Active.ReportProgress(achievementID, progress, callback);
		}
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (Active != null) Active.ReportScore(score, board, callback);
		}
	}

	/// <summary>
	/// The host's side of the engine: the build's scenes, the frame loop and the input of one frame.
	/// </summary>
	public static class Jogador
	{
		public static TextWriter saida = Console.Out;
		public static bool saiu;
		internal static readonly List<GameObject> objetos = new List<GameObject>();
		internal static readonly List<Pendente> destruir = new List<Pendente>();
		internal static string cenaPendente;
		static readonly List<Rotina> rotinas = new List<Rotina>();
		static readonly List<MonoBehaviour> aAcordar = new List<MonoBehaviour>();
		static HashSet<(Collider2D, Collider2D)> contatos = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
		static string[] cenas;
		static Action<string> construtor;
		static bool construindo;
		static int quadro;

		internal class Pendente { public Object obj; public float tempo; }
		internal class Rotina { public MonoBehaviour dono; public IEnumerator it; public float espera; public int quadro; }

		/// <summary>The objects of the loaded scene, with those kept by DontDestroyOnLoad.</summary>
		public static IEnumerable<GameObject> Objetos { get { return objetos.Where(go => go); } }

		/// <summary>Registers the build list and the builder of each scene, clears everything and loads the first scene.</summary>
		public static void Inicia(string[] listaDeCenas, Action<string> constroiCena, string primeira)
		{
			foreach (GameObject go in objetos.ToArray()) DestroiAgora(go);
			destruir.Clear(); rotinas.Clear(); contatos.Clear();
			cenas = listaDeCenas; construtor = constroiCena; cenaPendente = null; saiu = false;
			Time.timeScale = 1; AudioListener.volume = 1; Input.tecla = KeyCode.None; Input.soltou = false;
			CarregaCena(primeira, false);
		}

		/// <summary>Takes a built object, with its children, out of the scene: it becomes a prefab.</summary>
		public static void Prefab(GameObject go)
		{
			objetos.Remove(go);
			foreach (Transform f in go.transform.filhos) Prefab(f.gameObject);
		}

		public static void Aperta(KeyCode tecla) { Input.tecla = tecla; }
		public static void Solta() { Input.soltou = true; }

		/// <summary>Runs one frame of the given length; toque, a tap on the screen, comes after Start and before Update, as the event system's does.</summary>
		public static void Quadro(float segundos, Action toque = null)
		{
			quadro++;
			Time.deltaTime = segundos * Time.timeScale;
			for (bool novos = true; novos; )
			{
				novos = false;
				foreach (MonoBehaviour b in Comportamentos().Where(b => !b.iniciado).ToArray())
				{
					b.iniciado = true;
					novos = true;
					Chama(b, "Start", null);
				}
			}
			if (toque != null) toque();
			foreach (MonoBehaviour b in Comportamentos().Where(b => b.iniciado).ToArray()) if (b) Chama(b, "Update", null);
			Gatilhos();
			foreach (Rotina r in rotinas.ToArray())
			{
				if (!r.dono) { rotinas.Remove(r); continue; }
				if (r.quadro == quadro) continue;
				r.espera -= Time.deltaTime;
				if (r.espera <= 0) Avanca(r);
			}
			foreach (Pendente p in destruir.ToArray())
			{
				if (p.tempo > 0) { p.tempo -= Time.deltaTime; continue; }
				destruir.Remove(p);
				if (p.obj is GameObject go) DestroiAgora(go);
				else if (p.obj is Component c && c) { c.destruido = true; c.gameObject.componentes.Remove(c); }
			}
			Input.tecla = KeyCode.None;
			Input.soltou = false;
			if (cenaPendente != null)
			{
				string nome = cenaPendente;
				cenaPendente = null;
				CarregaCena(nome, true);
			}
		}

		static void CarregaCena(string nome, bool chamaCarregou)
		{
			int indice = Array.IndexOf(cenas, nome);
			if (indice < 0) { Debug.LogError("Scene '" + nome + "' is not in the build list"); return; }
			foreach (GameObject go in objetos.ToArray()) if (go.transform.parent == null && !go.persistente) DestroiAgora(go);
			Application.loadedLevelName = nome;
			Application.loadedLevel = indice;
			construindo = true;
			try { construtor(nome); }
			finally { construindo = false; }
			foreach (MonoBehaviour b in aAcordar.ToArray()) if (b && objetos.Contains(b.gameObject)) Chama(b, "Awake", null);
			aAcordar.Clear();
			if (chamaCarregou) foreach (MonoBehaviour b in Comportamentos().ToArray()) Chama(b, "OnLevelWasLoaded", indice);
		}

		static IEnumerable<MonoBehaviour> Comportamentos() { return objetos.ToArray().Where(go => go).SelectMany(go => go.componentes.OfType<MonoBehaviour>()); }
		internal static IEnumerable<Collider2D> Colisores() { return objetos.Where(go => go).SelectMany(go => go.componentes.OfType<Collider2D>()); }

		internal static void Acorda(Component c)
		{
			if (!(c is MonoBehaviour b)) return;
			if (construindo) aAcordar.Add(b);
			else if (objetos.Contains(b.gameObject)) Chama(b, "Awake", null);
		}

		static void DestroiAgora(GameObject go)
		{
			foreach (Transform f in go.transform.filhos.ToArray()) DestroiAgora(f.gameObject);
			if (go.transform.parent != null) go.transform.parent.filhos.Remove(go.transform);
			go.destruido = true;
			foreach (Component c in go.componentes) c.destruido = true;
			objetos.Remove(go);
		}

		internal static void Avanca(Rotina r)
		{
			r.quadro = quadro;
			bool segue;
			try { segue = r.it.MoveNext(); }
			catch (Exception e) { Erro(e); segue = false; }
			if (!segue) { rotinas.Remove(r); return; }
			r.espera = r.it.Current is WaitForSeconds w ? w.segundos : 0;
			if (!rotinas.Contains(r)) rotinas.Add(r);
		}

		// Each frame, overlapping pairs where one is a trigger get Enter once, then Stay, then Exit when they part
		// or one of them is destroyed, as the engine's Physics2D.callbacksOnDisable does by default.
		static void Gatilhos()
		{
			Collider2D[] cs = Colisores().ToArray();
			HashSet<(Collider2D, Collider2D)> agora = new HashSet<(Collider2D, Collider2D)>();
			// Trigger messages need no Rigidbody2D here; in Unity at least one of the two objects
			// must have one for the messages to be sent.
			for (int i = 0; i < cs.Length; i++)
				for (int j = i + 1; j < cs.Length; j++)
					if ((cs[i].isTrigger || cs[j].isTrigger) && cs[i].gameObject != cs[j].gameObject
						&& Vector2.Distance(cs[i].centro, cs[j].centro) < cs[i].radius + cs[j].radius)
						agora.Add((cs[i], cs[j]));
			foreach ((Collider2D a, Collider2D b) in agora)
			{
				string evento = contatos.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				if (a && b) Chama(a.gameObject, evento, b);
				if (a && b) Chama(b.gameObject, evento, a);
			}
			foreach ((Collider2D a, Collider2D b) in contatos)
			{
				if (agora.Contains((a, b))) continue;
				Chama(a.gameObject, "OnTriggerExit2D", b);
				Chama(b.gameObject, "OnTriggerExit2D", a);
			}
			contatos = agora;
		}

		/// <summary>Calls a method by name, private too, on every script of the object; true if one had it.</summary>
		internal static bool Chama(GameObject go, string metodo, object arg)
		{
			bool achou = false;
			foreach (MonoBehaviour b in go.componentes.OfType<MonoBehaviour>().ToArray()) achou |= Chama(b, metodo, arg);
			return achou;
		}

		static bool Chama(MonoBehaviour b, string metodo, object arg)
		{
			Type tipo = b.GetType();
			if (!metodos.TryGetValue((tipo, metodo), out MethodInfo m))
			{
				for (Type t = tipo; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == metodo && x.GetParameters().Length <= 1);
				metodos[(tipo, metodo)] = m;
			}
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			try { m.Invoke(b, ps.Length == 0 ? null : new[] { Converte(arg, ps[0].ParameterType) }); }
			catch (TargetInvocationException e) { Erro(e.InnerException); }
			catch (Exception e) { Erro(e); }
			return true;
		}

		static object Converte(object arg, Type tipo)
		{
			if (arg == null || tipo.IsInstanceOfType(arg)) return arg;
			if (typeof(Object).IsAssignableFrom(tipo))
			{
				Object o = (Object)Activator.CreateInstance(tipo);
				o.name = arg.ToString();
				return o;
			}
			return Convert.ChangeType(arg, tipo);
		}

		static void Erro(Exception e) { saida.WriteLine("exceção: " + e.GetType().Name + ": " + e.Message); }

		/// <summary>Instantiate: copies the prefab with its children and field values; references into the prefab point into the copy.</summary>
		internal static GameObject Copia(GameObject original, Vector3 posicao, Quaternion rotacao)
		{
			Dictionary<Object, Object> mapa = new Dictionary<Object, Object>();
			GameObject raiz = CopiaObjeto(original, null, mapa);
			raiz.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> par in mapa)
			{
				if (!(par.Key is Component c)) continue;
				for (Type t = c.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if ((f.IsPublic || t.Assembly == typeof(Object).Assembly) && !f.IsNotSerialized)
							f.SetValue(par.Value, Mapeia(f.GetValue(c), mapa));
			}
			raiz.transform.position = posicao;
			raiz.transform.rotation = rotacao;
			foreach (Component c in mapa.Values.OfType<GameObject>().SelectMany(go => go.componentes).ToArray()) Acorda(c);
			return raiz;
		}

		static GameObject CopiaObjeto(GameObject o, Transform pai, Dictionary<Object, Object> mapa)
		{
			GameObject go = new GameObject(o.name, o.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]) { tag = o.tag, layer = o.layer };
			mapa[o] = go;
			mapa[o.transform] = go.transform;
			foreach (Component c in o.componentes.Where(c => !(c is Transform)))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				go.Liga(n);
				mapa[c] = n;
			}
			go.transform.pai = pai;
			if (pai != null) pai.filhos.Add(go.transform);
			foreach (Transform f in o.transform.filhos) CopiaObjeto(f.gameObject, go.transform, mapa);
			return go;
		}

		static object Mapeia(object valor, Dictionary<Object, Object> mapa)
		{
			if (valor is Object o && mapa.TryGetValue(o, out Object copia)) return copia;
			if (!(valor is Array a)) return valor;
			Array b = (Array)a.Clone();
			for (int i = 0; i < a.Length; i++) b.SetValue(Mapeia(a.GetValue(i), mapa), i);
			return b;
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
	}
}
