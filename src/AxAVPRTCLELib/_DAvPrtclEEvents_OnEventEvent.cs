/*
 * Defines the handler delegate and the argument class carrying the control's OnEvent code to
 * subscribers.
 */
namespace AxAVPRTCLELib
{
    public delegate void _DAvPrtclEEvents_OnEventEventHandler(object sender, _DAvPrtclEEvents_OnEventEvent e);

    public class _DAvPrtclEEvents_OnEventEvent
    {

        public short nCode;

        public _DAvPrtclEEvents_OnEventEvent(short nCode)
        {
            this.nCode = nCode;
        }
    }
}
