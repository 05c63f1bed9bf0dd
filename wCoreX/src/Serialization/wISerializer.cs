/*
 * Asynchronous stream serialization contract that returns failures as an Exception value;
 * deserializing needs a parameterless-constructible type.
 */
using System;
using System.Threading.Tasks;

namespace wCoreX.Serialization
{
    public interface wISerializer
    {
        Task<Exception> SerializeAsync<T>(System.IO.Stream dstStream, T data);
        Task<T>         DeserializeAsync<T>(System.IO.Stream srcStream) where T : new();
    }
}
