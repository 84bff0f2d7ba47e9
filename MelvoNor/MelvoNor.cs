/*
 * Bridges a COM control's dispatch methods and its ZSAlarm callback into .NET: adding a handler
 * makes the provider look up the _DBRIVOTIAEvents connection point on the wrapped object, then
 * Advise a new sink helper whose cookie and delegate it keeps in a list. When the COM object
 * raises ZSAlarm, the sink forwards the byte reference and length to that delegate. Removing a
 * handler unadvises the first sink with an equal delegate; if it was the only one (count 1), the
 * connection point is released and nulled, so the next add runs Init again. Add, remove and
 * Dispose all lock on the provider.
 */
using System;using System.Runtime.CompilerServices;using System.Runtime.InteropServices;using System.Threading;namespace MelvoNor{[TypeLibType(TypeLibTypeFlags.FHidden)][ClassInterface(ClassInterfaceType.None)]public sealed class _DBRIVOTIAEvents_SinkHelper:_DBRIVOTIAEvents{public _DBRIVOTIAEvents_ZSAlarmEventHandler m_ZSAlarmDelegate;public int m_dwCookie;public void ZSAlarm(ref byte alarmData,int dataLen){if(m_ZSAlarmDelegate!=null){m_ZSAlarmDelegate(ref alarmData,dataLen);}}internal _DBRIVOTIAEvents_SinkHelper(){m_dwCookie=0;m_ZSAlarmDelegate=null;}}internal sealed class _DBRIVOTIAEvents_EventProvider:_DBRIVOTIAEvents_Event,IDisposable{private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;private System.Collections.ArrayList m_aEventSinkHelpers;private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;private void Init(){Guid g=typeof(_DBRIVOTIAEvents).GUID;m_ConnectionPointContainer.FindConnectionPoint(ref g,out m_ConnectionPoint);m_aEventSinkHelpers=new System.Collections.ArrayList();}public event _DBRIVOTIAEvents_ZSAlarmEventHandler ZSAlarm{add{_DBRIVOTIAEvents_SinkHelper sinkHelper;Monitor.Enter(this);try{if(m_ConnectionPoint==null){Init();}sinkHelper=new _DBRIVOTIAEvents_SinkHelper();m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);sinkHelper.m_ZSAlarmDelegate=value;m_aEventSinkHelpers.Add(sinkHelper);}finally{Monitor.Exit(this);}}remove{int sinkHelperCount;int i;_DBRIVOTIAEvents_SinkHelper sinkHelper;Monitor.Enter(this);try{if(m_aEventSinkHelpers!=null){sinkHelperCount=m_aEventSinkHelpers.Count;for(i=0;i<sinkHelperCount;++i){sinkHelper=((_DBRIVOTIAEvents_SinkHelper)m_aEventSinkHelpers[i]);if(sinkHelper.m_ZSAlarmDelegate!=null&&sinkHelper.m_ZSAlarmDelegate.Equals(value)){m_aEventSinkHelpers.RemoveAt(i);m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);if(sinkHelperCount!=1){break;}Marshal.ReleaseComObject(m_ConnectionPoint);m_ConnectionPoint=null;m_aEventSinkHelpers=null;break;}}}}finally{Monitor.Exit(this);}}}public _DBRIVOTIAEvents_EventProvider(object o)
        {m_ConnectionPointContainer=(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)o;}~_DBRIVOTIAEvents_EventProvider(){Dispose();}public void Dispose()
        {
            // Unadvises the sinks still attached and releases the connection point; the finalizer
            // does the same for a provider that is never disposed.
            Monitor.Enter(this);try{if(m_ConnectionPoint!=null){foreach(_DBRIVOTIAEvents_SinkHelper sinkHelper in m_aEventSinkHelpers){m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);}Marshal.ReleaseComObject(m_ConnectionPoint);m_ConnectionPoint=null;m_aEventSinkHelpers=null;}}catch(Exception){}finally{Monitor.Exit(this);}
            // Runs after the lock is released; exceptions from Unadvise or release are caught
            // above, so this call still happens and the finalizer will not repeat the work.
            GC.SuppressFinalize(this);}}[ComVisible(false)]
    public delegate void _DBRIVOTIAEvents_ZSAlarmEventHandler(ref byte alarmData, int dataLen);
    /// <summary>
    /// Shares its Guid with _DBRIVOTIA, and the CoClass attribute lets code write new BRIVOTIA()
    /// and get a BRIVOTIAClass instance carrying both the methods and the ZSAlarm event.
    /// </summary>
    [Guid("EF4D6EE0-6C2F-4BEB-B5BC-89D9761DE18D")]
    [CoClass(typeof(BRIVOTIAClass))]
    [ComImport]
    public interface BRIVOTIA:_DBRIVOTIA,_DBRIVOTIAEvents_Event
    {
    }
    /// <summary>
    /// Ties this .NET event interface to the COM source interface and names the provider class the
    /// runtime builds, passing it the COM object, when handlers are attached.
    /// </summary>
    [ComEventInterface(typeof(_DBRIVOTIAEvents), typeof(_DBRIVOTIAEvents_EventProvider))]
    [ComVisible(false)]
    public interface _DBRIVOTIAEvents_Event
    {
        /// <summary>
        /// Handlers get a reference to the first byte of the alarm data plus its length, so they
        /// read dataLen bytes starting at that reference.
        /// </summary>
        event _DBRIVOTIAEvents_ZSAlarmEventHandler ZSAlarm;
    }
    /// <summary>
    /// The source-interface string names _DBRIVOTIAEvents by its full name, ending in the null
    /// separators the attribute expects. If that interface is renamed or moved, the string must
    /// change with it, or ZSAlarm subscriptions cannot be wired.
    /// </summary>
    [Guid("EC5726D9-DA5E-4407-8C55-5126CAD32949")][ComSourceInterfaces("MelvoNor._DBRIVOTIAEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class BRIVOTIAClass:_DBRIVOTIA,BRIVOTIA,_DBRIVOTIAEvents_Event
    {[MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(-552)]
        public virtual extern void AboutBox();
        /// <summary>
        /// These DispIds must stay identical to the ones on _DBRIVOTIA, because late-bound calls
        /// are dispatched by id, not by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(1)]
        public virtual extern void StartServer();
        /// <summary>
        /// Each extern member has no managed body; InternalCall hands the call to the runtime,
        /// which forwards it to the underlying COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(2)]
        public virtual extern void StopServer();
        /// <summary>
        /// The ref byte parameter passes the address of one byte, so callers pass ref buffer[0]
        /// with BufferLen giving how many bytes follow; the int result comes back unchanged from
        /// the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)][DispId(3)]
        public virtual extern int checkAlarmType(ref byte AlarmBuff, int BufferLen);
        /// <summary>
        /// MAC is also an address into a caller-owned buffer that the COM side writes into; how
        /// many bytes it needs is not stated here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(4)]
        public virtual extern void GetMAC(ref byte AlarmBuff, int BufferLen, ref byte MAC);
        /// <summary>
        /// Unlike GetMAC, no length accompanies AlarmBuff, so the COM side determines how far it
        /// reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(5)]
        public virtual extern void GetMACNew(ref byte AlarmBuff, ref byte MAC);
        /// <summary>
        /// UserID and IDENType are outputs, filled through their ref parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(6)]
        public virtual extern void GetOpenDoorInfo(ref byte AlarmBuff, ref int UserID, ref int IDENType);
        /// <summary>
        /// Takes a plain int rather than a byte reference, so nothing is returned through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(7)]
        public virtual extern void getMACV3(int MACAdds);
        /// <summary>
        /// Same shape as getMACV3, under a separate DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(8)]
        public virtual extern void getMACV4(int MACAdd);
        /// <summary>
        /// Takes no input and returns the COM method's int result directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(9)]
        public virtual extern int GetDevAdds();
        /// <summary>
        /// The extern event's add and remove are routed through the provider named on
        /// _DBRIVOTIAEvents_Event, not through a managed delegate field.
        /// </summary>
        public virtual extern event _DBRIVOTIAEvents_ZSAlarmEventHandler ZSAlarm;
    }[Guid("EF4D6EE0-6C2F-4BEB-B5BC-89D9761DE18D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _DBRIVOTIA
    {[MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(-552)]
        void AboutBox();
        /// <summary>
        /// Ids on this interface pair each member with its slot on BRIVOTIAClass. Keep both lists
        /// in step when adding members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(1)]
        void StartServer();
        /// <summary>
        /// Being an IDispatch interface, each call is made through Invoke using the DispId, so
        /// attribute order within a member does not matter.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        void StopServer();
        /// <summary>
        /// Same buffer convention as on the class: a reference to the first byte plus its length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(3)]
        int checkAlarmType(ref byte AlarmBuff, int BufferLen);
        /// <summary>
        /// Both byte references point into caller-allocated buffers that must stay alive for the
        /// call.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        void GetMAC(ref byte AlarmBuff, int BufferLen, ref byte MAC);
        /// <summary>
        /// Reads from AlarmBuff without an explicit length and writes into MAC.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(5)]
        void GetMACNew(ref byte AlarmBuff, ref byte MAC);
        /// <summary>
        /// Returns its results only through the two ref ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)][DispId(6)]
        void GetOpenDoorInfo(ref byte AlarmBuff, ref int UserID, ref int IDENType);
        /// <summary>
        /// Id 7 must match getMACV3 on BRIVOTIAClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(7)]
        void getMACV3(int MACAdds);
        /// <summary>
        /// Id 8 must match getMACV4 on BRIVOTIAClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(8)]
        void getMACV4(int MACAdd);
        /// <summary>
        /// Last id in the sequence; a new member would take the next unused DispId on both this
        /// interface and the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        [DispId(9)]
        int GetDevAdds();
    }[Guid("C25208EA-EE2B-4AD1-A15C-58E5C619850A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _DBRIVOTIAEvents
    {[DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.PreserveSig)]
        void ZSAlarm(ref byte alarmData, int dataLen);
    }}
