/*
 * Implements the serializer contract with XmlSerializer. The synchronous static methods either
 * swallow errors or rethrow them, depending on a flag. The async methods run those methods on a
 * Task.Factory task with rethrowing turned on.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace wCoreX.Serialization
{
    public class wXmlSerializer : wISerializer
    {
        public static bool Serialize<T>(Stream dstStream, T data, bool supressException = true)
        {
            try
            {
                XmlSerializer oSerializer = new XmlSerializer(typeof(T));
                oSerializer.Serialize(dstStream, data);
                return true;
            }
            catch (Exception ex)
            {
                if (!supressException)
                { throw ex; }
                return false;
            }
        }
        public static T Deserialize<T>(Stream srcStream, bool supressException = true) where T : new()
        {
            // This is also the result when the stream is null or zero-length, because no parsing
            // happens in that case.
            T result = new T();
            try
            {
                if (srcStream != null && srcStream.Length > 0)
                {
                    XmlSerializer oSerializer = new XmlSerializer(typeof(T));
                    result = (T)oSerializer.Deserialize(srcStream);
                }
            }
            catch (Exception ex)
            {
                if (!supressException)
                { throw ex; }
            }
            return result;
        }
        /// <summary>
        /// Parse errors are not suppressed here, so they fault the returned task.
        /// </summary>
        public async Task<T> DeserializeAsync<T>(Stream srcStream) where T : new()
        { return await Task.Factory.StartNew(() => Deserialize<T>(srcStream, false)); }
        public async Task<Exception> SerializeAsync<T>(Stream dstStream, T data)
            => await Task.Factory.StartNew(() =>
            {
                // A failure comes back as the task's result rather than as a faulted task, and
                // null means success.
                try
                { Serialize(dstStream, data, false); return null; }
                catch (Exception ex) { return ex; }
            });
    }
}
