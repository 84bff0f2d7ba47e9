/*
 * Builds the event provider named by ComEventInterfaceAttribute on _DBRIVOTIAEvents_Event through
 * reflection, over a fake connection point container. FakeConnectionPoint records the interface id
 * it is asked for and hands out cookies from 1 upward. It keeps each advised sink under its cookie
 * and calls ZSAlarm on every stored sink when Raise runs. The test checks that each added handler
 * gets its own sink, that removing one unadvises only its cookie, and that disposing the provider
 * unadvises the rest.
 */
namespace MelvoNor.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using Xunit;

    public class EventProviderTests
    {
        // A managed connection point in place of the COM object's: it keeps the advised sinks by
        // cookie and raises an alarm on each of them.
        private class FakeConnectionPoint : IConnectionPoint, IConnectionPointContainer
        {
            public Guid asked;
            public readonly SortedDictionary<int, object> sinks = new SortedDictionary<int, object>();
            public readonly List<int> unadvised = new List<int>();
            private int nextCookie = 1;

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
            {
                this.asked = riid;
                ppCP = this;
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                // With the post-increment, the first Advise gets cookie 1 and the second gets 2.
                pdwCookie = this.nextCookie++;
                this.sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                this.unadvised.Add(dwCookie);
                this.sinks.Remove(dwCookie);
            }

            public void Raise(byte data, int len)
            {
                // The same local data is passed by ref to each sink in turn, so a sink that
                // changes it changes what the next sink sees.
                foreach (object sink in this.sinks.Values)
                {
                    ((_DBRIVOTIAEvents)sink).ZSAlarm(ref data, len);
                }
            }

            /// <summary>
            /// These members throw NotSupportedException, so any call the provider made to one of
            /// them would surface as a test failure.
            /// </summary>
            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
            public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
            public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
        }

        [Fact]
        public void ProviderAdvisesASinkPerHandlerUnadvisesOnlyTheRemovedOneAndTheRestOnDispose()
        {
            ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
                typeof(_DBRIVOTIAEvents_Event), typeof(ComEventInterfaceAttribute));
            Assert.Equal(typeof(_DBRIVOTIAEvents), attribute.SourceInterface);
            FakeConnectionPoint point = new FakeConnectionPoint();
            // The fake is passed as the provider's constructor argument, so the provider looks up
            // its connection point there.
            _DBRIVOTIAEvents_Event events = (_DBRIVOTIAEvents_Event)Activator.CreateInstance(attribute.EventProvider, point);
            List<string> first = new List<string>();
            List<string> second = new List<string>();
            _DBRIVOTIAEvents_ZSAlarmEventHandler h1 = (ref byte data, int len) => first.Add(data + "/" + len);
            _DBRIVOTIAEvents_ZSAlarmEventHandler h2 = (ref byte data, int len) => second.Add(data + "/" + len);

            events.ZSAlarm += h1;
            // The first subscription makes the provider call FindConnectionPoint with the source
            // interface's GUID, which the fake stored in asked.
            Assert.Equal(new Guid("C25208EA-EE2B-4AD1-A15C-58E5C619850A"), point.asked);
            events.ZSAlarm += h2;
            Assert.Equal(new[] { 1, 2 }, point.sinks.Keys);
            // Both sinks are advised, so both h1 and h2 record "7/1".
            point.Raise(7, 1);

            events.ZSAlarm -= h1;
            // Removing h1 unadvises cookie 1 only, and sink 2 stays, so Raise(9, 4) reaches h2
            // alone.
            Assert.Equal(new[] { 1 }, point.unadvised);
            point.Raise(9, 4);

            Assert.Equal(new[] { "7/1" }, first);
            Assert.Equal(new[] { "7/1", "9/4" }, second);

            // Disposing the provider with a handler still subscribed unadvises its sink too.
            ((IDisposable)events).Dispose();
            // Dispose adds cookie 2, the sink still held for h2, to the unadvised list.
            Assert.Equal(new[] { 1, 2 }, point.unadvised);
        }
    }
}
