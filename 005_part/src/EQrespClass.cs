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
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(13)]
		public virtual extern short setFilter(short index, short type, short fc, short gain, short q);
	}
}
