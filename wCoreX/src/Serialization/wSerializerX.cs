/*
 * Binds a serializer of type T2, created once in the constructor, to data type T1. Exceptions the
 * serializer throws are logged through wLogger.I.Add instead of being propagated.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace wCoreX.Serialization
{
    public class wSerializerX<T1, T2>
        where T1 : new()
        where T2 : wISerializer, new()
    {
        readonly private wISerializer   serializer;

        public wSerializerX()
        => serializer = new T2();

        public async Task<T1> Deserialize(Stream srcStream)
        {
            // Created before the call so that a failed deserialization still returns a fresh T1.
            var result = new T1();
            try
            { return await serializer.DeserializeAsync<T1>(srcStream); }
            catch (Exception ex)
            { wLogger.I.Add(ex); }
            return result;
        }
        public async Task<Exception> Serialize(Stream dstStream, T1 data)
        {
            try
            { return await serializer.SerializeAsync(dstStream, data); }
            catch (Exception ex)
            { wLogger.I.Add(ex); }
            return null;
        }
    }
}
