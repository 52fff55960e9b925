using System.Threading;

namespace Janus.Timer {
	/// <summary>
	/// One-shot timer that calls Callback once the given time has passed. Starting it again
	/// re-arms it; Stop may be called anywhere, also from inside the callback.
	/// </summary>
	public class AsyncTimer {
		private readonly object _lock = new object();
		private System.Threading.Timer _timer;
		private int _generation;

		public TimerCallback Callback { get; set; }

		public void CreateTimer(int milliseconds) {
			Start(milliseconds);
		}

		public void Start(int milliseconds) {
			lock (_lock) {
				Stop();
				int generation = _generation;
				_timer = new System.Threading.Timer(state => Fire(generation), null, milliseconds, Timeout.Infinite);
			}
		}

		public void Stop() {
			lock (_lock) {
				// A callback already queued by the old timer sees the new generation and does nothing.
				_generation++;
				if (_timer != null) {
					_timer.Dispose();
					_timer = null;
				}
			}
		}

		private void Fire(int generation) {
			lock (_lock) {
				if (generation != _generation) return;
				_timer.Dispose();
				_timer = null;
			}
			TimerCallback callback = Callback;
			if (callback != null) callback(this);
		}
	}
}
