// Stand-in for Internet Explorer's SHDocVw type library: the ready states that the browser control
// stand-in (AxWebBrowser.cs) reports.
namespace SHDocVw
{
    public enum tagREADYSTATE
    {
        READYSTATE_LOADING = 1,
        READYSTATE_COMPLETE = 4
    }
}
