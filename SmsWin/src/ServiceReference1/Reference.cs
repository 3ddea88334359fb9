namespace SmsWin.ServiceReference1 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReceivesmsLowLevel", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ReceivesmsLowLevelRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cUserName;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string cPassword;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public bool lReceiveAllmsg;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string cDomainName;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string cFromnumber;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string[] aBody;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string[] aMobileno;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public long[] aMessageid;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string[] aReceivedate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string[] afromnumber;
        
        public ReceivesmsLowLevelRequest() {
        }
        
        public ReceivesmsLowLevelRequest(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromnumber, string[] aBody, string[] aMobileno, long[] aMessageid, string[] aReceivedate, string[] afromnumber) {
            this.cUserName = cUserName;
            this.cPassword = cPassword;
            this.lReceiveAllmsg = lReceiveAllmsg;
            this.cDomainName = cDomainName;
            this.cFromnumber = cFromnumber;
            this.aBody = aBody;
            this.aMobileno = aMobileno;
            this.aMessageid = aMessageid;
            this.aReceivedate = aReceivedate;
            this.afromnumber = afromnumber;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReceivesmsLowLevelResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ReceivesmsLowLevelResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string[] aBody;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string[] aMobileno;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long[] aMessageid;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string[] aReceivedate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string[] afromnumber;
        
        public ReceivesmsLowLevelResponse() {
        }
        
        public ReceivesmsLowLevelResponse(string[] aBody, string[] aMobileno, long[] aMessageid, string[] aReceivedate, string[] afromnumber) {
            this.aBody = aBody;
            this.aMobileno = aMobileno;
            this.aMessageid = aMessageid;
            this.aReceivedate = aReceivedate;
            this.afromnumber = afromnumber;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendVoice", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SendVoiceRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cDomainname;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string cUsername;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string cPassword;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public byte[] bFile;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string cFilename;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int nTrySend;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string[] cTelNo;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string cSubject;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public System.DateTime m_scheduleDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string cStartTime;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string cEndTime;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public int nTypeSend;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public long nGetid;
        
        public SendVoiceRequest() {
        }
        
        public SendVoiceRequest(string cDomainname, string cUsername, string cPassword, byte[] bFile, string cFilename, int nTrySend, string[] cTelNo, string cSubject, System.DateTime m_scheduleDate, string cStartTime, string cEndTime, int nTypeSend, long nGetid) {
            this.cDomainname = cDomainname;
            this.cUsername = cUsername;
            this.cPassword = cPassword;
            this.bFile = bFile;
            this.cFilename = cFilename;
            this.nTrySend = nTrySend;
            this.cTelNo = cTelNo;
            this.cSubject = cSubject;
            this.m_scheduleDate = m_scheduleDate;
            this.cStartTime = cStartTime;
            this.cEndTime = cEndTime;
            this.nTypeSend = nTypeSend;
            this.nGetid = nGetid;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendVoiceResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SendVoiceResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string[] SendVoiceResult;
        
        public SendVoiceResponse() {
        }
        
        public SendVoiceResponse(string[] SendVoiceResult) {
            this.SendVoiceResult = SendVoiceResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendMMS", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SendMMSRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cUserName;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string cPassword;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string cBody;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string cSmsnumber;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string cGetid;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int nCMessage;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public int nTypeSent;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string m_SchedulDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string cDomainname;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string cFromNumber;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public int nSpeedsms;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public int nPeriodmin;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string cstarttime;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string cEndTime;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string title;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
        public byte[] logo;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=16)]
        public byte[] image;
        
        public SendMMSRequest() {
        }
        
        public SendMMSRequest(string cUserName, string cPassword, string cBody, string cSmsnumber, string cGetid, int nCMessage, int nTypeSent, string m_SchedulDate, string cDomainname, string cFromNumber, int nSpeedsms, int nPeriodmin, string cstarttime, string cEndTime, string title, byte[] logo, byte[] image) {
            this.cUserName = cUserName;
            this.cPassword = cPassword;
            this.cBody = cBody;
            this.cSmsnumber = cSmsnumber;
            this.cGetid = cGetid;
            this.nCMessage = nCMessage;
            this.nTypeSent = nTypeSent;
            this.m_SchedulDate = m_SchedulDate;
            this.cDomainname = cDomainname;
            this.cFromNumber = cFromNumber;
            this.nSpeedsms = nSpeedsms;
            this.nPeriodmin = nPeriodmin;
            this.cstarttime = cstarttime;
            this.cEndTime = cEndTime;
            this.title = title;
            this.logo = logo;
            this.image = image;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendMMSResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SendMMSResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string SendMMSResult;
        
        public SendMMSResponse() {
        }
        
        public SendMMSResponse(string SendMMSResult) {
            this.SendMMSResult = SendMMSResult;
        }
    }
}
