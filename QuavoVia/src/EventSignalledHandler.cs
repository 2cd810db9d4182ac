/*
 * Declares a parameterless delegate type that returns nothing.
 */
namespace QuavoVia
{
    public delegate void EventSignalledHandler();

}
