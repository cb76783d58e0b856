/*
 * Implements _DEQrespEvents so the connection point can call it, and forwards each Change to one
 * managed delegate; m_dwCookie holds its Advise cookie.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace EQRESPLib
{
	[ClassInterface(ClassInterfaceType.None),
		TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _DEQrespEvents_SinkHelper : _DEQrespEvents
	{
		public int m_dwCookie;
		public _DEQrespEvents_ChangeEventHandler m_ChangeDelegate;

		public void Change(short nCode, int lParam)
		{
			// The delegate is assigned only after Advise, so a callback that arrives before then
			// is dropped.
			if (m_ChangeDelegate != null)
				m_ChangeDelegate(nCode, lParam);
		}

		internal _DEQrespEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_ChangeDelegate = null;
		}
	}
}
