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
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(8)]
		short calResponse();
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
