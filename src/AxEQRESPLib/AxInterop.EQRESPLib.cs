/*
 * Hosts an ActiveX control in Windows Forms and exposes its dispatch properties, its methods and
 * one event as .NET members. AxHost drives the lifecycle: AttachInterfaces stores the control's
 * interface in ocx, CreateSink connects an event sink through a connection point, and DetachSink
 * disconnects it. Every property and method forwards to ocx and throws
 * InvalidActiveXStateException while ocx is null. Events travel from the control into
 * AxEQrespEventMulticaster.Change, which wraps its two arguments in a _DEQrespEvents_ChangeEvent.
 * It then calls RaiseOnChange on the owning AxEQresp, which invokes the handlers added through the
 * Change event.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxEQRESPLib {
    /// <summary>Support class for ActiveX control wrapper AxEQresp.</summary>
    [DefaultEvent("Change")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{871c87ab-cbc3-47cc-941a-bf7dc98b87f9}")]
    [DesignTimeVisibleAttribute(true)]
    public class AxEQresp : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Interface to the hosted control. It is null until AttachInterfaces succeeds, and it
        /// stays null if the cast there throws, so every wrapper member throws instead of calling
        /// into COM.
        /// </summary>
        private EQRESPLib._DEQresp ocx;
        
        /// <summary>
        /// Receives the control's event calls. It is created in CreateSink and referenced here for
        /// the lifetime of the connection.
        /// </summary>
        private AxEQrespEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Connection made in CreateSink and broken in DetachSink. If CreateSink threw before
        /// assigning it, it stays null, and the exception from Disconnect is absorbed by
        /// DetachSink's catch.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Backing delegate for the Change event. It is null when no handler is subscribed, and
        /// RaiseOnChange checks for that.
        /// </summary>
        private _DEQrespEvents_ChangeEventHandler ChangeEvent;
        
        /// <summary>
        /// Passes the control's class ID to AxHost, which uses it to create the ActiveX instance.
        /// The string matches the ClsidAttribute on the class, so changing one without the other
        /// hosts a different control.
        /// </summary>
        public AxEQresp() : 
                base("871c87ab-cbc3-47cc-941a-bf7dc98b87f9") {
        }
        
        /// <summary>
        /// Hidden from designer serialization, so the Forms designer writes no code for this
        /// property and its value lives only on the running control. The same applies to every
        /// property below, each of which passes its short or color through after the ocx null
        /// check.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual short Filters {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Filters", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Filters;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Filters", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Filters = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual short FltNums {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FltNums", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FltNums;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FltNums", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FltNums = value;
            }
        }
        
        /// <summary>
        /// ComAliasName marks the COM value as a 32-bit OLE color. The getter converts it with
        /// GetColorFromOleColor and the setter with GetOleColorFromColor, so callers use
        /// System.Drawing.Color; forColor and rspColor follow the same pattern.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        [DispId(3)]
        public virtual System.Drawing.Color fillColor {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("fillColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return System.Windows.Forms.AxHost.GetColorFromOleColor(this.ocx.fillColor);
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("fillColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.fillColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        [DispId(4)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color forColor {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("forColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return System.Windows.Forms.AxHost.GetColorFromOleColor(this.ocx.forColor);
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("forColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.forColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual short isSubwoof {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("isSubwoof", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.isSubwoof;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("isSubwoof", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.isSubwoof = value;
            }
        }
        
        [DispId(6)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color rspColor {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("rspColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return System.Windows.Forms.AxHost.GetColorFromOleColor(this.ocx.rspColor);
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("rspColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.rspColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(7)]
        public virtual short FltNo {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FltNo", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FltNo;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FltNo", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FltNo = value;
            }
        }
        
        /// <summary>
        /// Custom accessors keep the handlers in ChangeEvent. Synchronized locks on this instance,
        /// so concurrent add and remove calls cannot lose a combination. Removing a handler that
        /// was never added leaves the list unchanged, and removing the last one sets it to null.
        /// </summary>
        public event _DEQrespEvents_ChangeEventHandler Change {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                this.ChangeEvent = ((_DEQrespEvents_ChangeEventHandler)(System.Delegate.Combine(this.ChangeEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                this.ChangeEvent = ((_DEQrespEvents_ChangeEventHandler)(System.Delegate.Remove(this.ChangeEvent, value)));
            }
        }
        
        /// <summary>
        /// Each method from here checks ocx and forwards its arguments and short result unchanged.
        /// No range check on index or on the filter values is made in this class.
        /// </summary>
        public virtual short calResponse() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("calResponse", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.calResponse();
        }
        
        public virtual short getFreq(short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getFreq", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getFreq(index);
        }
        
        public virtual short getQ(short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getQ", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getQ(index);
        }
        
        public virtual short getGain(short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getGain", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getGain(index);
        }
        
        public virtual short getType(short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getType(index);
        }
        
        /// <summary>
        /// Arguments are passed positionally as index, type, fc, gain, q. Swapping two of these
        /// shorts still compiles, but it sends the wrong values to the control.
        /// </summary>
        public virtual short setFilter(short index, short type, short fc, short gain, short q) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.setFilter(index, type, fc, gain, q);
        }
        
        /// <summary>
        /// AxHost calls this to hook up events. It uses this.ocx as the event source, so it depends
        /// on AttachInterfaces having set ocx first. Failures are reported only through Debug.Fail,
        /// which does nothing in release builds, and in that case Change is never raised.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxEQrespEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EQRESPLib._DEQrespEvents));
            }
            catch (System.Exception ex) {
                System.Diagnostics.Debug.Fail(("Unable to create sink -- error encountered:  " + ex.Message));
            }
        }
        
        /// <summary>
        /// Breaks the connection made in CreateSink so that the control stops calling the
        /// multicaster. Errors are reported only through Debug.Fail.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ex) {
                System.Diagnostics.Debug.Fail(("Unable to detach from events -- error encountered:  " + ex.Message));
            }
        }
        
        /// <summary>
        /// Casts the object returned by GetOcx to the dispatch interface. If the cast throws, ocx
        /// stays null and every member throws InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((EQRESPLib._DEQresp)(this.GetOcx()));
            }
            catch (System.Exception ex) {
                System.Diagnostics.Debug.Fail(("Unable to attach interface pointers -- error encountered:  " + ex.Message));
            }
        }

        /// <summary>
        /// Called by AxEQrespEventMulticaster with this control as sender. When no handler is
        /// subscribed, it does nothing.
        /// </summary>
        internal void RaiseOnChange(object sender, _DEQrespEvents_ChangeEvent e) {
            if ((ChangeEvent != null)) {
                this.ChangeEvent(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Argument object for Change. It carries the control's two raw values as public, writable
    /// fields, with nCode as 16 bits and lParam as 32 bits, copied unchanged from the COM call.
    /// </summary>
    public class _DEQrespEvents_ChangeEvent {
        
        public short nCode;
        
        public int lParam;
        
        public _DEQrespEvents_ChangeEvent(short nCode, int lParam) {
            this.nCode = nCode;
            this.lParam = lParam;
        }
    }
    
    /// <summary>
    /// ClassInterfaceType.None exposes no class interface to COM, so the control sees only this
    /// class's implementation of _DEQrespEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxEQrespEventMulticaster : EQRESPLib._DEQrespEvents {
        
        /// <summary>
        /// Owner whose RaiseOnChange receives every event. It is set once, in the constructor.
        /// </summary>
        private AxEQresp parent;
        
        public AxEQrespEventMulticaster(AxEQresp parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// Called by the control through the connection point. It wraps the arguments so that, for
        /// example, nCode 3 and lParam 0 become e.nCode 3 and e.lParam 0. It then passes the
        /// parent, not this sink, as the sender.
        /// </summary>
        public virtual void Change(short nCode, int lParam) {
            _DEQrespEvents_ChangeEvent e = new _DEQrespEvents_ChangeEvent(nCode, lParam);
            this.parent.RaiseOnChange(this.parent, e);
        }
    }
    
    /// <summary>
    /// Handler signature for Change. The sender is the AxEQresp instance that raised the event.
    /// </summary>
    public delegate void _DEQrespEvents_ChangeEventHandler(object sender, _DEQrespEvents_ChangeEvent e);
}
