/*
 * One counter of FinMision.vidasVbles: [0].number counts the rescued lives.
 */
[System.Serializable]
public class VidaVble {
	public int number;
}
