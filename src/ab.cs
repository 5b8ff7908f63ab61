/*
 * Drives a click-driven main menu. Start either loads saved progress and settings from PlayerPrefs
 * into Globals or seeds defaults on first run, shows them in the menu visuals and stats panel,
 * then fades in and enables input after half a second. Update raycasts each left click and
 * dispatches on the hit object's name. A click either switches submenu by playing animations on
 * this object, toggles an option, or starts a game. Submenu changes run reproducirTravelling for
 * sound and button glow, and launches run lanzarJuego, which fades out, applies difficulty values
 * and loads a scene; menuActual and menuSeleccionable are the state shared across these calls.
 */
using System;
using UnityEngine;


[Serializable]
public class ab : MonoBehaviour
{
	/// <summary>
	/// Object whose "FadeIn" and "FadeOut" animations cover the screen on entry and before a scene
	/// load; lanzarJuego waits for the length of its "FadeOut" clip.
	/// </summary>
	public GameObject planoNegro;

	/// <summary>
	/// Index of the submenu on screen, as set by the click handlers: 0 main, 1 History, 2 New Game,
	/// 3 Options, 4 Records. Its string form is also the name of the child of botones, and of the
	/// object reproducirTravelling looks up, that holds that submenu's buttons.
	/// </summary>
	public int menuActual;

	/// <summary>
	/// Parent whose children are named "0", "1" and so on after menuActual values; the buttons of
	/// the menu being left are faded out through it.
	/// </summary>
	public GameObject botones;

	/// <summary>
	/// Needs at least seven entries. Start fills them in this order: difficulties unlocked, play
	/// time, zombies, head shots, deaths, civilians rescued, challenge points.
	/// </summary>
	public TextMesh[] stats;

	private Ray ray;

	private RaycastHit hit;

	/// <summary>
	/// False until the fade-in wait ends in Start, and set false again when a game launch begins,
	/// so no further click is handled.
	/// </summary>
	private bool menuSeleccionable;

	/// <summary>
	/// Played by reproducirTravelling during submenu changes; its length also sets when the
	/// temporary audio object is destroyed.
	/// </summary>
	public AudioClip travellingCam;

	public AudioClip shot;

	public AudioClip reload;

