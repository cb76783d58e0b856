/*
 * Joins _DAvComm and the OnEvent event interface under one COM GUID, so new AvComm() creates
 * AvCommClass.
 */
using System.Runtime.InteropServices;

namespace AVCOMMLib
{
    [Guid("DC42DB2B-9E22-497B-B4DD-D6053161F0CF")]
    [CoClass(typeof(AvCommClass))]
    [ComImport]
    public interface AvComm : _DAvComm, _DAvCommEvents_Event
    {
    }
}
