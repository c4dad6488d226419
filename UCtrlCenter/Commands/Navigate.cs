/*
 * Two directions, Previous and Next, for stepping through items.
 */
namespace UCtrlCenter.Commands
{
    internal enum Navigate
    {
        Previous,
        Next
    }
}
