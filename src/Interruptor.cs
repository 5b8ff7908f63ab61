/*
 * On "Llave", tagged "MensajeMision": the key's stage, 1 at start, 2 after the shotgun, 3 after
 * the bazooka. Rescues count only at stage 3.
 */
using UnityEngine;
using System.Collections;

public class Interruptor : MonoBehaviour {
	public int ActIndex = 1;

	public void CambiaLlave (int indice) {
		ActIndex = indice;
	}

	//Tras un frame, el objeto nuevo sube la llave a su etapa si está por debajo.
	//La espera corre en la llave: el objeto que la pide se destruye al recogerse.
	public IEnumerator RevisarNewItem (int indice) {
		StartCoroutine(SubirLlave(indice));
		yield break;
	}

	IEnumerator SubirLlave (int indice) {
		yield return null;
		if (ActIndex < indice)
			CambiaLlave(indice);
	}
}
