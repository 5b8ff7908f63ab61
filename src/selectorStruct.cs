/*
 * The next animation level chosen by the events.
 */
public static class selectorStruct {
	public static int nivelSiguienteAnim;
}
