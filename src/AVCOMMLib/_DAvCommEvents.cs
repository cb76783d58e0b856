/*
 * Describes the outgoing event interface the component calls back on: OnEvent, with dispatch ID 1,
 * passes a short code, and the GUID selects the connection point.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AVCOMMLib
{
    [Guid("C7FE27F8-7831-441D-8569-791B79C76BDB")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface _DAvCommEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnEvent(short nCode);
    }
}
