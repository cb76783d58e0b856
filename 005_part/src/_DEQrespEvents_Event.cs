using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace EQRESPLib
{
	[ComVisible(false)]
	public delegate void _DEQrespEvents_ChangeEventHandler(short nCode, int lParam);
}
