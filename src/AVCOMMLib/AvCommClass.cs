/*
 * Declares the COM-imported control class that the runtime binds to the native component, exposing
 * its USB input call and its OnEvent event source.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AVCOMMLib
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("AVCOMMLib._DAvCommEvents\0\0")]
    [Guid("52FA3357-B0B1-4FDB-9595-3409BF650194")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComImport]
    public class AvCommClass : _DAvComm, AvComm, _DAvCommEvents_Event
    {
        /// <summary>
        /// buf is passed by reference, so the component can write a value back into the caller's
        /// variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern short GetUsbInput(ref short buf);

        public virtual extern event _DAvCommEvents_OnEventEventHandler OnEvent;
    }
}
