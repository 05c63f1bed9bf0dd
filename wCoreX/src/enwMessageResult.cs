/*
 * Two-valued message result: OK = 0 and Cancel = 1.
 */
namespace wCoreX
{
    public enum enwMessageResult
    {
        OK      = 0,
        Cancel  = 1
    }
}
