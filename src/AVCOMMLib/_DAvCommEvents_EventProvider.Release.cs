/*
 * Implements OnEvent by passing each added or removed handler to add_OnEvent or remove_OnEvent.
 * The finalizer runs ReleaseConnections, which takes the instance's monitor, unadvises every sink
 * helper's cookie from the connection point and then releases that connection point.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace AVCOMMLib
{
    internal sealed partial class _DAvCommEvents_EventProvider
    {
        event _DAvCommEvents_OnEventEventHandler _DAvCommEvents_Event.OnEvent
        {
            add
            {
                add_OnEvent(value);
            }
            remove
            {
                remove_OnEvent(value);
            }
        }

        ~_DAvCommEvents_EventProvider()
        {
            ReleaseConnections();
        }

        private void ReleaseConnections()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_DAvCommEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // Released only after all cookies are unadvised, since Unadvise needs the
                    // object.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Exit sits in finally so the monitor is freed even when Unadvise or the release
                // throws.
                Monitor.Exit(this);
            }
        }
    }
}
