[System.Serializable]
public class TransicionEscenas : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        UnityEngine.GameObject.Find("LeftJoystick").guiTexture.enabled = UnityEngine.GameObject.Find("RightJoystick").guiTexture.enabled = false;
        (UnityEngine.GameObject.Find("Player").GetComponent("MouseLook") as MouseLook).enabled = false;
        UnityEngine.MonoBehaviour.print((object)"ANIMACION DE LA PUERTA");
        UnityEngine.Debug.LogWarning((object)("CARGANDO ESCENA:: " + Globals.puerta + " Pos: " + Globals.posDestino));
        Globals.escenaCargada = Globals.destinoPuerta;
        UnityEngine.Application.LoadLevel(Globals.destinoPuerta);
    }
    
    public virtual void Main()
    {
    }
}
