/*
 * Produces the next piece of status text each time it is asked.
 */
namespace MSN_Status_Bar
{
    using System.Windows.Forms;

    public interface IScroller
    {
        string MakeMessage();
    }
}
