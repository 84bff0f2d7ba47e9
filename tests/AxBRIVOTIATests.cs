/*
 * Drives the ActiveX wrapper with no hosted control. An event multicaster built on the wrapper
 * raises ZSAlarm directly, and the tests check the sender, the arguments, and that a handler's
 * change to alarmData is written back through the ref byte. Calls that need the control are
 * expected to throw InvalidActiveXStateException.
 */
namespace AxMelvoNor.Tests
{
    using System.Windows.Forms;
    using Xunit;

    public class AxBRIVOTIATests
    {
        [Fact]
        public void AlarmReachesTheHandlerWithTheControlAsSenderAndItsChangeGoesBack()
        {
            using (AxBRIVOTIA control = new AxBRIVOTIA())
            {
                object sender = null;
                byte gotData = 0;
                int gotLen = 0;
                control.ZSAlarm += (s, e) =>
                {
                    sender = s;
                    gotData = e.alarmData;
                    gotLen = e.dataLen;
                    e.alarmData = 42;
                };
                byte data = 5;
                // The length 3 differs from the data 5, so swapped arguments would fail one of the
                // asserts.
                new AxBRIVOTIAEventMulticaster(control).ZSAlarm(ref data, 3);
                Assert.Same(control, sender);
                Assert.Equal(5, gotData);
                Assert.Equal(3, gotLen);
                Assert.Equal(42, data);
            }
        }

        [Fact]
        public void AlarmWithNoHandlerIsDroppedAndLeavesTheDataAsItWas()
        {
            using (AxBRIVOTIA control = new AxBRIVOTIA())
            {
                byte data = 5;
                new AxBRIVOTIAEventMulticaster(control).ZSAlarm(ref data, 1);
                // With no handler subscribed, reaching this assert shows the call did not throw,
                // and the ref value must still be 5.
                Assert.Equal(5, data);
            }
        }

        [Fact]
        public void WithoutTheActiveXControlMethodsAndTheAboutVerbThrow()
        {
            using (AxBRIVOTIA control = new AxBRIVOTIA())
            {
                // The exception's text names the method that found no control.
                Assert.Contains("StartServer", Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.StartServer()).ToString());
                Assert.Contains("AboutBox", Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.ShowAboutBox()).ToString());
            }
        }
    }
}
