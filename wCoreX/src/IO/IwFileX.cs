using System.IO;
using System.Threading.Tasks;

namespace wCoreX.IO
{
    /// <summary>
    /// Contract for file access; the Ufi argument selects the file or its folder.
    /// </summary>
    public interface IwFileX
    {
        Task<Stream> GetStreamAsync(Ufi ufiSource, wStreamMode streamMode);
        Task<bool>   FileExistsAsync(Ufi ufiSource);
        Task<bool>   DirectoryExistsAsync(Ufi ufiSource, bool create);
        Task<bool>   DeleteAsync(Ufi ufiSource, bool force);
    }
}
