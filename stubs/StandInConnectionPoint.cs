// Stand-in for an ActiveX control's event source: the connection point container of the
// control and its connection point for one event interface. The native controls need Windows
// and COM, which this machine lacks; the tests compile this class in, the library does not.
// A test fires an event as the control would, by calling each sink in Sinks.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Stubs
{
    public sealed class StandInConnectionPoint : IConnectionPointContainer, IConnectionPoint
    {
        const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

        readonly Guid iid;
        int lastCookie;

        public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();

        public StandInConnectionPoint(Guid iid)
        {
            this.iid = iid;
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != iid)
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            Sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!Sinks.Remove(dwCookie))
                throw new COMException("No connection for cookie " + dwCookie, CONNECT_E_NOCONNECTION);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
        public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
    }
}
