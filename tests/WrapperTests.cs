/*
 * Tests the AxEQresp and AxAvPrtclE Windows Forms wrappers with no control attached. An event
 * multicaster built on a wrapper raises the wrapper's event with the wrapper as sender, and the
 * codes arrive in the event object. Calling a method or setting a property without the control
 * throws AxHost.InvalidActiveXStateException naming that member.
 */
using System.Drawing;
using System.Windows.Forms;
using AxAVPRTCLELib;
using AxEQRESPLib;
using Xunit;

// The Windows Forms wrappers with no ActiveX control attached, as under Mono, where AxHost can't host one.
public class WrapperTests
{
    [Fact]
    public void AxEqrespRaisesChangeWithItselfAsSender()
    {
        using (var ax = new AxEQresp())
        {
            object sender = null;
            _DEQrespEvents_ChangeEvent got = null;
            ax.Change += (s, e) => { sender = s; got = e; };
            // Calling the multicaster directly takes the place of the control firing Change.
            new AxEQrespEventMulticaster(ax).Change(2, 4000);
            Assert.Same(ax, sender);
            // The two Change arguments arrive as nCode and lParam on the event object.
            Assert.Equal(2, got.nCode);
            Assert.Equal(4000, got.lParam);
        }
    }

    [Fact]
    public void AxEqrespMembersNeedTheControl()
    {
        using (var ax = new AxEQresp())
        {
            var e = Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.calResponse());
            Assert.Contains("calResponse", e.ToString());
            // A property setter is checked the same way as a method.
            e = Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.fillColor = Color.Red);
            Assert.Contains("fillColor", e.ToString());
        }
    }

    [Fact]
    public void AxAvprtcleRaisesOnEventWithItselfAsSender()
    {
        using (var ax = new AxAvPrtclE())
        {
            object sender = null;
            _DAvPrtclEEvents_OnEventEvent got = null;
            ax.OnEvent += (s, e) => { sender = s; got = e; };
            // A negative or positive code passes through unchanged; 9 is read back as nCode.
            new AxAvPrtclEEventMulticaster(ax).OnEvent(9);
            Assert.Same(ax, sender);
            Assert.Equal(9, got.nCode);
        }
    }

    [Fact]
    public void AxAvprtcleMembersNeedTheControl()
    {
        using (var ax = new AxAvPrtclE())
        {
            short buf = 1;
            // SetInputData takes its buffer by ref, so a local is needed even though the call is
            // expected to throw.
            var e = Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.SetInputData(ref buf, 1));
            Assert.Contains("SetInputData", e.ToString());
            e = Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.Open = true);
            Assert.Contains("Open", e.ToString());
        }
    }
}
