/*
 * Declares the wrapper class for a creatable COM control class, identified by its Guid. None of
 * its members have managed bodies, so the runtime forwards every property, method and the Change
 * event to the COM object. The members mirror _DEQresp by DispId. ComSourceInterfaces names
 * _DEQrespEvents as the outgoing interface, which is how subscribing to Change reaches the event
 * provider and its sink helpers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace EQRESPLib
{
	[ComImport,
		Guid("871C87AB-CBC3-47CC-941A-BF7DC98B87F9"),
		ClassInterface(ClassInterfaceType.None),
		TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl),
		ComSourceInterfaces("EQRESPLib._DEQrespEvents\0\0")]
	public class EQrespClass : _DEQresp, EQresp, _DEQrespEvents_Event
	{
		[DispId(1)]
		public virtual extern short Filters { get; set; }
		[DispId(2)]
		public virtual extern short FltNums { get; set; }
		[DispId(3)]
		public virtual extern uint fillColor { get; set; }
		[DispId(4)]
		public virtual extern uint forColor { get; set; }
		[DispId(5)]
		public virtual extern short isSubwoof { get; set; }
		[DispId(6)]
		public virtual extern uint rspColor { get; set; }
		[DispId(7)]
		public virtual extern short FltNo { get; set; }
		/// <summary>
		/// InternalCall marks these as runtime-implemented, so no managed code runs between the
		/// caller and the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(8)]
		public virtual extern short calResponse();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(9)]
		public virtual extern short getFreq(short index);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(10)]
		public virtual extern short getQ(short index);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(11)]
		public virtual extern short getGain(short index);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(12)]
		public virtual extern short getType(short index);
		/// <summary>
		/// The arguments follow the filter index in the order type, fc, gain, q, and each getter
		/// takes the same index to read its single value.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(13)]
		public virtual extern short setFilter(short index, short type, short fc, short gain, short q);
		/// <summary>
		/// Subscribing goes through _DEQrespEvents_Event, whose provider advises the COM connection
		/// point.
		/// </summary>
		public virtual extern event _DEQrespEvents_ChangeEventHandler Change;
	}
}
