/*
 * Wraps DataContractSerializer to write or read a value of type T on a stream, reporting failure
 * by a false return or default value, or by rethrowing. The async members run the synchronous ones
 * on a task with exceptions enabled.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace wCoreX.Serialization{
	public class wDataContractSerializer : wISerializer{


		public static bool Serialize<T>(Stream dstStream, T data, bool supressException=true) {
			try {
				DataContractSerializer ser = new DataContractSerializer (typeof(T));
				ser.WriteObject (dstStream, data);
				return true;
			} catch (Exception ex) {
				// By default, failures are swallowed and reported only through the false return.
				if (supressException == false) throw ex;
				return false;
			}
		}


		public static T Deserialize<T>(Stream dstStream, bool supressException = true){
			T data = default(T);
			try {
				DataContractSerializer ser = new DataContractSerializer(typeof(T));
				data = (T)ser.ReadObject(dstStream);
			} catch (Exception ex) {
				if (supressException == false)
					throw ex;
			}
			return data;
		}


		/// <summary>
		/// Read errors propagate through the awaited task because suppression is turned off.
		/// </summary>
		public async Task<T> DeserializeAsync<T>(Stream srcStream) where T: new() {
			return await Task.Factory.StartNew<T>(()=>Deserialize<T>(srcStream, false));
		}




		public async Task<Exception> SerializeAsync<T>(Stream dstStream, T data) {
			return await Task.Factory.StartNew<Exception>( 
				()=> {  
					try { 
						wDataContractSerializer.Serialize<T>(dstStream, data, false);
						return null;
					} catch (Exception e) {
						return e;
					}
				});
		}


	}
}
