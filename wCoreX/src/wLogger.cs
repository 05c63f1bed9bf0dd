/*
 * Keeps a process-wide logger that can show each error through wMessage and records entries in a
 * capped, newest-first in-memory list, with a file hook for subclasses.
 */
using System;
using System.Collections.Generic;

namespace wCoreX {
	public class wLogger : wILogger  {

		static readonly wILogger instance;

		static wLogger(){
            instance = new wLogger();
		    instance.wMessage = new wMessage();
		}

		public static wILogger I{ get{ return instance; } }


		public wLogger() {
			Level = enLogLevel.None;
			ShowMessage = true;
			MaxCacheRecords = 100;
			Items = new List<wLoggerItem>();
		}

		public enLogLevel Level { get; set; }

		public bool ShowMessage { get; set; }

		public int MaxCacheRecords { get; set; }

		public List<wLoggerItem> Items { get; private set; }


        public wMessageBase wMessage{ get; set; }


		private void AddToItems(wLoggerItem wLoggerItem) {
			// Newest entries go first. With MaxCacheRecords 100, the 101st entry drops the oldest,
			// and at most one entry is removed per call.
			Items.Insert(0, wLoggerItem);

			// remove last cache item
			if (Items.Count > MaxCacheRecords)
				Items.RemoveAt(Items.Count-1);
		}



		private void ToLog(wLoggerItem wLoggerItem) {
			AddToItems(wLoggerItem);
			AddToFile(wLoggerItem);
		}



		public void Add(Exception ex, enLogLevel logLevel=enLogLevel.Error) {
			if (ShowMessage)
				wMessage.Show (ex.Message, "");
			// An entry is recorded only when Level is at or below logLevel in the enum's order.
			if (Level <= logLevel)
				ToLog(new wLoggerItem(ex, logLevel));
		}


		public virtual void AddToFile(wLoggerItem wLoggerItem){}
		
	}
}
