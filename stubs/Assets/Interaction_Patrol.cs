/*
 * A small working replacement for outside code that can't be had here, written from its callers
 * (ComportamientoMedeiros; PatrolNodeComponent marks the nodes).
 *
 * While enabled, gives the SteeringAgentComponent on the same object its goal: the scene's active
 * PatrolNodeComponent objects in turn, ordered by name, back to the first after the last. The
 * agent calls Siguiente when it reaches the current node. The nodes are looked up again when one of
 * them is gone. CancelActiveRequest disables it.
 */
using UnityEngine;

public class Interaction_Patrol : MonoBehaviour {

	PatrolNodeComponent[] nodos;
	int indice = 0;

	public Transform Objetivo () {
		if (nodos == null || nodos.Length == 0 || nodos[indice] == null)
			BuscarNodos();
		if (nodos.Length == 0)
			return null;
		return nodos[indice].transform;
	}

	public void Siguiente () {
		if (nodos == null || nodos.Length == 0)
			return;
		indice = (indice + 1) % nodos.Length;
	}

	void BuscarNodos () {
		Object[] encontrados = Object.FindObjectsOfType(typeof(PatrolNodeComponent));
		nodos = new PatrolNodeComponent[encontrados.Length];
		for (int i = 0; i < encontrados.Length; i++)
			nodos[i] = encontrados[i] as PatrolNodeComponent;
		System.Array.Sort(nodos, (a, b) => string.CompareOrdinal(a.name, b.name));
		if (indice >= nodos.Length)
			indice = 0;
	}

	void CancelActiveRequest () {
		enabled = false;
	}
}
