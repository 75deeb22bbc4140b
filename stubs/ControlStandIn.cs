// Stand-in for the payment terminal's ActiveX control, which runs only on Windows and drives a
// real terminal. It is not the control: it drives no terminal, answers every command with 0, and
// raises the control's two events on the sinks advised to its one connection point, so that the
// library's event plumbing runs as it would against the control.
namespace pwIngenicoOCXLib.Stubs
{

    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using pwIngenicoOCXLib;

    /// <summary>
    /// Plays the control: its dispatch interface, its connection point container, and the .NET
    /// view of its events, which the runtime gives a COM object.
    /// </summary>
    public class ControlStandIn : _DpwIngenicoOCX, _DpwIngenicoOCXEvents_Event, IConnectionPointContainer
    {
        private const int CONNECT_E_NOCONNECTION = unchecked((int) 0x80040200);
        private readonly EventPoint m_EventPoint = new EventPoint();
        private _DpwIngenicoOCXEvents_Event m_EventProvider;

        /// <summary>
        /// Does what the runtime does for a COM object: creates the provider that the
        /// ComEventInterface attribute names, with this control as its container.
        /// </summary>
        private _DpwIngenicoOCXEvents_Event EventProvider
        {
            get
            {
                if (this.m_EventProvider == null)
                {
                    ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute) Attribute.GetCustomAttribute(
                        typeof(_DpwIngenicoOCXEvents_Event), typeof(ComEventInterfaceAttribute));
                    this.m_EventProvider = (_DpwIngenicoOCXEvents_Event) Activator.CreateInstance(attribute.EventProvider,
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
                }
                return this.m_EventProvider;
            }
        }

        event _DpwIngenicoOCXEvents_DialogTransEventEventHandler _DpwIngenicoOCXEvents_Event.DialogTransEvent
        {
            add
            {
                this.EventProvider.DialogTransEvent += value;
            }
            remove
            {
                this.EventProvider.DialogTransEvent -= value;
            }
        }

        event _DpwIngenicoOCXEvents_RBA_CallbackEventEventHandler _DpwIngenicoOCXEvents_Event.RBA_CallbackEvent
        {
            add
            {
                this.EventProvider.RBA_CallbackEvent += value;
            }
            remove
            {
                this.EventProvider.RBA_CallbackEvent -= value;
            }
        }

        /// <summary>
        /// Does what the runtime does when the caller releases the control's wrapper: disposes the
        /// provider that it made.
        /// </summary>
        public void Release()
        {
            IDisposable provider = this.m_EventProvider as IDisposable;
            this.m_EventProvider = null;
            if (provider != null)
            {
                provider.Dispose();
            }
        }

