/*
 * Describes the dispatch interface for the control's USB input call, which goes through IDispatch
 * with dispatch ID 4, so that ID must match the component's.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AVCOMMLib
{
    [Guid("DC42DB2B-9E22-497B-B4DD-D6053161F0CF")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface _DAvComm
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        short GetUsbInput(ref short buf);
    }
}
