namespace Janus.Timer {
    /**
	 * Represents a function that is called on a timer event
	 */
	public delegate void TimerCallback(AsyncTimer firedBy);
}
