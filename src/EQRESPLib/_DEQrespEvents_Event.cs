/*
 * Gives managed code an ordinary Change event, and ComEventInterface routes its add and remove to
 * _DEQrespEvents_EventProvider.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace EQRESPLib
{
	[ComVisible(false)]
	public delegate void _DEQrespEvents_ChangeEventHandler(short nCode, int lParam);

	[ComEventInterface(typeof(_DEQrespEvents), typeof(_DEQrespEvents_EventProvider)),
		ComVisible(false)]
	public interface _DEQrespEvents_Event
	{
		event _DEQrespEvents_ChangeEventHandler Change;
	}
}
