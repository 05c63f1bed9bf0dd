/*
 * Singleton message service: wMessageBase.I returns the one wMessage created at type load, whose
 * Show awaits an empty task and answers OK without displaying anything.
 */
using System;
using System.Threading.Tasks;

namespace wCoreX
{
  public abstract class wMessageBase
  {
    static readonly wMessageBase instance = new wMessage();

    protected wMessageBase() { }

    internal static wMessageBase I
    {
      get { return instance; }
    }

    public abstract Task<enwMessageResult> Show(string message, string title = "");
  }

  class wMessage : wMessageBase
  {
    public async override Task<enwMessageResult> Show(string message, string title = "")
    {
      await System.Threading.Tasks.Task.Factory.StartNew(() => { return; });
      return enwMessageResult.OK;
    }
  }
}