        /// <summary>
        /// Answers only for the event interface, and hands the point out as a COM object, as the
        /// control does, so that Marshal.ReleaseComObject accepts it.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_DpwIngenicoOCXEvents).GUID)
            {
                throw new COMException("No connection point for this interface", CONNECT_E_NOCONNECTION);
            }
            IntPtr unknown = Marshal.GetIUnknownForObject(this.m_EventPoint);
            try
            {
                ppCP = (IConnectionPoint) Marshal.GetTypedObjectForIUnknown(unknown, typeof(EventPointObject));
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void AboutBox()
        {
        }

        public int Ingenico_Initialize(int param1, string param2)
        {
            return 0;
        }

        public int Ingenico_ENABLEAD(string EN)
        {
            return 0;
        }

        public int Ingenico_KEYINPUT(string promptNum, string formatNum, string displayChar, string minLength, string maxLength)
        {
            return 0;
        }

        public int Ingenico_SETEMV3300(string updateSteps, string suspendSteps)
        {
            return 0;
        }

        public int Ingenico_SETEMV3304(string responseCode, string hostCode, string issuerAuthData, string issuerScript1, string issuerScript2)
        {
            return 0;
        }

        public int Ingenico_CONNECT(int param1, string connectTo)
        {
            return 0;
        }

        public int Ingenico_CONFIGURATION(string para1, string para2, string value)
        {
            return 0;
        }

        public void Ingenico_FireEvent(string para1)
        {
            foreach (_DpwIngenicoOCXEvents sink in this.m_EventPoint.Sinks())
            {
                sink.RBA_CallbackEvent(para1);
            }
        }

        public int Ingenico_GETUNITDATA()
        {
            return 0;
        }

        public int Ingenico_GETVARIABLE(string varID)
        {
            return 0;
        }

        public int Ingenico_GETP2PETRACK()
        {
            return 0;
        }

        public int Ingenico_OFFLINE()
        {
            return 0;
        }

        public int Ingenico_ONLINE()
        {
            return 0;
        }

        public int Ingenico_CARDREAD(string prompt)
        {
            return 0;
        }

        public string Ingenico_ProcessCardReadOCX(string PARAS)
        {
            return this.RaiseDialogTransEvent(PARAS);
        }

        public string Ingenico_ProcessPinEntryOCX(string PARAS)
        {
            return this.RaiseDialogTransEvent(PARAS);
        }

        public string Ingenico_ProcessPwCustomOCX(string PARAS)
        {
            return this.RaiseDialogTransEvent(PARAS);
        }

        public string Ingenico_ProcessOnDemandOCX(string PARAS)
        {
            return this.RaiseDialogTransEvent(PARAS);
        }

        public int Ingenico_PINENTRY(string promptNumber, string accountNumber)
        {
            return 0;
        }

        public int Ingenico_SETEMVPARAM()
        {
            return 0;
        }

        public int Ingenico_SETTRANSTYPE(string transType)
        {
            return 0;
        }

        public int Ingenico_SETPAYMENTTYPE(string forceType, string paymentType, string amount)
        {
            return 0;
        }

        public int Ingenico_SHOWAD()
        {
            return 0;
        }

        public int Ingenico_DISCONNECT()
        {
            return 0;
        }

        public int Ingenico_DISPMSG(string prompt)
        {
            return 0;
        }

        public int Ingenico_NEWTRANSACTION()
        {
            return 0;
        }

        public int Ingenico_SETAMOUNT(int totalAmt)
        {
            return 0;
        }

        public int Ingenico_SETRESPONSE(string responseCode, string approvalCode, string prompt)
        {
            return 0;
        }

        public int VcCom_Server_Initial()
        {
            return 0;
        }

        public string VcCom_Server_Process(string PARAS)
        {
            return this.RaiseDialogTransEvent(PARAS);
        }

        public void Ocx_Init(string PARAS)
        {
        }

        /// <summary>
        /// Raises DialogTransEvent on every advised sink, through the event interface as the
        /// control does, and returns the message.
        /// </summary>
        private string RaiseDialogTransEvent(string PARAS)
        {
            foreach (_DpwIngenicoOCXEvents sink in this.m_EventPoint.Sinks())
            {
                sink.DialogTransEvent(PARAS);
            }
            return PARAS;
        }

        /// <summary>
        /// The one connection point: keeps each advised sink under its own cookie.
        /// </summary>
        private sealed class EventPoint : IConnectionPoint
        {
            private readonly Dictionary<int, object> m_Sinks = new Dictionary<int, object>();
            private int m_LastCookie;

            /// <summary>
            /// A copy, so that a handler may add or remove handlers while an event is raised.
            /// </summary>
            public List<object> Sinks()
            {
                return new List<object>(this.m_Sinks.Values);
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = ++this.m_LastCookie;
                this.m_Sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                this.m_Sinks.Remove(dwCookie);
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                throw new NotImplementedException();
            }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                throw new NotImplementedException();
            }

            public void EnumConnections(out IEnumConnections ppEnum)
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// An empty COM class, only to wrap the connection point as a COM object.
        /// </summary>
        [ComImport, Guid("6F493279-15EE-4484-AF58-1D7BF8AA8948")]
        private class EventPointObject
        {
        }
    }
}
