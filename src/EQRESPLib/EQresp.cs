/*
 * Joins _DEQresp and the Change event; new EQresp() creates EQrespClass.
 */
using System.Runtime.InteropServices;

namespace EQRESPLib
{
	[ComImport,
		Guid("438FF975-5B9E-4322-B063-A3B7912B2E46"),
		CoClass(typeof(EQrespClass))]
	public interface EQresp : _DEQresp, _DEQrespEvents_Event
	{
	}
}
