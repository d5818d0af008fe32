// Plain stand-in for the Unity engine, not the engine: only the members the scripts in src/ call,
// plus what the host's part needs (Cena: the scene, its prefabs and one frame; GUI.Clicar).
// The scene is one list of GameObjects; GUI draws by printing each control.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;

		public static void Destroy(Object objeto) {
			if (objeto is GameObject go) Cena.Objetos.Remove(go);
		}

		// Copies the GameObject with its tag and its components' field values into the scene;
		// the copy is awoken at once.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var modelo = (GameObject)original;
			var copia = new GameObject(modelo.name) { tag = modelo.tag, active = modelo.active };
			foreach (var c in modelo.componentes.Where(c => c is not Transform)) {
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copia;
				copia.componentes.Add(k);
			}
			copia.transform.position = position;
			foreach (var m in copia.componentes.OfType<MonoBehaviour>()) {
				m.acordado = true;
				m.Chamar("Awake");
			}
			return copia;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool active = true;
		internal readonly List<Component> componentes = new();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Cena.Objetos.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public Camera camera => GetComponent<Camera>();

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			componentes.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => componentes.OfType<T>().FirstOrDefault();

		// Calls the method of that name on every script of the object, as Unity's SendMessage.
		public void SendMessage(string methodName, object value) {
			foreach (var m in componentes.OfType<MonoBehaviour>().ToList()) m.Chamar(methodName, value);
		}

		public static GameObject Find(string name) => Cena.Objetos.FirstOrDefault(o => o.name == name);
		public static GameObject FindWithTag(string tag) => Cena.Objetos.FirstOrDefault(o => o.tag == tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Cena.Objetos.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public string tag => gameObject.tag;
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;
	}

	public class Camera : Component {
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public class Collider : Component { }

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class Texture2D : Object { }

	public class MonoBehaviour : Component {
		internal bool acordado, iniciado;

		public static void print(object message) => Console.WriteLine(message);

		// Unity calls a script's messages by name: a script need not declare them.
		internal void Chamar(string metodo, params object[] args) {
			var m = GetType().GetMethod(metodo);
			if (m != null && m.GetParameters().Length == args.Length) m.Invoke(this, args);
		}
	}

	// The host's part: the scene that Unity would load, its prefabs and one frame of the engine.
	public static class Cena {
		public static readonly List<GameObject> Objetos = new();

		// A prefab is handed to the scripts but is not a scene object: Find* don't see it and
		// frames don't run it.
		public static GameObject Prefab(string nome, string tag) {
			var p = new GameObject(nome) { tag = tag };
			Objetos.Remove(p);
			return p;
		}

		public static void Limpar() {
			Objetos.Clear();
			GUI.Tela.Clear();
		}

		static List<MonoBehaviour> Scripts() => Objetos.SelectMany(o => o.componentes.OfType<MonoBehaviour>()).ToList();

		// Awake for what the scene loaded, Start before the first Update, then Update and OnGUI.
		public static void Quadro() {
			foreach (var m in Scripts().Where(m => !m.acordado)) { m.acordado = true; m.Chamar("Awake"); }
			foreach (var m in Scripts().Where(m => !m.iniciado)) { m.iniciado = true; m.Chamar("Start"); }
			foreach (var m in Scripts().Where(m => m.iniciado)) m.Chamar("Update");
			GUI.Tela.Clear();
			foreach (var m in Scripts().Where(m => m.iniciado)) m.Chamar("OnGUI");
			GUI.clique = null;
		}
	}

	public static class GUI {
		// What was drawn in the last frame, one line a control.
		public static readonly List<string> Tela = new();
		internal static (float x, float y)? clique;

		// A click for the next frame's buttons.
		public static void Clicar(float x, float y) => clique = (x, y);

		static void Desenhar(string controle) {
			Tela.Add(controle);
			Console.WriteLine(controle);
		}

		public static void Box(Rect position, string text) => Desenhar($"Box {position} {text}");
		public static void Label(Rect position, string text) => Desenhar($"Label {position} {text}");
		public static void DrawTexture(Rect position, Texture2D image) => Desenhar($"DrawTexture {position} {image?.name}");

		public static bool Button(Rect position, string text) {
			Desenhar($"Button {position} {text}");
			var dentro = clique is (float x, float y) && x >= position.x && x < position.x + position.width
				&& y >= position.y && y < position.y + position.height;
			if (dentro) clique = null;
			return dentro;
		}
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	public static class Random {
		static readonly System.Random gerador = new();
		public static int Range(int min, int max) => gerador.Next(min, max);
		public static float Range(float min, float max) => min + (max - min) * (float)gerador.NextDouble();
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}
}
