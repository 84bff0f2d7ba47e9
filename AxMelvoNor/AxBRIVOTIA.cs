namespace AxMelvoNor
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Microsoft.Win32;
    
    /// <summary>
    /// The designer creates a ZSAlarm handler on double-click; the CLSID here must match the one
    /// passed to the base constructor.
    /// </summary>
    [DefaultEvent("ZSAlarm")]
    [DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{ec5726d9-da5e-4407-8c55-5126cad32949}")]
    public class AxBRIVOTIA : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Set only by AttachInterfaces and stays null until the ActiveX instance exists; every
        /// wrapper below checks it first and throws InvalidActiveXStateException instead of calling
        /// into a missing control.
        /// </summary>
        private MelvoNor._DBRIVOTIA ocx;
        private AxBRIVOTIAEventMulticaster eventMulticaster;
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        ///<summary>
        /// Event <see cref="_DBRIVOTIAEvents_ZSAlarmEventHandler"/>.
        ///</summary>
        public event _DBRIVOTIAEvents_ZSAlarmEventHandler ZSAlarm;
        
        /// <summary>
        ///   ActiveX 控件初始化
        /// </summary>
        public AxBRIVOTIA() : 
                base("ec5726d9-da5e-4407-8c55-5126cad32949")
        {
            // The designer's About verb is routed to AboutBox, which throws while the control is
            // not yet created.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }
        
        /// <summary>
        ///   AboutBox method
        /// </summary>
        public virtual void AboutBox()
        {
            if (this.ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        ///   StartServer method
        /// </summary>
        public virtual void StartServer()
        {
            if (this.ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartServer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StartServer();
        }
        
        /// <summary>
        ///   StopServer method
        /// </summary>
        public virtual void StopServer()
        {
            if (this.ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopServer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopServer();
        }
        
        /// <summary>
        ///   checkAlarmType method
        /// </summary>
        public virtual int checkAlarmType(ref byte alarmBuff, int bufferLen)
        {
            if (this.ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("checkAlarmType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The control's result is returned without checking or mapping.
            return this.ocx.checkAlarmType(ref alarmBuff, bufferLen);
        }
        
        /// <summary>
        ///   GetMAC method
        /// </summary>
        public virtual void GetMAC(ref byte alarmBuff, int bufferLen, ref byte mAC)
        {
            if (this.ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMAC", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetMAC(ref alarmBuff, bufferLen, ref mAC);
        }
        
        /// <summary>
        ///   GetMACNew method
        /// </summary>
        public virtual void GetMACNew(ref byte alarmBuff, ref byte mAC)
        {
            if (this.ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMACNew", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetMACNew(ref alarmBuff, ref mAC);
        }
        
        /// <summary>
        ///   GetOpenDoorInfo method
        /// </summary>
        public virtual void GetOpenDoorInfo(ref byte alarmBuff, ref int userID, ref int iDENType)
        {
            if (this.ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetOpenDoorInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetOpenDoorInfo(ref alarmBuff, ref userID, ref iDENType);
        }
        
        /// <summary>
        ///   getMACV3 method
        /// </summary>
        public virtual void getMACV3(int mACAdds)
        {
            if (this.ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getMACV3", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.getMACV3(mACAdds);
        }
        
        /// <summary>
        ///   getMACV4 method
        /// </summary>
        public virtual void getMACV4(int mACAdd)
        {
            if (this.ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getMACV4", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.getMACV4(mACAdd);
        }
        
        /// <summary>
        ///   GetDevAdds method
        /// </summary>
        public virtual int GetDevAdds()
        {
            if (this.ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDevAdds", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetDevAdds();
        }
        
        /// <summary>
        /// Events are subscribed through IConnectionPoint.Advise, so the multicaster must exist
        /// before the cookie is created.
        /// </summary>
        protected override void CreateSink()
        {
            // Create the event multicaster:
            //
            //   An event multicaster is used when the control exposes 
            // more than one source interface. We are going to register 
            // for events through IConnectionPoint.Advise manually - we 
            // need an object (multicaster) to pass to Advise which 
            // implements all the caller's source interface(s). 
            try
            {
                // If either step throws, cookie stays null and ZSAlarm is never raised, with no
                // error reported here.
                this.eventMulticaster = new AxBRIVOTIAEventMulticaster(this);
                // Register for the events.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(MelvoNor._DBRIVOTIAEvents));
            }
            catch (System.Exception)
            {
                // Ignore, any exceptions here should be thrown by
                // connection point code since we have already called 
                // GetOcx().
            }
        }
        
        protected override void DetachSink()
        {
            // When CreateSink failed, cookie is null and Disconnect throws; the catch absorbs that
            // so teardown still completes.
            try
            {
                // Release the connection point.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
                // Ignore
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // If GetOcx fails or returns an object without _DBRIVOTIA, the exception is
                // swallowed and ocx stays null, so the failure only shows later as
                // InvalidActiveXStateException from the first method call.
                this.ocx = (MelvoNor._DBRIVOTIA)this.GetOcx();
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Called by the multicaster for each ZSAlarm from the control; the sender passed in is
        /// forwarded unchanged.
        /// </summary>
        internal void RaiseOnZSAlarm(object sender, _DBRIVOTIAEvents_ZSAlarmEvent e)
        {
			// An alarm that arrives with no subscriber is dropped without error.
			if (this.ZSAlarm != null)
			{
				this.ZSAlarm(sender, e);
			}
		}
    }
    
    /// <summary>
    ///   属性对话框向导生成的事件信息的类 
    /// </summary>
    public class _DBRIVOTIAEvents_ZSAlarmEvent
    {
        /// <summary>
        /// The alarm data arrives as a single byte with a separate length; both are stored exactly
        /// as the control sent them.
        /// </summary>
        public byte alarmData;
        
        public int dataLen;
        
        public _DBRIVOTIAEvents_ZSAlarmEvent(byte alarmData, int dataLen)
        {
            this.alarmData = alarmData;
            this.dataLen = dataLen;
        }
    }

    /// <summary>
    ///   处理属性对话框向导生成的事件的代表 
    /// </summary>
    public delegate void _DBRIVOTIAEvents_ZSAlarmEventHandler(object sender, _DBRIVOTIAEvents_ZSAlarmEvent e);
}
