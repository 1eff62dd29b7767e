// Sustituto de UnityEngine (Object, GameObject, Component, Transform, MonoBehaviour): Unity no se
// puede tener aquí. Solo los miembros que llama el juego; Motor.cs hace la parte del motor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destruido;

		// Como en Unity, un objeto destruido es igual a null.
		public static bool operator ==(Object a, Object b){
			bool aNulo = (object)a == null || a.destruido, bNulo = (object)b == null || b.destruido;
			return aNulo || bNulo ? aNulo && bNulo : ReferenceEquals (a, b);
		}
		public static bool operator !=(Object a, Object b){ return !(a == b); }
		public override bool Equals(object o){ return ReferenceEquals (this, o); }
		public override int GetHashCode(){ return base.GetHashCode (); }

		public static T Instantiate<T>(T original) where T : Object {
			if (original == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject g = original as GameObject;
			if (g != null)
				return g.clonar (g.name + "(Clone)") as T;
			Object copia = original.copiar ();
			copia.name += "(Clone)";
			return (T)copia;
		}
		/// <summary>
		/// The worldPositionStays argument is ignored here; in Unity it decides whether the copy
		/// keeps its world position.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object {
			T copia = Instantiate (original);
			(copia as GameObject)?.transform.SetParent (parent);
			return copia;
		}
		/// <summary>
		/// Destruction is immediate in this stub, whereas Unity's Destroy defers it until after the
		/// current Update loop.
		/// </summary>
		public static void Destroy(Object obj){
			GameObject g = obj as GameObject;
			if (g == null) {
				obj.destruido = true;
				return;
			}
			g.transform.SetParent (null);
			g.destruir ();
		}
		internal Object copiar(){ return (Object)MemberwiseClone (); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.padre == null || transform.padre.gameObject.activeInHierarchy); } }
		readonly List<Component> componentes = new List<Component> ();

		public GameObject(string name){
			this.name = name;
			transform = new Transform ();
			agregar (transform);
			Motor.vivos.Add (this);
		}
		/// <summary>
		/// Unlike Unity, activating an object here does not run Awake on components added while it
		/// was inactive; Awake runs only if AddComponent finds the object active.
		/// </summary>
		public void SetActive(bool value){ activeSelf = value; }
		public T GetComponent<T>(){ return componentes.OfType<T> ().FirstOrDefault (); }
		public T AddComponent<T>() where T : Component, new() { return (T)agregar (new T ()); }
		/// <summary>
		/// An undefined tag just gives an empty array in this stub, while Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag){
			return Motor.vivos.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}

		Component agregar(Component c){
			c.gameObject = this;
			componentes.Add (c);
			Motor.registrar (c as MonoBehaviour);
			return c;
		}
		// Copia el objeto con sus hijos y componentes (campos copiados tal cual).
		internal GameObject clonar(string nombre){
			GameObject g = new GameObject (nombre) { tag = tag, activeSelf = activeSelf };
			g.transform.position = transform.position;
			g.transform.rotation = transform.rotation;
			foreach (Component c in componentes.Where (c => !(c is Transform)))
				g.agregar ((Component)c.copiar ());
			foreach (Transform hijo in transform.hijos)
				hijo.gameObject.clonar (hijo.gameObject.name).transform.SetParent (g.transform);
			return g;
		}
		internal void destruir(){
			destruido = true;
			Motor.vivos.Remove (this);
			foreach (Component c in componentes)
				c.destruido = true;
			foreach (Transform hijo in transform.hijos)
				hijo.gameObject.destruir ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>(){ return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localEulerAngles { get { return rotation.eulerAngles; } }
		internal Transform padre;
		internal readonly List<Transform> hijos = new List<Transform> ();

		// Solo un hijo directo, activo o no.
		public Transform Find(string n){ return hijos.FirstOrDefault (h => h.gameObject.name == n); }
		public void SetParent(Transform parent){
			padre?.hijos.Remove (this);
			padre = parent;
			padre?.hijos.Add (this);
		}
	}

	public class MonoBehaviour : Component {
		internal bool iniciado;

		public void StartCoroutine(IEnumerator routine){ Motor.empezarRutina (this, routine); }
		public void InvokeRepeating(string methodName, float time, float repeatRate){
			Motor.invocaciones.Add (new Motor.Invocacion { dueño = this, metodo = methodName, proxima = Motor.tiempo + (decimal)time, intervalo = (decimal)repeatRate });
		}
		public void CancelInvoke(string methodName){
			Motor.invocaciones.RemoveAll (i => ReferenceEquals (i.dueño, this) && i.metodo == methodName);
		}
		public static void print(object message){ Console.WriteLine (message); }
	}
}
