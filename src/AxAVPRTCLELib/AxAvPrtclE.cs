/*
 * Hosts a COM ActiveX control in a Windows Forms AxHost, forwarding its Open, Input and Output
 * properties and two buffer methods, and relaying its OnEvent notifications. AxHost calls
 * AttachInterfaces to store the control's interface in ocx, CreateSink to hook a multicaster into
 * the control's event connection point, and DetachSink to unhook it. Every forwarded member throws
 * InvalidActiveXStateException while ocx is null. The multicaster wraps each event code in an
 * argument object and hands it back to the host's subscribers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxAVPRTCLELib
{
    [DefaultEvent("OnEvent")]
	[AxHost.ClsidAttribute("{f1feafaa-04a1-4200-b1f7-6fe1084a74d6}")]
    [DesignTimeVisible(true)]
	public class AxAvPrtclE : AxHost
	{
		/// <summary>
		/// Stays null until AttachInterfaces succeeds.
		/// </summary>
		private AVPRTCLELib._DAvPrtclE		ocx = null;
		private AxAvPrtclEEventMulticaster	eventMulticaster = null;
		/// <summary>
		/// Set by CreateSink and used by DetachSink to end the event connection.
		/// </summary>
		private ConnectionPointCookie		cookie = null;
        private _DAvPrtclEEvents_OnEventEventHandler  onEvent = null;

		public AxAvPrtclE() : base("f1feafaa-04a1-4200-b1f7-6fe1084a74d6")
		{
		}

        #region Properties

		[DispId(1), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool Open
		{
			get 

			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("Open", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Open;
			}
			set 

			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("Open", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Open = value;
			}
		}

		[DispId(2), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual object Input
		{
			get 

			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("Input", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Input;
			}
			set 

			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("Input", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Input = value;
			}
		}

		[DispId(3), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual object Output
		{
			get 

			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("Output", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Output;
			}
			set 

			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("Output", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Output = value;
			}
		}
        #endregion

        #region Events
        /// <summary>
        /// Synchronized accessors keep concurrent subscribe and unsubscribe calls from losing
        /// handlers in the combined onEvent delegate.
        /// </summary>
        public event _DAvPrtclEEvents_OnEventEventHandler OnEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onEvent -= value;
            }
        }
        #endregion

        #region Methods
		public virtual short	SetInputData(ref short buf, short len)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("SetInputData", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.SetInputData(ref buf, len);
		}
		public virtual short	GetOutputBuffer(ref short pbuf)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("GetOutputBuffer", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.GetOutputBuffer(ref pbuf);
		}
        #endregion

		/// <summary>
		/// Any failure here is swallowed, and then the control's events never reach OnEvent
		/// subscribers.
		/// </summary>
		protected override void CreateSink()
		{
			try 
			{
				eventMulticaster = new AxAvPrtclEEventMulticaster(this);
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(AVPRTCLELib._DAvPrtclEEvents));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// If CreateSink failed and cookie is null, that exception is caught as well, so teardown
		/// continues.
		/// </summary>
		protected override void DetachSink()
		{
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
		}


		/// <summary>
		/// A failed cast leaves ocx null, so later members throw instead of calling the control.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (AVPRTCLELib._DAvPrtclE) GetOcx();
			}
			catch (Exception)
			{
			}
		}

        /// <summary>
        /// Does nothing when no handler is subscribed; the host itself is passed as sender.
        /// </summary>
        internal void RaiseOnOnEvent(object sender, _DAvPrtclEEvents_OnEventEvent e)
        {
            if (onEvent != null)
                onEvent(sender, e);
        }
    }


	[ClassInterface(ClassInterfaceType.None)]
	public class AxAvPrtclEEventMulticaster : AVPRTCLELib._DAvPrtclEEvents
	{
		
		private AxAvPrtclE parent;

		public AxAvPrtclEEventMulticaster(AxAvPrtclE parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Called by the control through the connection point; the code is passed through
		/// unchanged.
		/// </summary>
		public virtual void OnEvent(short nCode)
		{
            _DAvPrtclEEvents_OnEventEvent e = new _DAvPrtclEEvents_OnEventEvent(nCode);
            parent.RaiseOnOnEvent(parent, e);
		}
	}
}
