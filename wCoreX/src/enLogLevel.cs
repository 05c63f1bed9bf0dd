/*
 * Ordered log levels, with Info lowest and None = 3 above Error.
 */
namespace wCoreX
{
    public enum enLogLevel
    {
        Info        = 0,
        Warning     = 1,
        Error       = 2,
        None        = 3,
    }
}
