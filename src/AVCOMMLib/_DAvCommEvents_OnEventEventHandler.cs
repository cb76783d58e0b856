/*
 * Managed handler signature that receives the short event code from OnEvent.
 */
using System.Runtime.InteropServices;

namespace AVCOMMLib
{
    [ComVisible(false)]
    public delegate void _DAvCommEvents_OnEventEventHandler(short nCode);
}
