/*
 * Callback delegate types taking either no argument or one typed argument.
 */
namespace wCoreX
{
    public delegate void    EmptyHandelr();
    public delegate void    ParamHandler<T>(T param);
}
