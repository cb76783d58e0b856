/*
 * Connects managed OnEvent handlers to the component's COM connection point. The connection point
 * for the event interface is looked up lazily on the first subscription. Each handler then gets
 * its own sink helper, advised separately, and its cookie is kept so that the same handler can
 * later be unadvised. All add and remove work runs under a lock on the provider. When the last
 * sink is removed, the connection point is released and cleared, so a later subscription looks it
 * up again.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Threading;

namespace AVCOMMLib
{
    internal sealed partial class _DAvCommEvents_EventProvider : _DAvCommEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per added handler, in subscription order; it is null until the
        /// first add and again after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            Guid guid = typeof(_DAvCommEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        public void add_OnEvent(_DAvCommEvents_OnEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _DAvCommEvents_SinkHelper sinkHelper = new _DAvCommEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the sink with the component and returns the cookie that
                // Unadvise needs later.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnEventDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        public void remove_OnEvent(_DAvCommEvents_OnEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    // Only the first matching sink is removed, so a handler added twice must be
                    // removed twice; an unknown handler leaves everything unchanged.
                    if (index < count)
                    {
                        while (true)
                        {
                            _DAvCommEvents_SinkHelper sinkHelper = (_DAvCommEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (sinkHelper.m_OnEventDelegate != null && sinkHelper.m_OnEventDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count was read before RemoveAt, so 1 means the list is now
                                // empty.
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                            index++;
                            if (index >= count)
                            {
                                return;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public _DAvCommEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            ReleaseConnections();
            GC.SuppressFinalize(this);
        }
    }
}
