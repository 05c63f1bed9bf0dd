using System.Reflection;

namespace wCoreX
{
  public class ObjectHelper
  {
    /// <summary>
    /// Assigns the specified source item.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="srcItem">The source item.</param>
    /// <param name="dstItem">The DST item.</param>
    public static void Assign<T>(T srcItem, T dstItem)
    {
      // Uses the runtime type of srcItem, not T. dstItem must be of that type or derived from it,
      // or SetValue throws. A null srcItem throws.
      foreach (var pi in srcItem.GetType().GetProperties())
        if (pi.CanRead && pi.CanWrite)
        {
          var val = pi.GetValue(srcItem, null);
          pi.SetValue(dstItem, val, null);
        }
    }

    /// <summary>
    /// Clones the specified source item.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="srcItem">The source item.</param>
    /// <returns>T.</returns>
    public static T Clone<T>(T srcItem) where T : new()
    {
      // Boxed once, so a value type's properties are written into the copy that is returned.
      object newItem = (default(T) != null) ? default(T) : new T();
      // Copy is shallow: reference-typed property values end up shared between source and clone.
      Assign<object>(srcItem, newItem);
      return (T)newItem;
    }
  }
}
