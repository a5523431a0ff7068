// Substituto simples do motor Unity: os objetos da cena e os componentes que os scripts de src/ usam, e nada mais.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		// tira o objeto e os filhos da cena
		public static void Destroy(Object objeto) {
			// Unity defers destruction to the end of the frame and also destroys components; this
			// stub removes only a GameObject tree, immediately.
			if (objeto is GameObject g) GameObject.cena.RemoveAll(o => o.DentroDe(g));
		}

		// copia o objeto com os filhos e os componentes para a cena, como "<nome>(Clone)", na posição dada (a rotação fica a do original);
		// os campos das cópias que apontam para a árvore copiada passam a apontar para as cópias, como o motor faz com um prefab.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var raiz = (GameObject)original;
			var copias = new Dictionary<Object, Object>();
			foreach (var g in GameObject.todos.FindAll(o => o.DentroDe(raiz))) {
				copias[g] = (Object)g.MemberwiseClone();
				foreach (var c in g.componentes) copias[c] = (Object)c.MemberwiseClone();
			}
			foreach (var copia in copias.Values)
				for (var tipo = copia.GetType(); tipo != null; tipo = tipo.BaseType)
					foreach (var campo in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (campo.GetValue(copia) is Object o && copias.TryGetValue(o, out var nova)) campo.SetValue(copia, nova);
			foreach (var g in copias.Values.OfType<GameObject>()) {
				g.componentes = g.componentes.ConvertAll(c => (Component)copias[c]);
				GameObject.todos.Add(g);
				GameObject.cena.Add(g);
			}
			var copiaRaiz = (GameObject)copias[raiz];
			copiaRaiz.name += "(Clone)";
			copiaRaiz.transform.position = position;
			return copiaRaiz;
		}
	}

	public class GameObject : Object {
		// a cena: os objetos que o anfitrião fez ou que Instantiate copiou; todos: também os que estão fora dela, como os prefabs
		public static List<GameObject> cena = new List<GameObject>();
		internal static List<GameObject> todos = new List<GameObject>();
		internal List<Component> componentes = new List<Component>();
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			todos.Add(this);
			cena.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			componentes.Add(c);
			return c;
		}

		public Component GetComponent(string type) => componentes.Find(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => GetComponents<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => componentes.OfType<T>().ToArray();
		public static GameObject Find(string name) => cena.Find(g => g.name == name);

		public GameObject gameObject => this;
		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();

		internal bool DentroDe(GameObject pai) {
			for (var t = transform; t != null; t = t.parent) if (t == pai.transform) return true;
			return false;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => gameObject.renderer;
	}

	public class MonoBehaviour : Component {}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		// guarda o valor que foi posto
		public Vector3 eulerAngles;

		// a posição de um filho segue a do pai: a do pai mais a local
		public Vector3 position {
			// Unlike Unity, parent rotation and scale are ignored: world position is only the
			// parent's position plus the local one.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public Quaternion rotation => Quaternion.Euler(eulerAngles);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class Camera : Component {
		// câmera em perspectiva simples (60 graus de campo vertical) na posição e na rotação do objeto; z é a distância à frente dela
		public Vector3 ScreenToWorldPoint(Vector3 ponto) {
			float escala = ponto.z * (float)System.Math.Tan(System.Math.PI / 6) / (Screen.height / 2f);
			var local = new Vector3((ponto.x - Screen.width / 2f) * escala, (ponto.y - Screen.height / 2f) * escala, ponto.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;

		// sem passo de física: a força muda a velocidade por força vezes Time.deltaTime (massa 1)
		public void AddForce(Vector3 force) { velocity = velocity + force * Time.deltaTime; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class AudioClip : Object {
		// duração do som, em segundos de jogo
		public float length;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		float fim;

		// o som toca pela duração do clip, a partir de Play, ou até Stop; sem clip não toca
		public bool isPlaying => Time.time < fim;
		public void Play() { if (clip != null) fim = Time.time + clip.length; }
		public void Stop() { fim = 0; }
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class GUIStyle {}

	public class Texture2D : Object {}
}
