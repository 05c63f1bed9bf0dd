/*
 * Invokes delegates and event handlers only when they are not null, substituting EventArgs.Empty
 * for missing arguments or a new T for generic events.
 */
using System;

namespace wCoreX {

	public class wRaiser {

		public static void Action(Action action){
			if (action != null)
				action();
		}

		public static void Action<T>(Action<T> action, T param){
			if (action != null)
				action(param);
		}


		public static void Event(object sender, EventHandler eventHandler, EventArgs e=null) {
			if (eventHandler != null)
				eventHandler(sender, e ?? EventArgs.Empty);
		}


		public static void Event<T> (object sender, EventHandler<T> eventHandler) where T:EventArgs, new() {
			if (eventHandler != null)
				eventHandler(sender, new T());
		}

	}
}
