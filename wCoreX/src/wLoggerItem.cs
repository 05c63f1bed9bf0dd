/*
 * Captures an exception with its level and the local time at creation, and reads Message from the
 * exception.
 */
using System;

namespace wCoreX {
	public class wLoggerItem {

		public wLoggerItem(Exception exception, enLogLevel level){
			Exception = exception;
			Level = level;
			DateTime = DateTime.Now;
		}

		public enLogLevel Level { get; private set; }

		public DateTime DateTime { get; private set; }

		public string Message{ get{ return Exception.Message; } }

		public Exception Exception { get; private set; }
	}
}
