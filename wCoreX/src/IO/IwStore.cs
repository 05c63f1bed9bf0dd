/*
 * Asynchronous contract to load a T from, or save one to, a Ufi.
 */
using System.Threading.Tasks;

namespace wCoreX.IO
{
    public interface IwStore<T>
    {
        Task<T>      Load(Ufi ufiSource);
        Task<string> Save(Ufi ufiDestination, T source);
    }
}
