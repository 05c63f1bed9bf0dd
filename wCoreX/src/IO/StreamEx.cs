/*
 * Writes a string into a MemoryStream, flushes it, and rewinds it so callers read from the start.
 */
using System.IO;

namespace wCoreX.IO
{
  public static class StreamEx
  {
    public static Stream ToStream(this string str)
    {
      var stream = new MemoryStream();
      var writer = new StreamWriter(stream);
      writer.Write(str);
      writer.Flush();
      stream.Position = 0;
      return stream;
    }
  }
}