	/// <summary>
	/// Runs as a coroutine so it can wait out the fade-in before accepting input.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		// Fixes the main camera to a 4:3 aspect.
		Camera.main.aspect = 1.33333337f;
		// PlayerPrefs.GetInt returns 0 for a missing key, so a "mision" of 0 marks a first run;
		// this branch only seeds the stored defaults.
		if (PlayerPrefs.GetInt("mision") == 0)
		{
			PlayerPrefs.SetInt("mision", 1);
			PlayerPrefs.SetInt("dificultad", 1);
			PlayerPrefs.SetInt("damageToEnemy", 100);
			PlayerPrefs.SetInt("damageToPlayer", 100);
			PlayerPrefs.SetInt("sangreActivada", 1);
			PlayerPrefs.SetInt("invertirEjeY", 0);
			PlayerPrefs.SetInt("dificultadDesbloqueada", 0);
			PlayerPrefs.SetInt("tiempoTotal", 0);
			PlayerPrefs.SetInt("numZombies", 0);
			PlayerPrefs.SetInt("numDisparosCabeza", 0);
			PlayerPrefs.SetInt("numVecesMuerto", 0);
			PlayerPrefs.SetInt("civilesRescatados", 0);
			PlayerPrefs.SetInt("challengePoints", 0);
		}
		else
		{
			Globals.mision = PlayerPrefs.GetInt("mision");
			Globals.dificultad = PlayerPrefs.GetInt("dificultad");
			Globals.damageToEnemy = PlayerPrefs.GetInt("damageToEnemy");
			Globals.damageToPlayer = PlayerPrefs.GetInt("damageToPlayer");
			Globals.sangreActivada = PlayerPrefs.GetInt("sangreActivada");
			Globals.invertirEjeY = PlayerPrefs.GetInt("invertirEjeY");
			Globals.dificultadDesbloqueada = PlayerPrefs.GetInt("dificultadDesbloqueada");
			Globals.tiempoTotal = PlayerPrefs.GetInt("tiempoTotal");
			Globals.numZombies = PlayerPrefs.GetInt("numZombies");
			Globals.numDisparosCabeza = PlayerPrefs.GetInt("numDisparosCabeza");
			Globals.numVecesMuerto = PlayerPrefs.GetInt("numVecesMuerto");
			Globals.civilesRescatados = PlayerPrefs.GetInt("civilesRescatados");
			Globals.challengePoints = PlayerPrefs.GetInt("challengePoints");
		}
		// Mission 1 leaves nothing to resume, so the Continue button is removed entirely.
		if (Globals.mision == 1)
		{
			Destroy(GameObject.Find("Continue"));
		}
		// dificultadDesbloqueada counts unlocked difficulties. Above 0 it shows and enables
		// ZombieKiller, and above 1 also GodOfSlaughter, each with its glow animation.
		if (Globals.dificultadDesbloqueada > 0)
		{
			Color colorZombieKiller = GameObject.Find("ZombieKiller").renderer.material.color;
			colorZombieKiller.a = 255;
			GameObject.Find("ZombieKiller").renderer.material.color = colorZombieKiller;
			GameObject.Find("ZombieKiller").collider.enabled = true;
			GameObject.Find("ZombieKiller").animation.Play("BrilloTextosMenu");
		}
		if (Globals.dificultadDesbloqueada > 1)
		{
			Color colorGodOfSlaughter = GameObject.Find("GodOfSlaughter").renderer.material.color;
			colorGodOfSlaughter.a = 255;
			GameObject.Find("GodOfSlaughter").renderer.material.color = colorGodOfSlaughter;
			GameObject.Find("GodOfSlaughter").collider.enabled = true;
			GameObject.Find("GodOfSlaughter").animation.Play("BrilloTextosMenu");
		}
		print(Globals.sangreActivada);
		// The chosen option of each pair gets full alpha here; Update's toggle handlers set the
		// other option to 0.5.
		if (Globals.sangreActivada == 1)
		{
			Color colorHeavy = GameObject.Find("Heavy").renderer.material.color;
			colorHeavy.a = 1;
			GameObject.Find("Heavy").renderer.material.color = colorHeavy;
		}
		else
		{
			Color colorLittle = GameObject.Find("Little").renderer.material.color;
			colorLittle.a = 1;
			GameObject.Find("Little").renderer.material.color = colorLittle;
		}
		if (Globals.invertirEjeY == 1)
		{
			Color colorYes = GameObject.Find("Yes").renderer.material.color;
			colorYes.a = 1;
			GameObject.Find("Yes").renderer.material.color = colorYes;
		}
		else
		{
			Color colorNo = GameObject.Find("No").renderer.material.color;
			colorNo.a = 1;
			GameObject.Find("No").renderer.material.color = colorNo;
		}
		stats[0].text = Globals.dificultadDesbloqueada.ToString();
		// Splits whole seconds into hours, minutes and seconds, zero-padded below 10. Example:
		// 3725 gives H = 1, M = 62 - 60 = 2 and S = 3725 - 3720 = 5, shown as "01   02   05".
		// Hours above 99 print all their digits.
		int tiempoH = Globals.tiempoTotal / 3600;
		int tiempoM = Globals.tiempoTotal / 60 - tiempoH * 60;
		int tiempoS = Globals.tiempoTotal - (tiempoH * 3600 + tiempoM * 60);
		string stringH = (tiempoH >= 10) ? string.Empty : "0";
		string stringM = (tiempoM >= 10) ? string.Empty : "0";
		string stringS = (tiempoS >= 10) ? string.Empty : "0";
		stats[1].text = stringH + tiempoH + "   " + stringM + tiempoM + "   " + stringS + tiempoS;
		stats[2].text = Globals.numZombies.ToString();
		stats[3].text = Globals.numDisparosCabeza.ToString();
		stats[4].text = Globals.numVecesMuerto.ToString();
		stats[5].text = Globals.civilesRescatados.ToString();
		stats[6].text = Globals.challengePoints.ToString();
		planoNegro.animation.Play("FadeIn");
		// Input stays disabled for 0.5 s after the fade-in starts.
		yield return new WaitForSeconds(0.5f);
		menuSeleccionable = true;
	}

	/// <summary>
	/// Handles one left click per frame, and only when input is enabled and this object's own
	/// animation (the move between submenus) is not playing, so clicks during a transition are
	/// dropped.
	/// </summary>
	public virtual void Update()
	{
		if (menuSeleccionable && Input.GetMouseButtonDown(0) && !animation.isPlaying)
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				// Dispatch goes by the exact name of the first collider hit; a name with no branch
				// does nothing.
				string objetoTocado = hit.transform.name;
				if (objetoTocado == "History")
				{
					AudioSource.PlayClipAtPoint(shot, Camera.main.transform.position);
					// Plays "transparenteON" on every Animation under the current submenu's group,
					// fading those buttons out before the switch.
					Component[] getAnim = botones.transform.Find(menuActual.ToString()).gameObject.GetComponentsInChildren(typeof(Animation));
					for (int i = 0; i < getAnim.Length; i++)
					{
						((Animation)getAnim[i]).Play("transparenteON");
					}
					hit.transform.gameObject.animation.Play("seleccionado");
					// menuActual is passed before it is updated, so reproducirTravelling acts on
					// the submenu being left.
					StartCoroutine(reproducirTravelling(menuActual));
					menuActual = 1;
					animation.Play("HistoryON");
				}
				else if (objetoTocado == "New Game")
				{
					// In demo mode, both New Game and Continue force mission 7 first.
					if (Globals.modoDemo)
					{
						Globals.mision = 7;
					}
					AudioSource.PlayClipAtPoint(shot, Camera.main.transform.position);
					Component[] getAnim = botones.transform.Find(menuActual.ToString()).gameObject.GetComponentsInChildren(typeof(Animation));
					for (int i = 0; i < getAnim.Length; i++)
					{
						((Animation)getAnim[i]).Play("transparenteON");
					}
					hit.transform.gameObject.animation.Play("seleccionado");
					StartCoroutine(reproducirTravelling(menuActual));
					menuActual = 2;
					animation.Play("NewGameON");
				}
				else if (objetoTocado == "Continue")
				{
					if (Globals.modoDemo)
					{
						Globals.mision = 7;
					}
					// Continue launches at once with mode -1, which loads the saved mission's
					// scene without changing difficulty.
					menuSeleccionable = false;
					AudioSource.PlayClipAtPoint(shot, Camera.main.transform.position);
					Component[] getAnim = botones.transform.Find(menuActual.ToString()).gameObject.GetComponentsInChildren(typeof(Animation));
					for (int i = 0; i < getAnim.Length; i++)
					{
						((Animation)getAnim[i]).Play("transparenteON");
					}
					hit.transform.gameObject.animation.Play("seleccionado");
					menuActual = 0;
					StartCoroutine(lanzarJuego(-1));
				}
				else if (objetoTocado == "Normal")
				{
					// The difficulty buttons map to lanzarJuego modes 0, 1 and 2; Start enables
					// the colliders of the two higher ones only when they are unlocked.
					menuSeleccionable = false;
					AudioSource.PlayClipAtPoint(shot, Camera.main.transform.position);
					hit.transform.gameObject.animation.Play("seleccionado");
					menuActual = 0;
					StartCoroutine(lanzarJuego(0));
				}
				else if (objetoTocado == "ZombieKiller")
				{
					menuSeleccionable = false;
					AudioSource.PlayClipAtPoint(shot, Camera.main.transform.position);
					hit.transform.gameObject.animation.Play("seleccionado");
					menuActual = 0;
					StartCoroutine(lanzarJuego(1));
				}
				else if (objetoTocado == "GodOfSlaughter")
				{
					menuSeleccionable = false;
					AudioSource.PlayClipAtPoint(shot, Camera.main.transform.position);
					hit.transform.gameObject.animation.Play("seleccionado");
					menuActual = 0;
					StartCoroutine(lanzarJuego(2));
				}
				else if (objetoTocado == "Back2")
				{
					// Back buttons play the reload sound. Back2 returns from New Game to History
					// (1); Back1, Back3 and Back4 return to the main menu (0).
					AudioSource.PlayClipAtPoint(reload, Camera.main.transform.position);
					hit.transform.gameObject.animation.Play("seleccionado");
					StartCoroutine(reproducirTravelling(menuActual));
					menuActual = 1;
					animation.Play("NewGameOFF");
				}
				else if (objetoTocado == "Back1")
				{
					AudioSource.PlayClipAtPoint(reload, Camera.main.transform.position);
					hit.transform.gameObject.animation.Play("seleccionado");
					StartCoroutine(reproducirTravelling(menuActual));
					menuActual = 0;
					animation.Play("HistoryOFF");
				}
				else if (objetoTocado == "Challenge")
				{
					// Challenge is ignored in demo mode; otherwise it launches mode -2 without
					// changing menuActual.
					if (!Globals.modoDemo)
					{
						menuSeleccionable = false;
						AudioSource.PlayClipAtPoint(shot, Camera.main.transform.position);
						Component[] getAnim = botones.transform.Find(menuActual.ToString()).gameObject.GetComponentsInChildren(typeof(Animation));
						for (int i = 0; i < getAnim.Length; i++)
						{
							((Animation)getAnim[i]).Play("transparenteON");
						}
						hit.transform.gameObject.animation.Play("seleccionado");
						StartCoroutine(lanzarJuego(-2));
					}
				}
				else if (objetoTocado == "Options")
				{
					AudioSource.PlayClipAtPoint(shot, Camera.main.transform.position);
					Component[] getAnim = botones.transform.Find(menuActual.ToString()).gameObject.GetComponentsInChildren(typeof(Animation));
					for (int i = 0; i < getAnim.Length; i++)
					{
						((Animation)getAnim[i]).Play("transparenteON");
					}
					hit.transform.gameObject.animation.Play("seleccionado");
					StartCoroutine(reproducirTravelling(menuActual));
					menuActual = 3;
					animation.Play("OptionsON");
				}
				else if (objetoTocado == "Little")
				{
					// Each option toggle acts only when the setting actually changes, so clicking
					// the option already chosen plays no sound and writes nothing. The new value
					// goes to both Globals and PlayerPrefs.
					if (Globals.sangreActivada == 1)
					{
						AudioSource.PlayClipAtPoint(reload, Camera.main.transform.position);
						Globals.sangreActivada = 0;
						PlayerPrefs.SetInt("sangreActivada", 0);
						Color colorHeavy = GameObject.Find("Heavy").renderer.material.color;
						colorHeavy.a = 0.5f;
						GameObject.Find("Heavy").renderer.material.color = colorHeavy;
						Color colorLittle = GameObject.Find("Little").renderer.material.color;
						colorLittle.a = 1;
						GameObject.Find("Little").renderer.material.color = colorLittle;
					}
				}
				else if (objetoTocado == "Heavy")
				{
					if (Globals.sangreActivada == 0)
					{
						AudioSource.PlayClipAtPoint(reload, Camera.main.transform.position);
						Globals.sangreActivada = 1;
						PlayerPrefs.SetInt("sangreActivada", 1);
						Color colorHeavy = GameObject.Find("Heavy").renderer.material.color;
						colorHeavy.a = 1;
						GameObject.Find("Heavy").renderer.material.color = colorHeavy;
						Color colorLittle = GameObject.Find("Little").renderer.material.color;
						colorLittle.a = 0.5f;
						GameObject.Find("Little").renderer.material.color = colorLittle;
					}
				}
				else if (objetoTocado == "No")
				{
					if (Globals.invertirEjeY == 1)
					{
						AudioSource.PlayClipAtPoint(reload, Camera.main.transform.position);
						Globals.invertirEjeY = 0;
						PlayerPrefs.SetInt("invertirEjeY", 0);
						Color colorYes = GameObject.Find("Yes").renderer.material.color;
						colorYes.a = 0.5f;
						GameObject.Find("Yes").renderer.material.color = colorYes;
						Color colorNo = GameObject.Find("No").renderer.material.color;
						colorNo.a = 1;
						GameObject.Find("No").renderer.material.color = colorNo;
					}
				}
				else if (objetoTocado == "Yes")
				{
					if (Globals.invertirEjeY == 0)
					{
						AudioSource.PlayClipAtPoint(reload, Camera.main.transform.position);
						Globals.invertirEjeY = 1;
						PlayerPrefs.SetInt("invertirEjeY", 1);
						Color colorYes = GameObject.Find("Yes").renderer.material.color;
						colorYes.a = 1;
						GameObject.Find("Yes").renderer.material.color = colorYes;
						Color colorNo = GameObject.Find("No").renderer.material.color;
						colorNo.a = 0.5f;
						GameObject.Find("No").renderer.material.color = colorNo;
					}
				}
				else if (objetoTocado == "Back3")
				{
					AudioSource.PlayClipAtPoint(reload, Camera.main.transform.position);
					hit.transform.gameObject.animation.Play("seleccionado");
					StartCoroutine(reproducirTravelling(menuActual));
					menuActual = 0;
					animation.Play("OptionsOFF");
				}
				else if (objetoTocado == "Records")
				{
					AudioSource.PlayClipAtPoint(shot, Camera.main.transform.position);
					Component[] getAnim = botones.transform.Find(menuActual.ToString()).gameObject.GetComponentsInChildren(typeof(Animation));
					for (int i = 0; i < getAnim.Length; i++)
					{
						((Animation)getAnim[i]).Play("transparenteON");
					}
					hit.transform.gameObject.animation.Play("seleccionado");
					StartCoroutine(reproducirTravelling(menuActual));
					menuActual = 4;
					animation.Play("RecordsON");
				}
				else if (objetoTocado == "Back4")
				{
					AudioSource.PlayClipAtPoint(reload, Camera.main.transform.position);
					hit.transform.gameObject.animation.Play("seleccionado");
					StartCoroutine(reproducirTravelling(menuActual));
					menuActual = 0;
					animation.Play("RecordsOFF");
				}
			}
		}
	}

	/// <summary>
	/// Runs once per submenu change. After 0.25 s it plays travellingCam, then 2 s later restarts
	/// "BrilloTextosMenu" on the buttons of the given menu.
	/// </summary>
	public virtual System.Collections.IEnumerator reproducirTravelling(int menu)
	{
		yield return new WaitForSeconds(0.25f);
		// Parenting this temporary source to the camera keeps the sound at the camera while it
		// moves; the object is destroyed after the clip's length.
		GameObject go = new GameObject("One shot audio");
		go.transform.position = Camera.main.transform.position;
		go.transform.parent = Camera.main.transform;
		AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
		source.clip = travellingCam;
		source.volume = 1f;
		source.Play();
		Destroy(go, travellingCam.length);
		yield return new WaitForSeconds(2f);
		// Only animations that have a "BrilloTextosMenu" clip are restarted. ZombieKiller and
		// GodOfSlaughter are skipped, so their glow stays governed by the unlock check in Start.
		Component[] getAnim = GameObject.Find(menu.ToString()).gameObject.GetComponentsInChildren(typeof(Animation));
		for (int i = 0; i < getAnim.Length; i++)
		{
			Animation anim = (Animation)getAnim[i];
			if (anim["BrilloTextosMenu"] && anim.gameObject.name != "ZombieKiller" && anim.gameObject.name != "GodOfSlaughter")
			{
				anim.Play("BrilloTextosMenu");
			}
		}
	}

	/// <summary>
	/// modo picks the destination: -2 the challenge scene, -1 the saved mission, 0 to 2 a new game
	/// at that difficulty. It waits 0.3 s, then the full "FadeOut" clip, before loading.
	/// </summary>
	public virtual System.Collections.IEnumerator lanzarJuego(int modo)
	{
		yield return new WaitForSeconds(0.3f);
		planoNegro.animation.Play("FadeOut");
		yield return new WaitForSeconds(planoNegro.animation["FadeOut"].clip.length);
		// A modo value with no case loads nothing after the fade.
		switch (modo)
		{
		case -2:
			Globals.escenaCargada = "EscenaDesafio";
			Application.LoadLevel("EscenaDesafio");
			break;
		case -1:
			// "Gotas" and "Botones" are destroyed immediately, and unused assets and memory are
			// released before the load.
			DestroyImmediate(GameObject.Find("Gotas"));
			DestroyImmediate(GameObject.Find("Botones"));
			Resources.UnloadUnusedAssets();
			GC.Collect();
			// The scene name is "EscenaVacia" followed by the mission number, so mission 3 loads
			// "EscenaVacia3".
			Globals.escenaCargada = "EscenaVacia" + Globals.mision;
			Application.LoadLevel("EscenaVacia" + Globals.mision);
			break;
		// New-game difficulty table, written to Globals and PlayerPrefs. Difficulty 0 sets
		// damageToEnemy 100 and damageToPlayer 100, 1 sets 60 and 130, and 2 sets 30 and 160.
		// PlayerPrefs "mision" is reset to 1 in every case.
		case 0:
			if (!Globals.modoDemo)
			{
				Globals.mision = 1;
			}
			Globals.dificultad = 0;
			Globals.damageToEnemy = 100;
			Globals.damageToPlayer = 100;
			PlayerPrefs.SetInt("mision", 1);
			PlayerPrefs.SetInt("dificultad", 0);
			PlayerPrefs.SetInt("damageToEnemy", 100);
			PlayerPrefs.SetInt("damageToPlayer", 100);
			DestroyImmediate(GameObject.Find("Gotas"));
			DestroyImmediate(GameObject.Find("Botones"));
			Resources.UnloadUnusedAssets();
			GC.Collect();
			// Outside demo mode a new game loads plain "EscenaVacia"; in demo mode it loads the
			// numbered scene for the mission set earlier.
			if (!Globals.modoDemo)
			{
				Globals.escenaCargada = "EscenaVacia";
				Application.LoadLevel("EscenaVacia");
			}
			else
			{
				Globals.escenaCargada = "EscenaVacia" + Globals.mision;
				Application.LoadLevel("EscenaVacia" + Globals.mision);
			}
			break;
		case 1:
			if (!Globals.modoDemo)
			{
				Globals.mision = 1;
			}
			Globals.dificultad = 1;
			Globals.damageToEnemy = 60;
			Globals.damageToPlayer = 130;
			PlayerPrefs.SetInt("mision", 1);
			PlayerPrefs.SetInt("dificultad", 1);
			PlayerPrefs.SetInt("damageToEnemy", 60);
			PlayerPrefs.SetInt("damageToPlayer", 130);
			DestroyImmediate(GameObject.Find("Gotas"));
			DestroyImmediate(GameObject.Find("Botones"));
			Resources.UnloadUnusedAssets();
			GC.Collect();
			if (!Globals.modoDemo)
			{
				Globals.escenaCargada = "EscenaVacia";
				Application.LoadLevel("EscenaVacia");
			}
			else
			{
				Globals.escenaCargada = "EscenaVacia" + Globals.mision;
				Application.LoadLevel("EscenaVacia" + Globals.mision);
			}
			break;
		case 2:
			if (!Globals.modoDemo)
			{
				Globals.mision = 1;
			}
			Globals.dificultad = 2;
			Globals.damageToEnemy = 30;
			Globals.damageToPlayer = 160;
			PlayerPrefs.SetInt("mision", 1);
			PlayerPrefs.SetInt("dificultad", 2);
			PlayerPrefs.SetInt("damageToEnemy", 30);
			PlayerPrefs.SetInt("damageToPlayer", 160);
			DestroyImmediate(GameObject.Find("Gotas"));
			DestroyImmediate(GameObject.Find("Botones"));
			Resources.UnloadUnusedAssets();
			GC.Collect();
			if (!Globals.modoDemo)
			{
				Globals.escenaCargada = "EscenaVacia";
				Application.LoadLevel("EscenaVacia");
			}
			else
			{
				Globals.escenaCargada = "EscenaVacia" + Globals.mision;
				Application.LoadLevel("EscenaVacia" + Globals.mision);
			}
			break;
		}
	}

	/// <summary>
	/// Unity calls this after each level load. It destroys the first object found with each of the
	/// names "First Person Controls", "FIN" and "Dual Joysticks", skipping any name that is not
	/// found.
	/// </summary>
	public virtual void OnLevelWasLoaded()
	{
		if (GameObject.Find("First Person Controls"))
		{
			Destroy(GameObject.Find("First Person Controls"));
		}
		if (GameObject.Find("FIN"))
		{
			Destroy(GameObject.Find("FIN"));
		}
		if (GameObject.Find("Dual Joysticks"))
		{
			Destroy(GameObject.Find("Dual Joysticks"));
		}
	}
}
