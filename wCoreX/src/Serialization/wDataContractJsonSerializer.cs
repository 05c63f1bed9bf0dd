/*
 * Writes and reads JSON on caller-supplied streams through a new DataContractJsonSerializer built
 * for T on each call. By default the static methods report failure by returning false or
 * default(T), and rethrow only when suppression is off. The async methods run them on a task.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.IO;

namespace wCoreX.Serialization
{
	public class wDataContractJsonSerializer : wISerializer
	{
		public static bool Serialize<T>(Stream dstStream,T data,bool supressException = true)
		{
			try
			{
				DataContractJsonSerializer dcSerializer = new DataContractJsonSerializer(typeof(T));
				dcSerializer.WriteObject(dstStream,data);
				return true;
			}
			catch(Exception e)
			{
				if(!supressException)
				{
					throw e;
				}
			}
			// Reached only after an exception was caught and suppressed.
			return false;
		}
		public static T Deserialize<T>(Stream dstStream,bool supressException = true)
		{
			try
			{
				DataContractJsonSerializer dcSerializer = new DataContractJsonSerializer(typeof(T));
				return (T)dcSerializer.ReadObject(dstStream);
			}
			catch(Exception e)
			{
				if (!supressException)
				{
					throw e;
				}

				return default(T);
			}
		}
		public async Task<T> DeserializeAsync<T>(Stream srcStream) where T : new()
		{
			return await Task.Factory.StartNew(() =>
			{
				// Passing false makes a read failure fault the returned task instead of yielding
				// default(T).
				return Deserialize<T>(srcStream,false);
			});
		}

		public async Task<Exception> SerializeAsync<T>(Stream dstStream,T data) 
		{
			return await Task.Factory.StartNew(() =>
			{
				try
				{
					Serialize<T>(dstStream,data,false);
					// Null means success, so callers check the result instead of catching.
					return null;
				}
				catch(Exception e)
				{
					return e;
				}
			});
		}
	}
}
