using System;
using System.IO;
using System.Threading.Tasks;
using wCoreX;

namespace wCoreX.IO
{
    public class wFilesX : IwFileX
    {
        public static wFilesX I { get; private set; }
        public static string InstalledLocation { get; set; }
        static wFilesX()
        {
            InstalledLocation = "";
            I = new wFilesX();
        }

        public wFilesX()
        {
            // BaseDirectory normally ends with a separator, so GetDirectoryName just drops it, for
            // example "C:\app\" becomes "C:\app". Every new instance resets this shared static
            // value.
            InstalledLocation = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory);
        }

        public async Task<System.IO.Stream> GetStream(Ufi ufiSource, wStreamMode streamMode)
        {
            try
            {
                // Both writing modes can create the file, so its parent folder is created first.
                if (streamMode == wStreamMode.ReadWrite || streamMode == wStreamMode.OpenOrCreate)
                    await ((IwFileX)this).DirectoryExistsAsync(ufiSource, true);
                return await ((IwFileX)this).GetStreamAsync(ufiSource, streamMode);
            }
            catch (Exception ex)
            {
                wCoreX.wLogger.I.Add(ex, wCoreX.enLogLevel.Error);
                // The error is logged here and then passed on to the caller.
                throw ex;
            }
        }

        async Task<System.IO.Stream> IwFileX.GetStreamAsync(Ufi ufiSource, wStreamMode streamMode)
        {
            try
            {
                return await System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        string path = ExtensionUfi.GetFullPath(ufiSource);

                        // Read opens an existing file read-only. Every other mode opens read-write
                        // with OpenOrCreate, so a missing file is created.
                        FileAccess fileAccess = streamMode == wStreamMode.Read ? FileAccess.Read : FileAccess.ReadWrite;
                        FileMode fileMode = streamMode == wStreamMode.Read ? FileMode.Open : FileMode.OpenOrCreate;

                        if (streamMode == wStreamMode.OpenOrCreate)
                        {
                            string dir = Path.GetDirectoryName(path);
                            if (!Directory.Exists(dir))
                                Directory.CreateDirectory(dir);
                        }

                        // Only Read mode reaches this check. In that mode a missing file gives
                        // null instead of an exception.
                        if (fileMode == FileMode.Open && !File.Exists(path))
                            return null;

                        return new FileStream(path, fileMode, fileAccess);
                    }
                    catch (Exception ex)
                    {
                        // A failure inside the task is shown as a message and turns into a null
                        // result, so callers must handle null.
                        wCoreX.wMessage.I.Show(ex.Message, "");
                        return null;
                    }
                });
            }
            catch (Exception ex)
            {
                wCoreX.wLogger.I.Add(ex, wCoreX.enLogLevel.Error);
                throw ex;
            }
        }

        public Task<bool> Exists(Ufi ufiSource)
        {
            return ((IwFileX)this).FileExistsAsync(ufiSource);
        }
        
        async Task<bool> IwFileX.FileExistsAsync(Ufi ufiSource)
        {
            return await System.Threading.Tasks.Task.Factory.StartNew(() => File.Exists(ExtensionUfi.GetFullPath(ufiSource)));
        }

        public Task<bool> DirectoryExists(Ufi ufiSource, bool create)
        {
            return ((IwFileX)this).DirectoryExistsAsync(ufiSource, create);
        }
        async Task<bool> IwFileX.DirectoryExistsAsync(Ufi ufiSource, bool create)
        {
            try
            {
                string path = ExtensionUfi.GetFullPath(ufiSource);
                string dir = Path.GetDirectoryName(path);
                // The result reports whether the folder existed before any creation below.
                var exists = await System.Threading.Tasks.Task.Factory.StartNew(() => Directory.Exists(dir));

                // CreateDirectory also succeeds when the folder already exists.
                if (create)
                {
                    Directory.CreateDirectory(dir);
                }
                return exists;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Task<bool> Delete(Ufi ufiSource, bool force = true)
        {
            return ((IwFileX)this).DeleteAsync(ufiSource, force);
        }

        async Task<bool> IwFileX.DeleteAsync(Ufi ufiSource, bool force)
        {
            return await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    // A path without an extension removes its parent folder, which must be empty.
                    string path = ExtensionUfi.GetFullPath(ufiSource);
                    if (Path.HasExtension(path))
                        File.Delete(path);
                    else
                        Directory.Delete(Path.GetDirectoryName(path));
                    // Any failure, such as a locked file or a folder that is not empty, is caught
                    // and returned as false.
                    return true;
                }
                catch
                {
                    return false;
                }
            });
        }

    }
}
