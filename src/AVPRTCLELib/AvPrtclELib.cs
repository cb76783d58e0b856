/*
 * Declares a managed binding to a COM dispatch control: a dispatch interface with three properties
 * and two methods that take a short by reference, a creatable class that implements it, and an
 * events interface whose OnEvent callback carries a short code. Subscribing to OnEvent goes
 * through the event provider. On first use it looks up the control's connection point, then
 * advises one sink helper per handler and keeps each helper with its cookie so that removal can
 * unadvise the matching one. The connection point and helper list are shared state, guarded by
 * locking on the provider instance.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace AVPRTCLELib
{
    /// <summary>
    /// Dispatch-only interface: calls go through IDispatch, so each DispId, not the member's
    /// position, selects the member on the control.
    /// </summary>
    [ComImport, Guid("6E115363-E5AA-4766-87A2-98BC2FE16A3C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DAvPrtclE
    {
        [DispId(1)]
        bool Open { get; set; }
        [DispId(2)]
        object Input { get; set; }
        [DispId(3)]
        object Output { get; set; }
        /// <summary>
        /// PreserveSig hands back the control's short result as returned, without turning a failure
        /// HRESULT into an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        short SetInputData(ref short buf, short len);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        short GetOutputBuffer(ref short pbuf);
    }

    /// <summary>
    /// The members are extern, so the runtime forwards them to the COM object. ComSourceInterfaces
    /// names the events interface that OnEvent subscriptions attach to.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("F1FEAFAA-04A1-4200-B1F7-6FE1084A74D6"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ComSourceInterfaces("AVPRTCLELib._DAvPrtclEEvents\0\0")]
    public class AvPrtclEClass : _DAvPrtclE, AvPrtclE, _DAvPrtclEEvents_Event
    {
        [DispId(1)]
        public virtual extern bool Open { get; set; }
        [DispId(2)]
        public virtual extern object Input { get; set; }
        [DispId(3)]
        public virtual extern object Output { get; set; }
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern short SetInputData(ref short buf, short len);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern short GetOutputBuffer(ref short pbuf);
        public virtual extern event _DAvPrtclEEvents_OnEventEventHandler OnEvent;
    }

    /// <summary>
    /// Shares the GUID of the dispatch interface, and CoClass makes "new AvPrtclE()" create an
    /// AvPrtclEClass.
    /// </summary>
    [ComImport, Guid("6E115363-E5AA-4766-87A2-98BC2FE16A3C"), CoClass(typeof(AvPrtclEClass))]
    public interface AvPrtclE : _DAvPrtclE, _DAvPrtclEEvents_Event
    {
    }

    [ComVisible(false)]
    public delegate void _DAvPrtclEEvents_OnEventEventHandler(short nCode);

    /// <summary>
    /// Ties the events interface to the provider class that implements adding and removing
    /// handlers.
    /// </summary>
    [ComEventInterface(typeof(_DAvPrtclEEvents), typeof(_DAvPrtclEEvents_EventProvider)), ComVisible(false)]
    public interface _DAvPrtclEEvents_Event
    {
        event _DAvPrtclEEvents_OnEventEventHandler OnEvent;
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("69CF516C-A0CD-4C68-9EA0-21040C5165F3"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DAvPrtclEEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void OnEvent(short nCode);
    }

    /// <summary>
    /// The callback object the control invokes; each instance forwards to exactly one delegate.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DAvPrtclEEvents_SinkHelper : _DAvPrtclEEvents
    {
        /// <summary>
        /// Stays null until add_OnEvent stores it after Advise, so the check in OnEvent covers an
        /// event arriving in that gap.
        /// </summary>
        public _DAvPrtclEEvents_OnEventEventHandler m_OnEventDelegate;
        /// <summary>
        /// Cookie returned by Advise; Unadvise needs it to detach this helper.
        /// </summary>
        public int m_dwCookie;

        internal _DAvPrtclEEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnEventDelegate = null;
        }

        public void OnEvent(short nCode)
        {
            if (m_OnEventDelegate != null)
            {
                m_OnEventDelegate(nCode);
            }
        }
    }

    internal sealed partial class _DAvPrtclEEvents_EventProvider : _DAvPrtclEEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Resolves the connection point for the events GUID and starts an empty helper list.
        /// add_OnEvent calls it lazily whenever no connection point is held.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP;
            Guid guid = typeof(_DAvPrtclEEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_OnEvent(_DAvPrtclEEvents_OnEventEventHandler h)
        {
            // Locks this instance, the same lock that removal and the finalizer take.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DAvPrtclEEvents_SinkHelper helper = new _DAvPrtclEEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise runs before the helper is stored, so if it throws, nothing is added to
                // the list.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnEventDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches only the first helper whose delegate equals h, so a handler added twice needs
        /// two removals.
        /// </summary>
        public void remove_OnEvent(_DAvPrtclEEvents_OnEventEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DAvPrtclEEvents_SinkHelper helper = (_DAvPrtclEEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnEventDelegate != null) && helper.m_OnEventDelegate.Equals(h))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count was taken before RemoveAt, so 1 means the list is now empty.
                            // With two handlers, count is 2 and the connection point is kept.
                            // Nulling both fields makes the next add call Init again.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only stores the container; the connection point is looked up on the first add.
        /// </summary>
        public _DAvPrtclEEvents_EventProvider(object connectionPointContainerObject)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) connectionPointContainerObject;
        }

        public void Dispose()
        {
            // Runs the finalizer body through reflection, then suppresses finalization so that
            // cleanup does not run again.
            typeof(_DAvPrtclEEvents_EventProvider).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    internal sealed partial class _DAvPrtclEEvents_EventProvider
    {
        /// <summary>
        /// Explicit implementation routing += and -= to add_OnEvent and remove_OnEvent.
        /// </summary>
        event _DAvPrtclEEvents_OnEventEventHandler _DAvPrtclEEvents_Event.OnEvent
        {
            add { this.add_OnEvent(value); }
            remove { this.remove_OnEvent(value); }
        }

        /// <summary>
        /// Unadvises every helper still held and releases the connection point. Any exception is
        /// swallowed so that it does not escape the finalizer.
        /// </summary>
        ~_DAvPrtclEEvents_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_DAvPrtclEEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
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
