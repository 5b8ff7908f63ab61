// Stand-in for the game engine (not the engine itself): the Transform hierarchy with local and world poses.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Stores each transform's pose relative to its parent and derives world position, rotation and
	/// scale through the parent chain; setting parent updates both children lists and rewrites the
	/// local pose so that the world pose is kept.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform padre;
		internal List<Transform> hijos = new List<Transform>();
		Vector3 posLocal = Vector3.zero;
		Quaternion rotLocal = Quaternion.identity;
		Vector3 escala = Vector3.one;

		public Vector3 localPosition { get { return posLocal; } set { posLocal = value; } }
		public Quaternion localRotation { get { return rotLocal; } set { rotLocal = value; } }
		public Vector3 localScale { get { return escala; } set { escala = value; } }
		public Vector3 localEulerAngles { get { return rotLocal.eulerAngles; } set { rotLocal = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return padre == null ? posLocal : padre.TransformPoint(posLocal); }
			set { posLocal = padre == null ? value : padre.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return padre == null ? rotLocal : padre.rotation * rotLocal; }
			set { rotLocal = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return padre == null ? escala : Vector3.Scale(padre.lossyScale, escala); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform parent
		{
			get { return padre; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (padre != null) padre.hijos.Remove(this);
				padre = value;
				if (padre != null) padre.hijos.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Transform root { get { Transform t = this; while (t.padre != null) t = t.padre; return t; } }
		public int childCount { get { return hijos.Count; } }
		public Transform GetChild(int i) { return hijos[i]; }
		public IEnumerator GetEnumerator() { return hijos.ToArray().GetEnumerator(); }

		// This transform and all below it, depth first.
		internal List<Transform> Arbol()
		{
			List<Transform> r = new List<Transform>();
			r.Add(this);
			foreach (Transform h in hijos) r.AddRange(h.Arbol());
			return r;
		}

		public Transform Find(string nombre)
		{
			Transform t = this;
			foreach (string parte in nombre.Split('/'))
			{
				Transform encontrado = null;
				foreach (Transform h in t.hijos) if (!h.destruido && h.gameObject.name == parte) { encontrado = h; break; }
				if (encontrado == null) return null;
				t = encontrado;
			}
			return t;
		}
		public Transform FindChild(string nombre) { return Find(nombre); }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x != 0 ? l.x / s.x : 0, s.y != 0 ? l.y / s.y : 0, s.z != 0 ? l.z / s.z : 0);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

	}
}
