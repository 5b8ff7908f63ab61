/*
 * The shared game state: mission, loaded scene, door being crossed, language, settings and the
 * saved stats, read and written by nearly every script.
 */
using UnityEngine;

/// <summary>
/// Every member is a public static field with no method guarding it. A value set in one scene is
/// still there after the next scene loads, and it lasts until the process ends or a script writes
/// it again. Fields without an initializer start at 0, false or null; the rest start at the value
/// shown, such as mision 1 and damageToEnemy 100.
/// </summary>
public static class Globals {
	//Partida
	public static int mision = 1;
	public static string escenaCargada = "";
	public static string idioma = "ESP";
	public static bool modoDemo;
	public static bool finPartida;
	public static bool pausado;
	public static bool godMode;
	public static bool pnjFemenino;
	
	//Puertas
	public static string puerta = "";
	public static string destinoPuerta = "";
	public static Vector3 posDestino;
	public static Vector3 rotDestino;
	public static bool puertaAbierta;
	public static int puertaNumFrase;
	public static bool avisadoDePuertaCerrada;
	
	//Jugador
	public static bool playerControlable = true;
	public static bool jugadorMuerto;
	public static string armaEquipada = "";
	public static bool cambiandoArma;
	public static bool ataqueACuerpo;
	public static int autoApunte;
	public static string nombreObjetoRecogido = "";
	public static int bocadilloActivo = 1;
	public static int wounds;
	public static Camera camara;
	
	//Enemigos
	public static int damageToEnemy = 100;
	public static int damageToPlayer = 100;
	public static float desfaseZombie;
	/// <summary>
	/// Interaction_Chase.Objetivo uses this object's transform as the chase goal when it is not
	/// null, and otherwise looks up "Player". It keeps that first answer until the target is
	/// destroyed, so setting or clearing this field does not redirect a chaser that already has a
	/// target.
	/// </summary>
	public static GameObject zonaAProteger;
	public static float enemyHealth;
	public static int mistNoise;
	
	//Opciones
	public static int dificultad;
	public static int dificultadDesbloqueada;
	public static int sangreActivada = 1;
	public static int invertirEjeY;
	public static string musicActivated = "1";
	public static string efectsActivated = "1";
	
	//Estadísticas
	public static int tiempoTotal;
	public static int numZombies;
	public static int numDisparosCabeza;
	public static int numVecesMuerto;
	public static int civilesRescatados;
	public static int challengePoints;
}
