/*
 * Exposes OnEvent as a .NET event; the runtime sends its adds and removes to
 * _DAvCommEvents_EventProvider.
 */
using System.Runtime.InteropServices;

namespace AVCOMMLib
{
    [ComEventInterface(typeof(_DAvCommEvents), typeof(_DAvCommEvents_EventProvider))]
    [ComVisible(false)]
    public interface _DAvCommEvents_Event
    {
        event _DAvCommEvents_OnEventEventHandler OnEvent;
    }
}
