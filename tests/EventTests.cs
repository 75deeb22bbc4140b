/*
 * Tests how handlers added and removed through the control's event interface map onto its one
 * connection point. Each test adds or removes handlers, sends commands that raise events on the
 * advised sinks, then checks the messages received, in order. WatchedControl records every
 * connection point handed out, so a test can count lookups and check that a point was released.
 */
namespace pwIngenicoOCXLib.Tests
{

    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using pwIngenicoOCXLib;
    using pwIngenicoOCXLib.Stubs;
    using Xunit;

    /// <summary>
    /// Uses the control as a caller does: its events through _DpwIngenicoOCXEvents_Event, its
    /// commands through _DpwIngenicoOCX.
    /// </summary>
    public class EventTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test starts with a fresh
        /// control and an empty list.
        /// </summary>
        private readonly WatchedControl control = new WatchedControl();
        private readonly List<string> received = new List<string>();

        /// <summary>
        /// ControlStandIn implements the events explicitly, so they can only be reached through
        /// this interface view.
        /// </summary>
        private _DpwIngenicoOCXEvents_Event Events
        {
            get
            {
                return this.control;
            }
        }

        private _DpwIngenicoOCX Ocx
        {
            get
            {
                return this.control;
            }
        }

        /// <summary>
        /// The prefix records which event delivered a message, so one list keeps the order across
        /// both events.
        /// </summary>
        private void OnDialog(string responsMsg)
        {
            this.received.Add("dialog " + responsMsg);
        }

        private void OnCallback(string callBackData)
        {
            this.received.Add("callback " + callBackData);
        }

        [Fact]
        public void DialogTransEventReachesOnlyItsHandler()
        {
            this.Events.DialogTransEvent += this.OnDialog;
            this.Events.RBA_CallbackEvent += this.OnCallback;

            Assert.Equal("card read", this.Ocx.Ingenico_ProcessCardReadOCX("card read"));
            this.Ocx.VcCom_Server_Process("server");

            // Neither command raises RBA_CallbackEvent, so the callback handler adds nothing here.
            Assert.Equal(new[] { "dialog card read", "dialog server" }, this.received);
        }

        [Fact]
        public void RBA_CallbackEventReachesOnlyItsHandler()
        {
            this.Events.DialogTransEvent += this.OnDialog;
            this.Events.RBA_CallbackEvent += this.OnCallback;

            // Ingenico_FireEvent calls only RBA_CallbackEvent on each sink, so the dialog handler
            // must stay silent.
            this.Ocx.Ingenico_FireEvent("pin entry");

            Assert.Equal(new[] { "callback pin entry" }, this.received);
        }

        [Fact]
        public void HandlerAddedTwiceIsCalledTwiceAndNeedsTwoRemovals()
        {
            this.Events.DialogTransEvent += this.OnDialog;
            this.Events.DialogTransEvent += this.OnDialog;
            // Trace: two adds mean "a" arrives twice, one removal leaves "b" arriving once, and
            // the second removal leaves "c" unheard.
            this.Ocx.Ingenico_ProcessPinEntryOCX("a");
            this.Events.DialogTransEvent -= this.OnDialog;
            this.Ocx.Ingenico_ProcessPinEntryOCX("b");
            this.Events.DialogTransEvent -= this.OnDialog;
            this.Ocx.Ingenico_ProcessPinEntryOCX("c");

            Assert.Equal(new[] { "dialog a", "dialog a", "dialog b" }, this.received);
        }

        [Fact]
        public void RemovingAnUnknownHandlerDoesNothing()
        {
            // Removing before any add must not throw.
            this.Events.RBA_CallbackEvent -= this.OnCallback;
            this.Events.DialogTransEvent -= this.OnDialog;
            this.Events.RBA_CallbackEvent += this.OnCallback;
            // The only sink was made for the other event; it is skipped, not removed.
            this.Events.DialogTransEvent -= this.OnDialog;
            // This anonymous delegate is a new instance that was never added, so removing it
            // leaves the real handler in place.
            this.Events.RBA_CallbackEvent -= delegate { };

            this.Ocx.Ingenico_FireEvent("still here");

            Assert.Equal(new[] { "callback still here" }, this.received);
        }

        [Fact]
        public void AfterTheLastRemovalNothingArrivesUntilTheNextAdd()
        {
            this.Events.DialogTransEvent += this.OnDialog;
            this.Events.RBA_CallbackEvent += this.OnCallback;
            this.Events.DialogTransEvent -= this.OnDialog;
            // With its handler gone, "one" from this command reaches no one, while the callback
            // still hears "one".
            this.Ocx.Ingenico_ProcessOnDemandOCX("one");
            this.Ocx.Ingenico_FireEvent("one");
            this.Events.RBA_CallbackEvent -= this.OnCallback;
            this.Ocx.Ingenico_ProcessOnDemandOCX("two");
            this.Ocx.Ingenico_FireEvent("two");

            // The one connection point was released (a second release answers -1 under Mono)
            // and the next add looked it up afresh.
            Assert.Equal(-1, Marshal.ReleaseComObject(Assert.Single(this.control.Points)));
            // Adding again after the last removal must look up a connection point again, which
            // makes the second entry in Points.
            this.Events.DialogTransEvent += this.OnDialog;
            this.Ocx.Ingenico_ProcessOnDemandOCX("three");

            Assert.Equal(new[] { "callback one", "dialog three" }, this.received);
            Assert.Equal(2, this.control.Points.Count);
        }

        [Fact]
        public void ReleasingTheControlDetachesEveryHandlerAndReleasesThePoint()
        {
            this.Events.DialogTransEvent += this.OnDialog;
            this.Events.RBA_CallbackEvent += this.OnCallback;
            // Release disposes the event provider, which must detach both handlers and release the
            // point without any explicit removal.
            this.control.Release();
            this.Ocx.Ingenico_ProcessOnDemandOCX("gone");
            this.Ocx.Ingenico_FireEvent("gone");

            Assert.Empty(this.received);
            Assert.Equal(-1, Marshal.ReleaseComObject(Assert.Single(this.control.Points)));
        }

        /// <summary>
        /// Keeps each connection point that the control hands out.
        /// </summary>
        private sealed class WatchedControl : ControlStandIn, IConnectionPointContainer
        {
            public readonly List<IConnectionPoint> Points = new List<IConnectionPoint>();

            /// <summary>
            /// The class declares IConnectionPointContainer again, so calls through that interface
            /// map to this method rather than the base one, and every point handed out is recorded.
            /// </summary>
            public new void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
            {
                base.FindConnectionPoint(ref riid, out ppCP);
                this.Points.Add(ppCP);
            }
        }
    }
}
