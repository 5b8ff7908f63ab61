/*
 * Finishes a door transition: hides both on-screen joystick textures and mouse look, logs the door
 * and its target position, then records Globals.destinoPuerta as the loaded scene and loads it at
 * once in Start.
 */
using UnityEngine;

[System.Serializable]
public class TransicionEscenas : MonoBehaviour
{
    public virtual void Start()
    {
        GameObject.Find("LeftJoystick").guiTexture.enabled = GameObject.Find("RightJoystick").guiTexture.enabled = false;
        (GameObject.Find("Player").GetComponent("MouseLook") as MouseLook).enabled = false;
        print("ANIMACION DE LA PUERTA");
        Debug.LogWarning("CARGANDO ESCENA:: " + Globals.puerta + " Pos: " + Globals.posDestino);
        Globals.escenaCargada = Globals.destinoPuerta;
        Application.LoadLevel(Globals.destinoPuerta);
    }
}
