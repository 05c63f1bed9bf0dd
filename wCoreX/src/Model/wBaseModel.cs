/*
 * Bindable base for models that hold a wStreamSerializer for TSource over TStream, created once in
 * the constructor from an optional stream instance and exposed read-only through Serializer.
 */
using wCoreX;
using wCoreX.IO;
using wCoreX.Serialization;

namespace wCoreX.Model
{
  public class wBaseModel<TSource, TStream> : BindableBase
    where TSource : new()
    where TStream : wStream, new()
  {
    #region Constructors
    public wBaseModel(TStream wStream = null)
    {
      streamSerializer = new wStreamSerializer<TSource, TStream>(wStream);
    }
    #endregion

    #region Properties
    wStreamSerializer<TSource, TStream> streamSerializer;
    public wStreamSerializer<TSource, TStream> Serializer { get { return this.streamSerializer; } }
    #endregion
  }
}
