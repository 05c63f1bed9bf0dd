/*
 * Loads and saves a TResult through a stream that a wStream opens for a Ufi, using XML
 * serialization. Failures are logged through the shared logger and replaced by a new TResult on
 * load or an empty string on save.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using wCoreX.IO;

namespace wCoreX.Serialization {
	public class wStreamSerializer<TResult, TStream> : IwStore<TResult> where TResult : new()  where TStream : wStream, new()  {

        private wStream _ws;

		public wStreamSerializer(TStream wStream = null) {
            _ws = wStream;
        }


        protected wStream ws{
            get
            {
                // Without a supplied stream, a new TStream is built on every access and never
                // stored.
                if (_ws == null)
                    return new TStream();

                return _ws;
            }
        }



		public async Task<TResult> Load(Ufi ufiSource) {
			try {
				using (Stream stream = await ws.GetStreamAsync(ufiSource, wStreamMode.Read)) {
					// A null stream yields a fresh default-constructed TResult rather than an
					// error.
					if (stream == null)
						return new TResult();
					return wXmlSerializer.Deserialize<TResult>(stream, false);
				}
			}
			catch (Exception ex) {
				wLogger.I.Add(ex, enLogLevel.Error);
				return new TResult();
			}
		}





		public async Task<string> Save(Ufi ufiDestination, TResult source) {
			try {
				using (Stream stream = await ws.GetStreamAsync(ufiDestination, wStreamMode.Write)) {
					if (stream != null) { // Save to Stream
						var serializer = new wSerializerX<TResult, wXmlSerializer>();

                        Exception err = await serializer.Serialize(stream, source);
                        if (err != null)
                            throw err;
					}
					// For string destinations, the written content is read back from the start and
					// returned.
					if (ufiDestination.Kind == UfiKind.String){
						stream.Position = 0;
						using (StreamReader reader = new StreamReader(stream))
							return reader.ReadToEnd();
					}
					return "";
				}
			}
			catch (Exception ex) {
				wLogger.I.Add(ex, enLogLevel.Error);
				return "";
			}
		}

	}
}
