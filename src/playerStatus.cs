/*
 * The player's state shared with the events: whether it can move and whether it was hit.
 */
public static class playerStatus {
	public static bool canMove;
	public static bool gotHit;
}
