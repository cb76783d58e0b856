/*
 * Connects managed Change handlers to the COM object's connection point. The point is looked up
 * lazily on the first add, and each handler gets its own sink helper, advised with its own cookie.
 * Removing the last helper unadvises it and releases the point. List and connection-point changes
 * happen while holding a lock on this instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Threading;

namespace EQRESPLib
{
	sealed partial class _DEQrespEvents_EventProvider : _DEQrespEvents_Event, IDisposable
	{
		IConnectionPointContainer m_ConnectionPointContainer;
		ArrayList m_aEventSinkHelpers;
		IConnectionPoint m_ConnectionPoint;

		void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = typeof(_DEQrespEvents).GUID;
			// The point is looked up by the Guid of the _DEQrespEvents interface.
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
	
		public void add_Change(_DEQrespEvents_ChangeEventHandler handler)
		{
			Monitor.Enter(this);
			int cookie;
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_DEQrespEvents_SinkHelper helper = new _DEQrespEvents_SinkHelper();
			
				// Advise runs before the helper is stored, so if it throws the list is unchanged;
				// the cookie is kept for Unadvise.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ChangeDelegate = handler;
				m_aEventSinkHelpers.Add(helper);			
				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
			
		public void remove_Change(_DEQrespEvents_ChangeEventHandler handler)
		{
			Monitor.Enter(this);

			try
			{
				if (m_aEventSinkHelpers == null)
					return;

				int cnt = m_aEventSinkHelpers.Count;
				for (int i = 0; i < cnt; i++)
				{
					_DEQrespEvents_SinkHelper helper = (_DEQrespEvents_SinkHelper) m_aEventSinkHelpers[i];

					if (helper.m_ChangeDelegate == null)
						continue;
					// Delegate equality compares target and method, and the break means only the
					// first matching helper is removed.
					if (!(helper.m_ChangeDelegate.Equals(handler)))
						continue;
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					// cnt is the count before RemoveAt, so a value of 1 means the list is now
					// empty.
					if (cnt <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break; 
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	
		public _DEQrespEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		public void Dispose()
		{
			ReleaseConnections();
			GC.SuppressFinalize(this);
		}
	}
}
