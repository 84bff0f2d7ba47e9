/*
 * Receives the COM event callbacks for a parent wrapper control, wraps each callback's arguments
 * in an event object and raises it on that parent.
 */
namespace AxMelvoNor
{
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using MelvoNor;

    [ClassInterface(ClassInterfaceType.None)]
    public class AxBRIVOTIAEventMulticaster : _DBRIVOTIAEvents
    {
        private AxBRIVOTIA parent;

        public AxBRIVOTIAEventMulticaster(AxBRIVOTIA parent)
        {
            this.parent = parent;
        }

        public virtual void ZSAlarm(ref byte alarmData, int dataLen)
        {
            _DBRIVOTIAEvents_ZSAlarmEvent e = new _DBRIVOTIAEvents_ZSAlarmEvent(alarmData, dataLen);
            this.parent.RaiseOnZSAlarm(this.parent, e);
            // Copies alarmData back from the event object so that any change a handler makes
            // reaches the COM caller through the ref parameter.
            alarmData = e.alarmData;
        }
    }
}
