/*
 * On any scene load, stores and then loads the menu scene for the current language.
 */
using UnityEngine;

public class GoToMenu : MonoBehaviour {
public void OnLevelWasLoaded()
{
    Globals.escenaCargada = "01-Menu-"+Globals.idioma;
    Application.LoadLevel("01-Menu-"+Globals.idioma);
}
}
