/*
 * Opens a stream according to a Ufi's kind and reads or writes whole strings through it.
 * GetStreamAsync handles each case on a task: an embedded resource, a fresh empty MemoryStream, or
 * the Ufi's own string; other kinds yield null. GetString and SetString dispose the stream when
 * done and log failures instead of throwing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace wCoreX.IO
{
  public class wStream
  {
    #region Constructors
    public wStream() { }
    #endregion

    #region Methods
    public virtual async Task<Stream> GetStreamAsync(Ufi ufiSource, wStreamMode mode = wStreamMode.Read) {
      try
      {
        switch (ufiSource.Kind)
        {
          case UfiKind.Resource:
            return await Task<Stream>.Factory.StartNew(() => 
            {
              try
              {
                String name = ufiSource.String;
                // The assembly name is the text before the first dot, so "Lib.Data.txt" loads
                // assembly "Lib" and asks it for resource "Lib.Data.txt"; with no dot, Substring
                // throws, and the catch logs it and returns null.
                var asmName = name.Substring(0, name.IndexOf("."));
                var assembly = Assembly.Load(asmName);
                return assembly.GetManifestResourceStream(name);
              }
              catch (Exception ex) { wLogger.I.Add(ex, enLogLevel.Error); return null; }
            });
          case UfiKind.Memory:
            return await Task<Stream>.Factory.StartNew(() => { return new MemoryStream(); });
          case UfiKind.String:
            return await Task<Stream>.Factory.StartNew(() => { return StreamEx.ToStream(ufiSource.String); });
          default:
            return await Task<Stream>.Factory.StartNew(() => { return null; });
        }
      }
      catch (Exception ex) { wLogger.I.Add(ex, enLogLevel.Error); throw ex; }
    }

    public async Task<string> GetString(Ufi ufiSource)
    {
      try
      {
        // A null stream makes the StreamReader constructor throw; the catch logs this and returns
        // an empty string.
        using (Stream sourceStream = await GetStreamAsync(ufiSource))
        using (StreamReader reader = new StreamReader(sourceStream))
        {
          return reader.ReadToEnd();
        }
      }
      catch (Exception ex) { wLogger.I.Add(ex, enLogLevel.Error); return ""; }
    }

    public async Task SetString(string text, Ufi ufiDestination)
    {
      try
      {
        using (Stream destinationStream = await GetStreamAsync(ufiDestination, wStreamMode.ReadWrite))
        using (StreamWriter writer = new StreamWriter(destinationStream))
        {
          writer.Write(text);
        }
      }
      catch (Exception ex) { wLogger.I.Add(ex, enLogLevel.Error); }
    }
    #endregion
  }
}
