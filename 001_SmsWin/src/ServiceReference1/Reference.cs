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
}
