/*
 * Wraps an ActiveX control for COM interop by declaring its IDispatch method interface and turning
 * the control's connection-point events into ordinary .NET events. A subscription made through
 * _DpwIngenicoOCXEvents_Event reaches the event provider's add_ methods. The first add looks up
 * the connection point on the control, and each add then advises a new sink helper that holds one
 * delegate. The control calls every advised sink by DispId, and each sink forwards the string only
 * if it holds the delegate for that event. Removing the last sink, or calling Dispose, unadvises
 * and releases the connection point, so a later add connects again. Every add, remove and Dispose
 * locks on the provider instance, so changes to the sink list and connection point never overlap.
 */
namespace pwIngenicoOCXLib
{

    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Dispatch-only event interface. The control raises these events
    /// by DispId, so DispIds 1 and 2 must match its type library. This GUID must stay identical to
    /// the one passed to FindConnectionPoint in Init.
    /// </summary>
    [ComImport, Guid("5FD188B8-D8C2-489A-A6F0-63FFE7C11396"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DpwIngenicoOCXEvents
    {
        /// <summary>
        /// Declarations with InternalCall and Runtime have no managed body, and COM interop
        /// supplies the call. Only the DispId and parameter types reach the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void RBA_CallbackEvent([In, MarshalAs(UnmanagedType.BStr)] string callBackData);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void DialogTransEvent([In, MarshalAs(UnmanagedType.BStr)] string responsMsg);
    }

    /// <summary>
    /// The control's events as .NET events. The runtime reads ComEventInterface, creates the
    /// provider with the control as its container, and forwards each add and remove to it.
    /// </summary>
    [ComEventInterface(typeof(_DpwIngenicoOCXEvents), typeof(_DpwIngenicoOCXEvents_EventProvider)), ComVisible(false)]
    public interface _DpwIngenicoOCXEvents_Event
    {
        /// <summary>
        /// Adding or removing a handler here goes to the matching add_ or remove_ method on the
        /// event provider.
        /// </summary>
        event _DpwIngenicoOCXEvents_RBA_CallbackEventEventHandler RBA_CallbackEvent;
        event _DpwIngenicoOCXEvents_DialogTransEventEventHandler DialogTransEvent;
    }

    /// <summary>
    /// The sink is the COM object given to Advise. Because ClassInterfaceType.None is set, COM sees
    /// only the _DpwIngenicoOCXEvents interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DpwIngenicoOCXEvents_SinkHelper : _DpwIngenicoOCXEvents
    {
        /// <summary>
        /// This is set only on sinks created by add_DialogTransEvent. Each sink has at most one of
        /// its two delegates set, and remove_ uses which one is set to tell the sinks apart.
        /// </summary>
        public _DpwIngenicoOCXEvents_DialogTransEventEventHandler m_DialogTransEventDelegate;
        /// <summary>
        /// Advise fills in this cookie, and Unadvise needs it later to detach exactly this sink.
        /// </summary>
        public int m_dwCookie;
        public _DpwIngenicoOCXEvents_RBA_CallbackEventEventHandler m_RBA_CallbackEventDelegate;

        /// <summary>
        /// The constructor is internal, so only this assembly creates sinks, and only the
        /// provider's add_ methods do so.
        /// </summary>
        internal _DpwIngenicoOCXEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_RBA_CallbackEventDelegate = null;
            this.m_DialogTransEventDelegate = null;
        }

        /// <summary>
        /// Every sink is advised on the same connection point for the whole interface, so the
        /// control calls this on every sink, including sinks registered for RBA_CallbackEvent. The
        /// null check makes only DialogTransEvent sinks forward the message. With N handlers, the
        /// control makes N calls.
        /// </summary>
        public void DialogTransEvent(string responsMsg)
        {
            if (this.m_DialogTransEventDelegate != null)
            {
                this.m_DialogTransEventDelegate(responsMsg);
            }
        }

        /// <summary>
        /// This mirrors DialogTransEvent: sinks created for the other event hold null here and
        /// ignore the call.
        /// </summary>
        public void RBA_CallbackEvent(string callBackData)
        {
            if (this.m_RBA_CallbackEventDelegate != null)
            {
                this.m_RBA_CallbackEventDelegate(callBackData);
            }
        }
    }

    internal sealed class _DpwIngenicoOCXEvents_EventProvider : _DpwIngenicoOCXEvents_Event, IDisposable
    {
        /// <summary>
        /// Holds the advised sinks in the order they were added. It is null before the first add,
        /// and null again after the last removal or after Dispose.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value means the provider is not connected. The next add_ call runs Init before
        /// advising.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;

        public _DpwIngenicoOCXEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException if the control does not implement
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Adding the same handler twice creates two sinks, so the handler runs twice for each
        /// event. Each remove_ call then detaches only one of them.
        /// </summary>
        public void add_DialogTransEvent(_DpwIngenicoOCXEvents_DialogTransEventEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // Init runs lazily under the lock, so two threads adding handlers at the same
                    // time cannot both look up the connection point.
                    Init();
                }
                _DpwIngenicoOCXEvents_SinkHelper sinkHelper = new _DpwIngenicoOCXEvents_SinkHelper();
                // Advise runs before the delegate is set. If an event arrives between the two
                // steps, the null check drops it. If Advise throws, the sink never reaches the
                // list.
                this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_DialogTransEventDelegate = handler;
                // The list lets remove_ find the sink by its delegate and lets Dispose unadvise
                // every sink by cookie.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// This works the same way as add_DialogTransEvent, except the new sink holds only the
        /// RBA_CallbackEvent delegate.
        /// </summary>
        public void add_RBA_CallbackEvent(_DpwIngenicoOCXEvents_RBA_CallbackEventEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _DpwIngenicoOCXEvents_SinkHelper sinkHelper = new _DpwIngenicoOCXEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_RBA_CallbackEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// C# can't let the public add_ and remove_ methods implement the events by name, so these
        /// explicit events call them.
        /// </summary>
        event _DpwIngenicoOCXEvents_DialogTransEventEventHandler _DpwIngenicoOCXEvents_Event.DialogTransEvent
        {
            add
            {
                this.add_DialogTransEvent(value);
            }
            remove
            {
                this.remove_DialogTransEvent(value);
            }
        }

        /// <summary>
        /// This forwards to the public add_ and remove_ methods for the callback event, in the same
        /// way as the event above.
        /// </summary>
        event _DpwIngenicoOCXEvents_RBA_CallbackEventEventHandler _DpwIngenicoOCXEvents_Event.RBA_CallbackEvent
        {
            add
            {
                this.add_RBA_CallbackEvent(value);
            }
            remove
            {
                this.remove_RBA_CallbackEvent(value);
            }
        }

        /// <summary>
        /// The runtime calls this when the control's wrapper is released. Every sink still advised
        /// is unadvised and the connection point is released, as after the last remove_ call.
        /// </summary>
        public void Dispose()
        {
            // Taking the same lock as add_ and remove_ means no sink can be added or removed while
            // the list is being unadvised.
            lock (this)
            {
                // A provider that never connected, or was already released, skips the release. A
                // second Dispose call therefore does nothing more.
                if (m_ConnectionPoint != null)
                {
                    foreach (_DpwIngenicoOCXEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // ReleaseComObject lowers the runtime wrapper's reference count on the
                    // connection point, instead of waiting for garbage collection.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only add_ methods call this, under the lock, while m_ConnectionPoint is null. The GUID
        /// must equal the Guid attribute on _DpwIngenicoOCXEvents, or the control will not find the
        /// matching connection point.
        /// </summary>
        private void Init()
        {
            Guid eventsGuid = new Guid("5FD188B8-D8C2-489A-A6F0-63FFE7C11396");
            // If the control has no such connection point, FindConnectionPoint fails and the add_
            // call that triggered it throws.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out this.m_ConnectionPoint);
            // Each reconnect starts with a new empty list, because the last removal sets the old
            // list to null.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// This searches the list from the start for the first sink whose DialogTransEvent delegate
        /// equals the handler, using delegate equality (same target and method). If no sink
        /// matches, or the provider is not connected, nothing changes.
        /// </summary>
        public void remove_DialogTransEvent(_DpwIngenicoOCXEvents_DialogTransEventEventHandler handler)
        {
            lock (this)
            {
                _DpwIngenicoOCXEvents_SinkHelper sinkHelper = null;
                if (m_aEventSinkHelpers != null)
                {
                    // The count is read before the loop. The loop breaks right after RemoveAt, so
                    // it never indexes past the shortened list.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            sinkHelper = (_DpwIngenicoOCXEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // The null check skips sinks created for RBA_CallbackEvent, which
                            // share this list.
                            if (sinkHelper.m_DialogTransEventDelegate != null
                                && sinkHelper.m_DialogTransEventDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // The count is the size before removal, so a count of 1 or less
                                // means the list is now empty. For example, with two sinks the
                                // count is 2, one sink remains, and the connection stays. With one
                                // sink the count is 1, so the connection point is released and the
                                // next add calls Init again.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            ++index;
                        } while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// This mirrors remove_DialogTransEvent, but matches on the RBA_CallbackEvent delegate.
        /// Because both kinds of sink share one list and one count, removing the last sink of
        /// either kind releases the connection.
        /// </summary>
        public void remove_RBA_CallbackEvent(_DpwIngenicoOCXEvents_RBA_CallbackEventEventHandler handler)
        {
            lock (this)
            {
                _DpwIngenicoOCXEvents_SinkHelper sinkHelper = null;
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            sinkHelper = (_DpwIngenicoOCXEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (sinkHelper.m_RBA_CallbackEventDelegate != null
                                && sinkHelper.m_RBA_CallbackEventDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            ++index;
                        } while (index < count);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Calls on this interface go through IDispatch::Invoke by DispId. The DispIds must match the
    /// control's type library, while the .NET method names play no part in dispatch.
    /// </summary>
    [ComImport, Guid("0563F43E-CDAC-40B6-A6D9-5EEF256DD316"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DpwIngenicoOCX
    {
        /// <summary>
        /// -552 is the standard DISPID_ABOUTBOX used by ActiveX controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
        void AboutBox();
        /// <summary>
        /// The int results come back from the control unchanged, and this interface does not check
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900000)]
        int Ingenico_Initialize(int param1, [In, MarshalAs(UnmanagedType.BStr)] string param2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900107)]
        int Ingenico_ENABLEAD([In, MarshalAs(UnmanagedType.BStr)] string EN);
        [DispId(8900109), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Ingenico_KEYINPUT([In, MarshalAs(UnmanagedType.BStr)] string promptNum, [In, MarshalAs(UnmanagedType.BStr)] string formatNum, [In, MarshalAs(UnmanagedType.BStr)] string displayChar, [In, MarshalAs(UnmanagedType.BStr)] string minLength, [In, MarshalAs(UnmanagedType.BStr)] string maxLength);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900300)]
        int Ingenico_SETEMV3300([In, MarshalAs(UnmanagedType.BStr)] string updateSteps, [In, MarshalAs(UnmanagedType.BStr)] string suspendSteps);
        [DispId(8900304), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Ingenico_SETEMV3304([In, MarshalAs(UnmanagedType.BStr)] string responseCode, [In, MarshalAs(UnmanagedType.BStr)] string hostCode, [In, MarshalAs(UnmanagedType.BStr)] string issuerAuthData, [In, MarshalAs(UnmanagedType.BStr)] string issuerScript1, [In, MarshalAs(UnmanagedType.BStr)] string issuerScript2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900001)]
        int Ingenico_CONNECT(int param1, [In, MarshalAs(UnmanagedType.BStr)] string connectTo);
        [DispId(8900111), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Ingenico_CONFIGURATION([In, MarshalAs(UnmanagedType.BStr)] string para1, [In, MarshalAs(UnmanagedType.BStr)] string para2, [In, MarshalAs(UnmanagedType.BStr)] string value);
        /// <summary>
        /// This is one of the few methods that returns nothing, so the caller gets no status value
        /// from the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900005)]
        void Ingenico_FireEvent([In, MarshalAs(UnmanagedType.BStr)] string para1);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900108)]
        int Ingenico_GETUNITDATA();
        [DispId(8900112), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Ingenico_GETVARIABLE([In, MarshalAs(UnmanagedType.BStr)] string varID);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900113)]
        int Ingenico_GETP2PETRACK();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900003)]
        int Ingenico_OFFLINE();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900002)]
        int Ingenico_ONLINE();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900006)]
        int Ingenico_CARDREAD([MarshalAs(UnmanagedType.BStr), In] string prompt);
        /// <summary>
        /// The string result comes back as a BSTR and is marshalled to a .NET string. The input and
        /// output formats are defined by the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8910001)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Ingenico_ProcessCardReadOCX([In, MarshalAs(UnmanagedType.BStr)] string PARAS);
        [DispId(8910002), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Ingenico_ProcessPinEntryOCX([In, MarshalAs(UnmanagedType.BStr)] string PARAS);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8910003)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Ingenico_ProcessPwCustomOCX([In, MarshalAs(UnmanagedType.BStr)] string PARAS);
        [DispId(8910000), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Ingenico_ProcessOnDemandOCX([In, MarshalAs(UnmanagedType.BStr)] string PARAS);
        [DispId(8900102), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Ingenico_PINENTRY([MarshalAs(UnmanagedType.BStr), In] string promptNumber, [MarshalAs(UnmanagedType.BStr), In] string accountNumber);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900103)]
        int Ingenico_SETEMVPARAM();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900104)]
        int Ingenico_SETTRANSTYPE([MarshalAs(UnmanagedType.BStr), In] string transType);
        [DispId(8900105), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Ingenico_SETPAYMENTTYPE([In, MarshalAs(UnmanagedType.BStr)] string forceType, [MarshalAs(UnmanagedType.BStr), In] string paymentType, [MarshalAs(UnmanagedType.BStr), In] string amount);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900106)]
        int Ingenico_SHOWAD();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900101)]
        int Ingenico_DISCONNECT();
        [DispId(8900110), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Ingenico_DISPMSG([MarshalAs(UnmanagedType.BStr), In] string prompt);
        [DispId(8900007), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Ingenico_NEWTRANSACTION();
        /// <summary>
        /// The amount travels as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900004)]
        int Ingenico_SETAMOUNT(int totalAmt);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8900100)]
        int Ingenico_SETRESPONSE([MarshalAs(UnmanagedType.BStr), In] string responseCode, [MarshalAs(UnmanagedType.BStr), In] string approvalCode, [MarshalAs(UnmanagedType.BStr), In] string prompt);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8920000)]
        int VcCom_Server_Initial();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8920001)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string VcCom_Server_Process([MarshalAs(UnmanagedType.BStr), In] string PARAS);
        [DispId(9000002), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Ocx_Init([In, MarshalAs(UnmanagedType.BStr)] string PARAS);
    }

    /// <summary>
    /// ComVisible(false) keeps these delegates out of COM. Each delegate's signature matches its
    /// event method, so a sink can pass the string straight through.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DpwIngenicoOCXEvents_RBA_CallbackEventEventHandler([In, MarshalAs(UnmanagedType.BStr)] string callBackData);

    [ComVisible(false)]
    public delegate void _DpwIngenicoOCXEvents_DialogTransEventEventHandler([In, MarshalAs(UnmanagedType.BStr)] string responsMsg);
}
