/*
 * Describes the control's dispatch-only interface. Because it is InterfaceIsIDispatch, every call
 * goes through IDispatch by the DispId on each member, so those DispIds must match EQrespClass and
 * the COM object rather than the declaration order. FHidden marks it hidden from type browsers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace EQRESPLib
{
	[ComImport,
		Guid("438FF975-5B9E-4322-B063-A3B7912B2E46"),
		InterfaceType(ComInterfaceType.InterfaceIsIDispatch),
		TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	public interface _DEQresp
	{
		[DispId(1)]
		short Filters { get; set; }
		[DispId(2)]
		short FltNums { get; set; }
		[DispId(3)]
		uint fillColor { get; set; }
		[DispId(4)]
		uint forColor { get; set; }
		[DispId(5)]
		short isSubwoof { get; set; }
		[DispId(6)]
		uint rspColor { get; set; }
		[DispId(7)]
		short FltNo { get; set; }
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(8)]
		short calResponse();
		/// <summary>
		/// No managed range check is made on index before the call is dispatched.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(9)]
		short getFreq(short index);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(10)]
		short getQ(short index);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(11)]
		short getGain(short index);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(12)]
		short getType(short index);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(13)]
		short setFilter(short index, short type, short fc, short gain, short q);
	}
}
