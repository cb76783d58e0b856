/*
 * Declares the managed view of a COM control: a dispatch interface of filter getters and a setter,
 * a class that binds them by dispatch ID, and an event source interface with one Change event. A
 * handler added to Change goes to an event provider. The provider finds the control's connection
 * point for the event interface, advises one sink helper per handler and keeps the helpers in a
 * list. Each sink helper passes incoming Change calls to its stored delegate. Removing the last
 * handler, disposing the provider or finalizing it unadvises the sinks and releases the connection
 * point.
 */
namespace AVEQLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Init reads this GUID through typeof(_DAVEQEvents).GUID and passes it to FindConnectionPoint,
    /// so it must match the control's outgoing interface.
    /// </summary>
    [Guid("A43B31FC-19E2-4B50-A89C-B9A96FADC7CF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _DAVEQEvents
    {
        /// <summary>
        /// The control raises the event by calling dispatch ID 1 on each advised sink.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Change(short nCode, int lParam);
    }
    
    /// <summary>
    /// Hidden sink object handed to IConnectionPoint.Advise; add_Change creates a new one for every
    /// handler it subscribes.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DAVEQEvents_SinkHelper : _DAVEQEvents
    {
        /// <summary>
        /// Assigned only after Advise returns, so a Change call arriving before then finds it null
        /// and is dropped.
        /// </summary>
        public _DAVEQEvents_ChangeEventHandler m_ChangeDelegate;
        
        /// <summary>
        /// Cookie returned by Advise; remove_Change and ReleaseConnections pass it back to
        /// Unadvise.
        /// </summary>
        public int m_dwCookie;
        
        internal _DAVEQEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ChangeDelegate = null;
        }
        
        #region _DAVEQEvents Members
        
        public void Change(short nCode, int lParam)
        {
            if ((m_ChangeDelegate != null))
            {
                m_ChangeDelegate(nCode, lParam);
            }
        }
        
        #endregion
    }
    
    /// <summary>
    /// ComVisible(false) keeps this delegate type out of what COM sees.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DAVEQEvents_ChangeEventHandler(short nCode, int lParam);
    
    /// <summary>
    /// ComEventInterface ties this event interface to the source interface and the provider type,
    /// so the runtime routes handler additions on a control object to an
    /// _DAVEQEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_DAVEQEvents), typeof(_DAVEQEvents_EventProvider))]
    [ComVisible(false)]
    public interface _DAVEQEvents_Event
    {
        event _DAVEQEvents_ChangeEventHandler Change;
    }
    
    internal sealed partial class _DAVEQEvents_EventProvider : _DAVEQEvents_Event, IDisposable
    {
        
        /// <summary>
        /// Set once by the constructor; the cast there throws InvalidCastException if the object is
        /// not a connection point container.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per advised handler, in subscription order; null before Init and
        /// again after the last handler is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// A null value tells add_Change to call Init before advising.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty helper list;
        /// called only from add_Change while the lock is held.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            Guid tmpIID = typeof(_DAVEQEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_Change(_DAVEQEvents_ChangeEventHandler cb)
        {
            // Locking on this serializes add, remove and release so the list and the connection
            // point always change together.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Adding the same delegate twice advises two sinks, so the handler then runs twice
                // per event.
                _DAVEQEvents_SinkHelper tmpSinkHelper = new _DAVEQEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_ChangeDelegate = cb;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes only the first sink whose delegate equals cb; if none matches, or no handler was
        /// ever added, nothing changes.
        /// </summary>
        public void remove_Change(_DAVEQEvents_ChangeEventHandler cb)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt))
                    {
                        do 
                        {
                            _DAVEQEvents_SinkHelper tmpSinkHelper = ((_DAVEQEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            if (((tmpSinkHelper.m_ChangeDelegate != null) 
                                        && tmpSinkHelper.m_ChangeDelegate.Equals(cb)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                // cnt is the count taken before RemoveAt, so cnt <= 1 means the
                                // list is now empty. With two helpers, cnt is 2 and the connection
                                // stays. With one, it is released and nulled, and the next
                                // add_Change runs Init again.
                                if ((cnt <= 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public _DAVEQEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Unadvises all sinks now; SuppressFinalize stops the finalizer from repeating that work.
        /// </summary>
        public void Dispose()
        {
            this.ReleaseConnections();
            System.GC.SuppressFinalize(this);
        }
    }
    
    internal sealed partial class _DAVEQEvents_EventProvider
    {
        
        event _DAVEQEvents_ChangeEventHandler _DAVEQEvents_Event.Change
        {
            add
            {
                this.add_Change(value);
            }
            remove
            {
                this.remove_Change(value);
            }
        }
        
        /// <summary>
        /// Runs only if Dispose was never called.
        /// </summary>
        ~_DAVEQEvents_EventProvider()
        {
            this.ReleaseConnections();
        }
        
        /// <summary>
        /// Unadvises every remaining sink, then releases the connection point. Any exception is
        /// swallowed, so neither Dispose nor the finalizer throws. The fields are left unchanged.
        /// </summary>
        private void ReleaseConnections()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint != null))
                {
                    foreach (_DAVEQEvents_SinkHelper tmpSinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    /// <summary>
    /// Methods are bound by dispatch IDs 8 to 13, and every one passes and returns short values.
    /// </summary>
    [Guid("F9FEB7E6-BA6E-4C21-9F68-1FA2A36381F0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _DAVEQ
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        short calResponse();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        short getFreq(short index);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        short getQ(short index);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        short getGain(short index);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        short getType(short index);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        short setFilter(short index, short type, short fc, short gain, short q);
    }

    /// <summary>
    /// The CoClass attribute lets C# code write new AVEQ() and get an AVEQClass instance. The
    /// interface joins the methods with the Change event.
    /// </summary>
    [Guid("F9FEB7E6-BA6E-4C21-9F68-1FA2A36381F0")]
    [CoClass(typeof(AVEQClass))]
    [ComImport()]
    public interface AVEQ : _DAVEQ, _DAVEQEvents_Event
    {
    }

    /// <summary>
    /// ComSourceInterfaces takes a null-separated list of source interface names ending in a double
    /// null; here it names only _DAVEQEvents.
    /// </summary>
    [ComSourceInterfaces("AVEQLib._DAVEQEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [Guid("CC1E8F47-83C8-4079-89E3-FE3F27743540")]
    [ComImport()]
    public class AVEQClass : _DAVEQ, AVEQ, _DAVEQEvents_Event
    {
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern short calResponse();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern short getFreq(short index);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern short getQ(short index);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern short getGain(short index);


        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern short getType(short index);


        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern short setFilter(short index, short type, short fc, short gain, short q);

        /// <summary>
        /// Adding a handler here goes through _DAVEQEvents_EventProvider as declared by
        /// ComEventInterface.
        /// </summary>
        public virtual extern event _DAVEQEvents_ChangeEventHandler Change;
    }
}
