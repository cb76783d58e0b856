/*
 * Implements Change through add_Change and remove_Change. On finalization it unadvises every sink
 * cookie under the instance monitor and releases the connection point, unless no connection point
 * is held.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace EQRESPLib
{
	sealed partial class _DEQrespEvents_EventProvider
	{
		event _DEQrespEvents_ChangeEventHandler _DEQrespEvents_Event.Change
		{
			add { add_Change(value); }
			remove { remove_Change(value); }
		}

		~_DEQrespEvents_EventProvider()
		{
			ReleaseConnections();
		}

		void ReleaseConnections()
		{
			Monitor.Enter(this);
			try
			{
				// Returning inside try still runs finally, so the monitor is released.
				if (m_ConnectionPoint == null)
					return;
				foreach (_DEQrespEvents_SinkHelper helper in m_aEventSinkHelpers)
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
				Marshal.ReleaseComObject(m_ConnectionPoint);
			}
			catch (Exception)
			{
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	}
}
