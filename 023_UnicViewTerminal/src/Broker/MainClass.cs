/*
 * Declares an empty public class that has no members or behavior.
 */
namespace UnicView_Terminal.Broker
{
    public class MainClass
    {

    }
}
