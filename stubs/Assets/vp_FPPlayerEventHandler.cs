/*
 * A small working replacement for outside code that can't be had here, written from its caller
 * (GestorEventos, which finds it under "Player").
 *
 * CurrentWeapon.Get() answers the vp_FPWeapon found under this object (active ones only), or null;
 * CurrentWeaponInstance.Set(x) keeps x as the weapon instance in use (GestorEventos gives it the
 * weapon's DynamicObject) and CurrentWeaponInstance.Get() answers it; StopDeath() ends the player's
 * death, of which this replacement keeps no state: there is nothing to stop.
 */
using UnityEngine;

public class vp_FPPlayerEventHandler : MonoBehaviour {

	// One value of the player, read with Get and written with Set (a read-only one ignores Set).
	public class Valor {
		System.Func<object> lector;
		System.Action<object> escritor;

		public Valor (System.Func<object> lector, System.Action<object> escritor) {
			this.lector = lector;
			this.escritor = escritor;
		}

		public object Get () {
			return lector();
		}

		public void Set (object nuevo) {
			if (escritor != null)
				escritor(nuevo);
		}
	}

	object instanciaArma;

	public Valor CurrentWeapon {
		get { return new Valor(() => GetComponentInChildren(typeof(vp_FPWeapon)), null); }
	}

	public Valor CurrentWeaponInstance {
		get { return new Valor(() => instanciaArma, nuevo => instanciaArma = nuevo); }
	}

	public void StopDeath () {
	}
}
