using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace wCoreX
{
  /// <summary>
  /// Class BindableBase.
  /// </summary>
  [System.Runtime.Serialization.DataContract]
  public abstract class BindableBase : INotifyPropertyChanged
  {
    #region Fields

    /// <summary>
    /// Fires when [property changed].
    /// </summary>
    private PropertyChangedEventHandler propertyChanged;

    #endregion Fields

    #region Events

    /// <summary>
    /// Occurs when [property changed].
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
      // Lock-free subscribe: the combined list is stored only if the field still holds the list
      // that was read. Otherwise the loop retries with the newer list, so concurrent subscribers
      // are not lost.
      add
      {
        var handler = propertyChanged;
        PropertyChangedEventHandler assumed;
        do
        {
          assumed = handler;
          var newHandler = (PropertyChangedEventHandler)Delegate.Combine(assumed, value);
          handler = Interlocked.CompareExchange(ref propertyChanged, newHandler, assumed);
        }
        while (handler != assumed);
      }
      // Same retry loop as add. Removing a handler that is not subscribed leaves the list
      // unchanged.
      remove
      {
        var handler = propertyChanged;
        PropertyChangedEventHandler assumed;
        do
        {
          assumed = handler;
          var newHandler = (PropertyChangedEventHandler)Delegate.Remove(assumed, value);
          handler = Interlocked.CompareExchange(ref propertyChanged, newHandler, assumed);
        }
        while (handler != assumed);
      }
    }

    #endregion Events

    #region Methods

    /// <summary>
    /// Sets the property.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="storage">The storage.</param>
    /// <param name="value">The value.</param>
    /// <param name="propertyName">Name of the property.</param>
    /// <returns><c>true</c> if the value changed, <c>false</c> otherwise.</returns>
    protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
    {
      // The static object.Equals treats two nulls as equal. An unchanged value is not stored and
      // raises no event.
      if (Equals(storage, value))
      {
        return false;
      }

      storage = value;
      OnPropertyChanged(propertyName);

      return true;
    }

    /// <summary>
    /// Called when [property changed].
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      // Copied to a local so a handler removed on another thread between the check and the call
      // cannot cause a null invocation.
      var eventHandler = propertyChanged;

      // A null property name raises nothing.
      if (eventHandler != null && propertyName != null) eventHandler(this, new PropertyChangedEventArgs(propertyName));
    }

    public void RaisePropertyChange(string propertyName)
    {
      OnPropertyChanged(propertyName);
    }

    #endregion Methods
  }
}
