/*
 * Receives the component's OnEvent callbacks as a COM sink and forwards each code to one stored
 * handler; the provider fills in that handler and the cookie after Advise.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AVCOMMLib
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DAvCommEvents_SinkHelper : _DAvCommEvents
    {
        public _DAvCommEvents_OnEventEventHandler m_OnEventDelegate;

        public int m_dwCookie;
        public void OnEvent(short nCode)
        {
            if (m_OnEventDelegate != null)
            {
                m_OnEventDelegate(nCode);
            }
        }

        internal _DAvCommEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnEventDelegate = null;
        }
    }
}
