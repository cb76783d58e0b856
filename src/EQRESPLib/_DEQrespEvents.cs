/*
 * Declares the outgoing dispatch interface the COM object calls back on, with Change (DispId 1)
 * carrying nCode and lParam.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace EQRESPLib
{
	[ComImport,
		Guid("8CBEECD2-5A9D-4AC3-A45C-5C985B49913A"),
		InterfaceType(ComInterfaceType.InterfaceIsIDispatch),
		TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DEQrespEvents
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
			DispId(1)]
		void Change(short nCode, int lParam);
	}
}
