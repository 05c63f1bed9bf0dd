/*
 * Logger contract: Add takes an exception with a level that defaults to Error, and AddToFile takes
 * a wLoggerItem.
 */
using System;

namespace wCoreX
{
    public interface wILogger
    {
        wMessageBase    wMessage    { get; set; }
        bool            ShowMessage { get; set; }

        void    Add(Exception ex, enLogLevel logLevel = enLogLevel.Error);
        void    AddToFile(wLoggerItem wLoggerItem);
    }
}
