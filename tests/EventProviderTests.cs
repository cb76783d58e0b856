using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Stubs;
using Xunit;

// Each control's event provider, made as the runtime makes it when a handler is added to the COM
// object, on a stand-in connection point for the control's event interface.
public class EventProviderTests
{
    static TEvents Provider<TEvents>(out StandInConnectionPoint cp)
    {
        var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(TEvents), typeof(ComEventInterfaceAttribute));
        cp = new StandInConnectionPoint(attribute.SourceInterface.GUID);
        return (TEvents)Activator.CreateInstance(attribute.EventProvider, cp);
    }

    // Fires the event through every advised sink, as the control does.
    static void Fire<TSink>(StandInConnectionPoint cp, Action<TSink> fire)
    {
        // Sorting by cookie makes the first-added handler fire first, so the tests expect "a"
        // before "b". ToList takes a snapshot, so a sink removed during firing doesn't break the
        // loop.
        foreach (var sink in cp.Sinks.OrderBy(s => s.Key).ToList())
            fire((TSink)sink.Value);
    }

    // Adds a handler to a provider that nothing holds afterwards, and lets the collector finalize it.
    [MethodImpl(MethodImplOptions.NoInlining)]
    static StandInConnectionPoint Abandon<TEvents>(Action<TEvents> add)
    {
        add(Provider<TEvents>(out var cp));
        return cp;
    }

    static void Collect()
    {
        GC.Collect();
        // Waiting for finalizers means the provider's ReleaseConnections has run before the
        // asserts look at Sinks.
        GC.WaitForPendingFinalizers();
    }

    [Fact]
    public void AveqChangeReachesHandlersUntilRemoved()
    {
        var events = Provider<AVEQLib._DAVEQEvents_Event>(out var cp);
        var got = new List<string>();
        AVEQLib._DAVEQEvents_ChangeEventHandler a = (n, l) => got.Add("a" + n + "," + l);
        AVEQLib._DAVEQEvents_ChangeEventHandler b = (n, l) => got.Add("b" + n + "," + l);
        events.Change += a;
        events.Change += b;
        // Two sinks receive the call, one per handler, with the same arguments.
        Fire<AVEQLib._DAVEQEvents>(cp, s => s.Change(3, 70000));
        Assert.Equal(new[] { "a3,70000", "b3,70000" }, got);

        events.Change -= a;
        Assert.Equal(new[] { 2 }, cp.Sinks.Keys);
        Fire<AVEQLib._DAVEQEvents>(cp, s => s.Change(4, -1));
        Assert.Equal(new[] { "a3,70000", "b3,70000", "b4,-1" }, got);

        ((IDisposable)events).Dispose();
        // Dispose unadvises the remaining sink.
        Assert.Empty(cp.Sinks);

        var abandoned = Abandon<AVEQLib._DAVEQEvents_Event>(x => x.Change += a);
        Collect();
        Assert.Empty(abandoned.Sinks);
    }

    [Fact]
    public void EqrespChangeReachesHandlersUntilRemoved()
    {
        var events = Provider<EQRESPLib._DEQrespEvents_Event>(out var cp);
        var got = new List<string>();
        EQRESPLib._DEQrespEvents_ChangeEventHandler a = (n, l) => got.Add("a" + n + "," + l);
        EQRESPLib._DEQrespEvents_ChangeEventHandler b = (n, l) => got.Add("b" + n + "," + l);
        events.Change += a;
        events.Change += b;
        Fire<EQRESPLib._DEQrespEvents>(cp, s => s.Change(1, 123456));
        Assert.Equal(new[] { "a1,123456", "b1,123456" }, got);

        events.Change -= b;
        // Here b is removed instead, so cookie 1, a's, is the one left.
        Assert.Equal(new[] { 1 }, cp.Sinks.Keys);
        Fire<EQRESPLib._DEQrespEvents>(cp, s => s.Change(2, 0));
        Assert.Equal(new[] { "a1,123456", "b1,123456", "a2,0" }, got);

        ((IDisposable)events).Dispose();
        Assert.Empty(cp.Sinks);

        var abandoned = Abandon<EQRESPLib._DEQrespEvents_Event>(x => x.Change += a);
        Collect();
        Assert.Empty(abandoned.Sinks);
    }

    [Fact]
    public void AvcommOnEventReachesHandlersUntilRemoved()
    {
        var events = Provider<AVCOMMLib._DAvCommEvents_Event>(out var cp);
        var got = new List<string>();
        AVCOMMLib._DAvCommEvents_OnEventEventHandler a = n => got.Add("a" + n);
        AVCOMMLib._DAvCommEvents_OnEventEventHandler b = n => got.Add("b" + n);
        events.OnEvent += a;
        events.OnEvent += b;
        Fire<AVCOMMLib._DAvCommEvents>(cp, s => s.OnEvent(7));
        Assert.Equal(new[] { "a7", "b7" }, got);

        events.OnEvent -= a;
        Assert.Equal(new[] { 2 }, cp.Sinks.Keys);
        Fire<AVCOMMLib._DAvCommEvents>(cp, s => s.OnEvent(8));
        Assert.Equal(new[] { "a7", "b7", "b8" }, got);

        ((IDisposable)events).Dispose();
        Assert.Empty(cp.Sinks);

        var abandoned = Abandon<AVCOMMLib._DAvCommEvents_Event>(x => x.OnEvent += a);
        Collect();
        Assert.Empty(abandoned.Sinks);
    }

    [Fact]
    public void AvprtcleOnEventReachesHandlersUntilRemoved()
    {
        var events = Provider<AVPRTCLELib._DAvPrtclEEvents_Event>(out var cp);
        var got = new List<string>();
        AVPRTCLELib._DAvPrtclEEvents_OnEventEventHandler a = n => got.Add("a" + n);
        AVPRTCLELib._DAvPrtclEEvents_OnEventEventHandler b = n => got.Add("b" + n);
        events.OnEvent += a;
        events.OnEvent += b;
        Fire<AVPRTCLELib._DAvPrtclEEvents>(cp, s => s.OnEvent(-5));
        Assert.Equal(new[] { "a-5", "b-5" }, got);

        events.OnEvent -= a;
        Assert.Equal(new[] { 2 }, cp.Sinks.Keys);
        Fire<AVPRTCLELib._DAvPrtclEEvents>(cp, s => s.OnEvent(6));
        Assert.Equal(new[] { "a-5", "b-5", "b6" }, got);

        ((IDisposable)events).Dispose();
        // Unlike the other tests, this one has no abandon-and-collect step.
        Assert.Empty(cp.Sinks);
    }
}
