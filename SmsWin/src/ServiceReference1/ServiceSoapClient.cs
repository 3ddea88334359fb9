namespace SmsWin.ServiceReference1 {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceSoapClient : System.ServiceModel.ClientBase<SmsWin.ServiceReference1.ServiceSoap>, SmsWin.ServiceReference1.ServiceSoap {
        
        public ServiceSoapClient() {
        }
        
        public ServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public long[] getMessageIds1to1(string cUserName, string cPassword, string cDomainname, long[] nCustomerid) {
            return base.Channel.getMessageIds1to1(cUserName, cPassword, cDomainname, nCustomerid);
        }
        
        public System.Threading.Tasks.Task<long[]> getMessageIds1to1Async(string cUserName, string cPassword, string cDomainname, long[] nCustomerid) {
            return base.Channel.getMessageIds1to1Async(cUserName, cPassword, cDomainname, nCustomerid);
        }
        
        public void CheckValidMobileAll(string cCommand) {
            base.Channel.CheckValidMobileAll(cCommand);
        }
        
        public System.Threading.Tasks.Task CheckValidMobileAllAsync(string cCommand) {
            return base.Channel.CheckValidMobileAllAsync(cCommand);
        }
        
        public void getmsgmagfa() {
            base.Channel.getmsgmagfa();
        }
        
        public System.Threading.Tasks.Task getmsgmagfaAsync() {
            return base.Channel.getmsgmagfaAsync();
        }
        
        public string SmsSentToServer(int naccountUsesid) {
            return base.Channel.SmsSentToServer(naccountUsesid);
        }
        
        public System.Threading.Tasks.Task<string> SmsSentToServerAsync(int naccountUsesid) {
            return base.Channel.SmsSentToServerAsync(naccountUsesid);
        }
        
        public string SmsSentToServer1To1(int naccountid, string cServerName) {
            return base.Channel.SmsSentToServer1To1(naccountid, cServerName);
        }
        
        public System.Threading.Tasks.Task<string> SmsSentToServer1To1Async(int naccountid, string cServerName) {
            return base.Channel.SmsSentToServer1To1Async(naccountid, cServerName);
        }
        
        public string ShowError(string cErrorCode, string cLanShow) {
            return base.Channel.ShowError(cErrorCode, cLanShow);
        }
        
        public System.Threading.Tasks.Task<string> ShowErrorAsync(string cErrorCode, string cLanShow) {
            return base.Channel.ShowErrorAsync(cErrorCode, cLanShow);
        }
        
        public int GetMessageLength(string cBody) {
            return base.Channel.GetMessageLength(cBody);
        }
        
        public System.Threading.Tasks.Task<int> GetMessageLengthAsync(string cBody) {
            return base.Channel.GetMessageLengthAsync(cBody);
        }
        
        public int GetUnicodeMessage(string cBody) {
            return base.Channel.GetUnicodeMessage(cBody);
        }
        
        public System.Threading.Tasks.Task<int> GetUnicodeMessageAsync(string cBody) {
            return base.Channel.GetUnicodeMessageAsync(cBody);
        }
        
        public string GetSms(string cFrom, string cTo, string cText, string cEnterRed_Date, string cStatus, string cMessageId, string cCommand, string cgsmid) {
            return base.Channel.GetSms(cFrom, cTo, cText, cEnterRed_Date, cStatus, cMessageId, cCommand, cgsmid);
        }
        
        public System.Threading.Tasks.Task<string> GetSmsAsync(string cFrom, string cTo, string cText, string cEnterRed_Date, string cStatus, string cMessageId, string cCommand, string cgsmid) {
            return base.Channel.GetSmsAsync(cFrom, cTo, cText, cEnterRed_Date, cStatus, cMessageId, cCommand, cgsmid);
        }
        
        public void SendtraffictoUser(long nAccountusesid, string cUserid) {
            base.Channel.SendtraffictoUser(nAccountusesid, cUserid);
        }
        
        public System.Threading.Tasks.Task SendtraffictoUserAsync(long nAccountusesid, string cUserid) {
            return base.Channel.SendtraffictoUserAsync(nAccountusesid, cUserid);
        }
        
        public void SendRecTocustomer(string cCommand) {
            base.Channel.SendRecTocustomer(cCommand);
        }
        
        public System.Threading.Tasks.Task SendRecTocustomerAsync(string cCommand) {
            return base.Channel.SendRecTocustomerAsync(cCommand);
        }
        
        public void Sendtoc1Customer(string cAccountid) {
            base.Channel.Sendtoc1Customer(cAccountid);
        }
        
        public System.Threading.Tasks.Task Sendtoc1CustomerAsync(string cAccountid) {
            return base.Channel.Sendtoc1CustomerAsync(cAccountid);
        }
        
        public void Getsms80(string cCommand) {
            base.Channel.Getsms80(cCommand);
        }
        
        public System.Threading.Tasks.Task Getsms80Async(string cCommand) {
            return base.Channel.Getsms80Async(cCommand);
        }
        
        public void SendDeltoCustomer(string cCommand) {
            base.Channel.SendDeltoCustomer(cCommand);
        }
        
        public System.Threading.Tasks.Task SendDeltoCustomerAsync(string cCommand) {
            return base.Channel.SendDeltoCustomerAsync(cCommand);
        }
        
        public void SendTocus1MobUses(string cAccountid) {
            base.Channel.SendTocus1MobUses(cAccountid);
        }
        
        public System.Threading.Tasks.Task SendTocus1MobUsesAsync(string cAccountid) {
            return base.Channel.SendTocus1MobUsesAsync(cAccountid);
        }
        
        public void SendToCus1bulkDel(string cAccountid) {
            base.Channel.SendToCus1bulkDel(cAccountid);
        }
        
        public System.Threading.Tasks.Task SendToCus1bulkDelAsync(string cAccountid) {
            return base.Channel.SendToCus1bulkDelAsync(cAccountid);
        }
        
        public long[] mehrafrazDelivery(string cCommand, string cFormatSms, long[] asid, int[] nsmsstatus, string[] adate) {
            return base.Channel.mehrafrazDelivery(cCommand, cFormatSms, asid, nsmsstatus, adate);
        }
        
        public System.Threading.Tasks.Task<long[]> mehrafrazDeliveryAsync(string cCommand, string cFormatSms, long[] asid, int[] nsmsstatus, string[] adate) {
            return base.Channel.mehrafrazDeliveryAsync(cCommand, cFormatSms, asid, nsmsstatus, adate);
        }
        
        public void DeliveryEvent80(string cCommand, bool lDeligate) {
            base.Channel.DeliveryEvent80(cCommand, lDeligate);
        }
        
        public System.Threading.Tasks.Task DeliveryEvent80Async(string cCommand, bool lDeligate) {
            return base.Channel.DeliveryEvent80Async(cCommand, lDeligate);
        }
        
        public string SendFax(string cUserName, string cPassword, string cDomainname, string cFaxselect, string cFaxnumber, string cMobileno, string m_SchedulDate) {
            return base.Channel.SendFax(cUserName, cPassword, cDomainname, cFaxselect, cFaxnumber, cMobileno, m_SchedulDate);
        }
        
        public System.Threading.Tasks.Task<string> SendFaxAsync(string cUserName, string cPassword, string cDomainname, string cFaxselect, string cFaxnumber, string cMobileno, string m_SchedulDate) {
            return base.Channel.SendFaxAsync(cUserName, cPassword, cDomainname, cFaxselect, cFaxnumber, cMobileno, m_SchedulDate);
        }
        
        public void AutoFax(int nAccountusesid) {
            base.Channel.AutoFax(nAccountusesid);
        }
        
        public System.Threading.Tasks.Task AutoFaxAsync(int nAccountusesid) {
            return base.Channel.AutoFaxAsync(nAccountusesid);
        }
        
        public void FaxTransaction(int nFaxUsesid) {
            base.Channel.FaxTransaction(nFaxUsesid);
        }
        
        public System.Threading.Tasks.Task FaxTransactionAsync(int nFaxUsesid) {
            return base.Channel.FaxTransactionAsync(nFaxUsesid);
        }
        
        public bool datagather(int naccountusesid, bool lsms) {
            return base.Channel.datagather(naccountusesid, lsms);
        }
        
        public System.Threading.Tasks.Task<bool> datagatherAsync(int naccountusesid, bool lsms) {
            return base.Channel.datagatherAsync(naccountusesid, lsms);
        }
        
        public string Matchgraph(string cDomainname, string cUsername, string cpassword, int nmatchid) {
            return base.Channel.Matchgraph(cDomainname, cUsername, cpassword, nmatchid);
        }
        
        public System.Threading.Tasks.Task<string> MatchgraphAsync(string cDomainname, string cUsername, string cpassword, int nmatchid) {
            return base.Channel.MatchgraphAsync(cDomainname, cUsername, cpassword, nmatchid);
        }
        
        public bool Match(long naccountusesid) {
            return base.Channel.Match(naccountusesid);
        }
        
        public System.Threading.Tasks.Task<bool> MatchAsync(long naccountusesid) {
            return base.Channel.MatchAsync(naccountusesid);
        }
        
        public void Getdelivery1To1(string cCommand, int nTypesms) {
            base.Channel.Getdelivery1To1(cCommand, nTypesms);
        }
        
        public System.Threading.Tasks.Task Getdelivery1To1Async(string cCommand, int nTypesms) {
            return base.Channel.Getdelivery1To1Async(cCommand, nTypesms);
        }
        
        public string CheckDeliverFromServer(int nAccountUsesid, int ntypeSms) {
            return base.Channel.CheckDeliverFromServer(nAccountUsesid, ntypeSms);
        }
        
        public System.Threading.Tasks.Task<string> CheckDeliverFromServerAsync(int nAccountUsesid, int ntypeSms) {
            return base.Channel.CheckDeliverFromServerAsync(nAccountUsesid, ntypeSms);
        }
        
        public void checkSendsmsToServer(string cCommand, int ndis) {
            base.Channel.checkSendsmsToServer(cCommand, ndis);
        }
        
        public System.Threading.Tasks.Task checkSendsmsToServerAsync(string cCommand, int ndis) {
            return base.Channel.checkSendsmsToServerAsync(cCommand, ndis);
        }
        
        public void checkSendsmsToServermagfa1To1(string cCommand, string cServername) {
            base.Channel.checkSendsmsToServermagfa1To1(cCommand, cServername);
        }
        
        public System.Threading.Tasks.Task checkSendsmsToServermagfa1To1Async(string cCommand, string cServername) {
            return base.Channel.checkSendsmsToServermagfa1To1Async(cCommand, cServername);
        }
        
        public void CheckRealDelivey(string cCommand, int ntypesms) {
            base.Channel.CheckRealDelivey(cCommand, ntypesms);
        }
        
        public System.Threading.Tasks.Task CheckRealDeliveyAsync(string cCommand, int ntypesms) {
            return base.Channel.CheckRealDeliveyAsync(cCommand, ntypesms);
        }
        
        public void CheckRealDeliveyfortelegram(string cCommand, int ntypesms) {
            base.Channel.CheckRealDeliveyfortelegram(cCommand, ntypesms);
        }
        
        public System.Threading.Tasks.Task CheckRealDeliveyfortelegramAsync(string cCommand, int ntypesms) {
            return base.Channel.CheckRealDeliveyfortelegramAsync(cCommand, ntypesms);
        }
        
        public void CheckRealDeliveyAuto(string cCommand, bool ldelegate) {
            base.Channel.CheckRealDeliveyAuto(cCommand, ldelegate);
        }
        
        public System.Threading.Tasks.Task CheckRealDeliveyAutoAsync(string cCommand, bool ldelegate) {
            return base.Channel.CheckRealDeliveyAutoAsync(cCommand, ldelegate);
        }
        
        public void CheckRealDelivey2000(string cCommand, string csmsserver, bool ldelegate) {
            base.Channel.CheckRealDelivey2000(cCommand, csmsserver, ldelegate);
        }
        
        public System.Threading.Tasks.Task CheckRealDelivey2000Async(string cCommand, string csmsserver, bool ldelegate) {
            return base.Channel.CheckRealDelivey2000Async(cCommand, csmsserver, ldelegate);
        }
        
        public void checkSendTimerSms() {
            base.Channel.checkSendTimerSms();
        }
        
        public System.Threading.Tasks.Task checkSendTimerSmsAsync() {
            return base.Channel.checkSendTimerSmsAsync();
        }
        
        public void automailanswer(int nAccountusesid) {
            base.Channel.automailanswer(nAccountusesid);
        }
        
        public System.Threading.Tasks.Task automailanswerAsync(int nAccountusesid) {
            return base.Channel.automailanswerAsync(nAccountusesid);
        }
        
        public bool Sendmailtoserver(long nSendmailid) {
            return base.Channel.Sendmailtoserver(nSendmailid);
        }
        
        public System.Threading.Tasks.Task<bool> SendmailtoserverAsync(long nSendmailid) {
            return base.Channel.SendmailtoserverAsync(nSendmailid);
        }
        
        public string createsubjectemail(string cUsername, string cpassword, string cDomainname, string cFrom, string cSendername, string csubject, string cBody) {
            return base.Channel.createsubjectemail(cUsername, cpassword, cDomainname, cFrom, cSendername, csubject, cBody);
        }
        
        public System.Threading.Tasks.Task<string> createsubjectemailAsync(string cUsername, string cpassword, string cDomainname, string cFrom, string cSendername, string csubject, string cBody) {
            return base.Channel.createsubjectemailAsync(cUsername, cpassword, cDomainname, cFrom, cSendername, csubject, cBody);
        }
        
        public System.Data.DataTable getemailsubject(string cUsername, string cpassword, string cDomainname) {
            return base.Channel.getemailsubject(cUsername, cpassword, cDomainname);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> getemailsubjectAsync(string cUsername, string cpassword, string cDomainname) {
            return base.Channel.getemailsubjectAsync(cUsername, cpassword, cDomainname);
        }
        
        public bool Sendmail(string cUsername, string cpassword, string cDomainname, string cSendername, string cTo, string csubject, long nSendmailid) {
            return base.Channel.Sendmail(cUsername, cpassword, cDomainname, cSendername, cTo, csubject, nSendmailid);
        }
        
        public System.Threading.Tasks.Task<bool> SendmailAsync(string cUsername, string cpassword, string cDomainname, string cSendername, string cTo, string csubject, long nSendmailid) {
            return base.Channel.SendmailAsync(cUsername, cpassword, cDomainname, cSendername, cTo, csubject, nSendmailid);
        }
        
        public void Divertsms(int nAccountusesid) {
            base.Channel.Divertsms(nAccountusesid);
        }
        
        public System.Threading.Tasks.Task DivertsmsAsync(int nAccountusesid) {
            return base.Channel.DivertsmsAsync(nAccountusesid);
        }
        
        public bool autosmstoemail(int nAccountusesid) {
            return base.Channel.autosmstoemail(nAccountusesid);
        }
        
        public System.Threading.Tasks.Task<bool> autosmstoemailAsync(int nAccountusesid) {
            return base.Channel.autosmstoemailAsync(nAccountusesid);
        }
        
        public bool Auto1to1(int nAccountusesid) {
            return base.Channel.Auto1to1(nAccountusesid);
        }
        
        public System.Threading.Tasks.Task<bool> Auto1to1Async(int nAccountusesid) {
            return base.Channel.Auto1to1Async(nAccountusesid);
        }
        
        public void SendHttpAutoAnswer(int nAccountusesid, string cpath) {
            base.Channel.SendHttpAutoAnswer(nAccountusesid, cpath);
        }
        
        public System.Threading.Tasks.Task SendHttpAutoAnswerAsync(int nAccountusesid, string cpath) {
            return base.Channel.SendHttpAutoAnswerAsync(nAccountusesid, cpath);
        }
        
        public string Deliver1Row(string cEncrypt, long ntag, int status, int nid, int nreason) {
            return base.Channel.Deliver1Row(cEncrypt, ntag, status, nid, nreason);
        }
        
        public System.Threading.Tasks.Task<string> Deliver1RowAsync(string cEncrypt, long ntag, int status, int nid, int nreason) {
            return base.Channel.Deliver1RowAsync(cEncrypt, ntag, status, nid, nreason);
        }
        
        public bool InitializeReceive(string cUserName, string cPassword, string cConnection) {
            return base.Channel.InitializeReceive(cUserName, cPassword, cConnection);
        }
        
        public System.Threading.Tasks.Task<bool> InitializeReceiveAsync(string cUserName, string cPassword, string cConnection) {
            return base.Channel.InitializeReceiveAsync(cUserName, cPassword, cConnection);
        }
        
        public bool Arziabi(long naccountusesid, bool lSms) {
            return base.Channel.Arziabi(naccountusesid, lSms);
        }
        
        public System.Threading.Tasks.Task<bool> ArziabiAsync(long naccountusesid, bool lSms) {
            return base.Channel.ArziabiAsync(naccountusesid, lSms);
        }

        public void FaxTransactionNew()
        {
            base.Channel.FaxTransactionNew();
        }

        public System.Threading.Tasks.Task FaxTransactionNewAsync()
        {
            return base.Channel.FaxTransactionNewAsync();
        }

        public void ConfirmSendsms(string cCommand, int nId, int nTable, int nTypeaccept, int nUserid, string cDesCancel)
        {
            base.Channel.ConfirmSendsms(cCommand, nId, nTable, nTypeaccept, nUserid, cDesCancel);
        }

        public System.Threading.Tasks.Task ConfirmSendsmsAsync(string cCommand, int nId, int nTable, int nTypeaccept, int nUserid, string cDesCancel)
        {
            return base.Channel.ConfirmSendsmsAsync(cCommand, nId, nTable, nTypeaccept, nUserid, cDesCancel);
        }

        public int FinishCallMethod(string cCommand)
        {
            return base.Channel.FinishCallMethod(cCommand);
        }

        public System.Threading.Tasks.Task<int> FinishCallMethodAsync(string cCommand)
        {
            return base.Channel.FinishCallMethodAsync(cCommand);
        }

        public int FinishCallMethodserver(string cCommand)
        {
            return base.Channel.FinishCallMethodserver(cCommand);
        }

        public System.Threading.Tasks.Task<int> FinishCallMethodserverAsync(string cCommand)
        {
            return base.Channel.FinishCallMethodserverAsync(cCommand);
        }

        public string SENDVERIFICATIONCODE(string cDomainName, string cUsername, string cPassword, string cMobileno, int nVerificationid, int nCodeVerification)
        {
            return base.Channel.SENDVERIFICATIONCODE(cDomainName, cUsername, cPassword, cMobileno, nVerificationid, nCodeVerification);
        }

        public System.Threading.Tasks.Task<string> SENDVERIFICATIONCODEAsync(string cDomainName, string cUsername, string cPassword, string cMobileno, int nVerificationid, int nCodeVerification)
        {
            return base.Channel.SENDVERIFICATIONCODEAsync(cDomainName, cUsername, cPassword, cMobileno, nVerificationid, nCodeVerification);
        }

        public bool rectown(int nAccountusesid)
        {
            return base.Channel.rectown(nAccountusesid);
        }

        public System.Threading.Tasks.Task<bool> rectownAsync(int nAccountusesid)
        {
            return base.Channel.rectownAsync(nAccountusesid);
        }

        public bool zzrectown(int nAccountusesid)
        {
            return base.Channel.zzrectown(nAccountusesid);
        }

        public System.Threading.Tasks.Task<bool> zzrectownAsync(int nAccountusesid)
        {
            return base.Channel.zzrectownAsync(nAccountusesid);
        }

        public string addinphonebook(string cDomainName, string cUsername, string cPassword, string phonebookcode, string cMobileno, string Companyname, string Fullname, string sexid)
        {
            return base.Channel.addinphonebook(cDomainName, cUsername, cPassword, phonebookcode, cMobileno, Companyname, Fullname, sexid);
        }

        public System.Threading.Tasks.Task<string> addinphonebookAsync(string cDomainName, string cUsername, string cPassword, string phonebookcode, string cMobileno, string Companyname, string Fullname, string sexid)
        {
            return base.Channel.addinphonebookAsync(cDomainName, cUsername, cPassword, phonebookcode, cMobileno, Companyname, Fullname, sexid);
        }

        public System.Data.DataTable myBill(string cCommand, string cDate)
        {
            return base.Channel.myBill(cCommand, cDate);
        }

        public System.Threading.Tasks.Task<System.Data.DataTable> myBillAsync(string cCommand, string cDate)
        {
            return base.Channel.myBillAsync(cCommand, cDate);
        }

        public void GetwaittrySend(string cCommand)
        {
            base.Channel.GetwaittrySend(cCommand);
        }

        public System.Threading.Tasks.Task GetwaittrySendAsync(string cCommand)
        {
            return base.Channel.GetwaittrySendAsync(cCommand);
        }

        public string[] CheckFeeVoice(string[] cData)
        {
            return base.Channel.CheckFeeVoice(cData);
        }

        public System.Threading.Tasks.Task<string[]> CheckFeeVoiceAsync(string[] cData)
        {
            return base.Channel.CheckFeeVoiceAsync(cData);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SmsWin.ServiceReference1.SendVoiceResponse SmsWin.ServiceReference1.ServiceSoap.SendVoice(SmsWin.ServiceReference1.SendVoiceRequest request)
        {
            return base.Channel.SendVoice(request);
        }

        public string[] SendVoice(string cDomainname, string cUsername, string cPassword, byte[] bFile, string cFilename, int nTrySend, string[] cTelNo, string cSubject, System.DateTime m_scheduleDate, string cStartTime, string cEndTime, int nTypeSend, long nGetid)
        {
            SmsWin.ServiceReference1.SendVoiceRequest inValue = new SmsWin.ServiceReference1.SendVoiceRequest();
            inValue.cDomainname = cDomainname;
            inValue.cUsername = cUsername;
            inValue.cPassword = cPassword;
            inValue.bFile = bFile;
            inValue.cFilename = cFilename;
            inValue.nTrySend = nTrySend;
            inValue.cTelNo = cTelNo;
            inValue.cSubject = cSubject;
            inValue.m_scheduleDate = m_scheduleDate;
            inValue.cStartTime = cStartTime;
            inValue.cEndTime = cEndTime;
            inValue.nTypeSend = nTypeSend;
            inValue.nGetid = nGetid;
            SmsWin.ServiceReference1.SendVoiceResponse retVal = ((SmsWin.ServiceReference1.ServiceSoap)(this)).SendVoice(inValue);
            return retVal.SendVoiceResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SmsWin.ServiceReference1.SendVoiceResponse> SmsWin.ServiceReference1.ServiceSoap.SendVoiceAsync(SmsWin.ServiceReference1.SendVoiceRequest request)
        {
            return base.Channel.SendVoiceAsync(request);
        }

        public System.Threading.Tasks.Task<SmsWin.ServiceReference1.SendVoiceResponse> SendVoiceAsync(string cDomainname, string cUsername, string cPassword, byte[] bFile, string cFilename, int nTrySend, string[] cTelNo, string cSubject, System.DateTime m_scheduleDate, string cStartTime, string cEndTime, int nTypeSend, long nGetid)
        {
            SmsWin.ServiceReference1.SendVoiceRequest inValue = new SmsWin.ServiceReference1.SendVoiceRequest();
            inValue.cDomainname = cDomainname;
            inValue.cUsername = cUsername;
            inValue.cPassword = cPassword;
            inValue.bFile = bFile;
            inValue.cFilename = cFilename;
            inValue.nTrySend = nTrySend;
            inValue.cTelNo = cTelNo;
            inValue.cSubject = cSubject;
            inValue.m_scheduleDate = m_scheduleDate;
            inValue.cStartTime = cStartTime;
            inValue.cEndTime = cEndTime;
            inValue.nTypeSend = nTypeSend;
            inValue.nGetid = nGetid;
            return ((SmsWin.ServiceReference1.ServiceSoap)(this)).SendVoiceAsync(inValue);
        }

        public void GetMessageFormOP(string cCommand)
        {
            base.Channel.GetMessageFormOP(cCommand);
        }

        public System.Threading.Tasks.Task GetMessageFormOPAsync(string cCommand)
        {
            return base.Channel.GetMessageFormOPAsync(cCommand);
        }

        public void GetAllcharge(string cCommand)
        {
            base.Channel.GetAllcharge(cCommand);
        }

        public System.Threading.Tasks.Task GetAllchargeAsync(string cCommand)
        {
            return base.Channel.GetAllchargeAsync(cCommand);
        }

        public string[] GetOpCharge(string cCommand, string cServername, string cusername, string cPassword, string cdomainname, int nPerprice, string cWebService)
        {
            return base.Channel.GetOpCharge(cCommand, cServername, cusername, cPassword, cdomainname, nPerprice, cWebService);
        }

        public System.Threading.Tasks.Task<string[]> GetOpChargeAsync(string cCommand, string cServername, string cusername, string cPassword, string cdomainname, int nPerprice, string cWebService)
        {
            return base.Channel.GetOpChargeAsync(cCommand, cServername, cusername, cPassword, cdomainname, nPerprice, cWebService);
        }

        public string[] ViberCheckSend(string cCommand)
        {
            return base.Channel.ViberCheckSend(cCommand);
        }

        public System.Threading.Tasks.Task<string[]> ViberCheckSendAsync(string cCommand)
        {
            return base.Channel.ViberCheckSendAsync(cCommand);
        }

        public void VibercheckGet(string cCommand, string[] cPara)
        {
            base.Channel.VibercheckGet(cCommand, cPara);
        }

        public System.Threading.Tasks.Task VibercheckGetAsync(string cCommand, string[] cPara)
        {
            return base.Channel.VibercheckGetAsync(cCommand, cPara);
        }

        public void ViberGet(string cCommand, string[] cPara)
        {
            base.Channel.ViberGet(cCommand, cPara);
        }

        public System.Threading.Tasks.Task ViberGetAsync(string cCommand, string[] cPara)
        {
            return base.Channel.ViberGetAsync(cCommand, cPara);
        }

        public string[] ViberSend(string cCommand)
        {
            return base.Channel.ViberSend(cCommand);
        }

        public System.Threading.Tasks.Task<string[]> ViberSendAsync(string cCommand)
        {
            return base.Channel.ViberSendAsync(cCommand);
        }

        public string Santralreports(string cCommand)
        {
            return base.Channel.Santralreports(cCommand);
        }

        public System.Threading.Tasks.Task<string> SantralreportsAsync(string cCommand)
        {
            return base.Channel.SantralreportsAsync(cCommand);
        }

        public string Santralsms(string cCommand, long nsantralid)
        {
            return base.Channel.Santralsms(cCommand, nsantralid);
        }

        public System.Threading.Tasks.Task<string> SantralsmsAsync(string cCommand, long nsantralid)
        {
            return base.Channel.SantralsmsAsync(cCommand, nsantralid);
        }

        public void GetMessagefromServer(string cCommand)
        {
            base.Channel.GetMessagefromServer(cCommand);
        }

        public System.Threading.Tasks.Task GetMessagefromServerAsync(string cCommand)
        {
            return base.Channel.GetMessagefromServerAsync(cCommand);
        }

        public string[] GetReciveMessagein7array(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromnumber, string cFromDate, string cToDate)
        {
            return base.Channel.GetReciveMessagein7array(cUserName, cPassword, lReceiveAllmsg, cDomainName, cFromnumber, cFromDate, cToDate);
        }

        public System.Threading.Tasks.Task<string[]> GetReciveMessagein7arrayAsync(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromnumber, string cFromDate, string cToDate)
        {
            return base.Channel.GetReciveMessagein7arrayAsync(cUserName, cPassword, lReceiveAllmsg, cDomainName, cFromnumber, cFromDate, cToDate);
        }

        public string[] statecity(string cCoomand, string param1)
        {
            return base.Channel.statecity(cCoomand, param1);
        }

        public System.Threading.Tasks.Task<string[]> statecityAsync(string cCoomand, string param1)
        {
            return base.Channel.statecityAsync(cCoomand, param1);
        }

        public string GetDataSantral(string cCommand)
        {
            return base.Channel.GetDataSantral(cCommand);
        }

        public System.Threading.Tasks.Task<string> GetDataSantralAsync(string cCommand)
        {
            return base.Channel.GetDataSantralAsync(cCommand);
        }

        public void GetadpR(string cCommand)
        {
            base.Channel.GetadpR(cCommand);
        }

        public System.Threading.Tasks.Task GetadpRAsync(string cCommand)
        {
            return base.Channel.GetadpRAsync(cCommand);
        }

        public string[] GetNumber(string cDomainname, string cUsername, string cpassword)
        {
            return base.Channel.GetNumber(cDomainname, cUsername, cpassword);
        }

        public System.Threading.Tasks.Task<string[]> GetNumberAsync(string cDomainname, string cUsername, string cpassword)
        {
            return base.Channel.GetNumberAsync(cDomainname, cUsername, cpassword);
        }

        public int FixSend(string cCommand)
        {
            return base.Channel.FixSend(cCommand);
        }

        public System.Threading.Tasks.Task<int> FixSendAsync(string cCommand)
        {
            return base.Channel.FixSendAsync(cCommand);
        }

        public bool autorizeasanak(string cDomainname, string cUsername, string cpassword)
        {
            return base.Channel.autorizeasanak(cDomainname, cUsername, cpassword);
        }

        public System.Threading.Tasks.Task<bool> autorizeasanakAsync(string cDomainname, string cUsername, string cpassword)
        {
            return base.Channel.autorizeasanakAsync(cDomainname, cUsername, cpassword);
        }

        public string linkphonebook(int naccountusesid)
        {
            return base.Channel.linkphonebook(naccountusesid);
        }

        public System.Threading.Tasks.Task<string> linkphonebookAsync(int naccountusesid)
        {
            return base.Channel.linkphonebookAsync(naccountusesid);
        }

        public void checkurlvalid(string cCommand)
        {
            base.Channel.checkurlvalid(cCommand);
        }

        public System.Threading.Tasks.Task checkurlvalidAsync(string cCommand)
        {
            return base.Channel.checkurlvalidAsync(cCommand);
        }

        public string ForgetPassword(string cDomainname, string cUsername, string cMobileno)
        {
            return base.Channel.ForgetPassword(cDomainname, cUsername, cMobileno);
        }

        public System.Threading.Tasks.Task<string> ForgetPasswordAsync(string cDomainname, string cUsername, string cMobileno)
        {
            return base.Channel.ForgetPasswordAsync(cDomainname, cUsername, cMobileno);
        }

        public string chargeuser(string cDomainname, string cUsername, string cpassword, string cUsercharge, long nCharge, string cDesCharge)
        {
            return base.Channel.chargeuser(cDomainname, cUsername, cpassword, cUsercharge, nCharge, cDesCharge);
        }

        public System.Threading.Tasks.Task<string> chargeuserAsync(string cDomainname, string cUsername, string cpassword, string cUsercharge, long nCharge, string cDesCharge)
        {
            return base.Channel.chargeuserAsync(cDomainname, cUsername, cpassword, cUsercharge, nCharge, cDesCharge);
        }

        public void GetSmsAsanak(string cCommand)
        {
            base.Channel.GetSmsAsanak(cCommand);
        }

        public System.Threading.Tasks.Task GetSmsAsanakAsync(string cCommand)
        {
            return base.Channel.GetSmsAsanakAsync(cCommand);
        }

        public void GetsmsRahyabDll(string cCommand)
        {
            base.Channel.GetsmsRahyabDll(cCommand);
        }

        public System.Threading.Tasks.Task GetsmsRahyabDllAsync(string cCommand)
        {
            return base.Channel.GetsmsRahyabDllAsync(cCommand);
        }

        public string[] SantralConfig(string cUSername, string cPassword, string cDomainname, string cCommand, int typeodata, string[] cValues, string[] cDatas)
        {
            return base.Channel.SantralConfig(cUSername, cPassword, cDomainname, cCommand, typeodata, cValues, cDatas);
        }

        public System.Threading.Tasks.Task<string[]> SantralConfigAsync(string cUSername, string cPassword, string cDomainname, string cCommand, int typeodata, string[] cValues, string[] cDatas)
        {
            return base.Channel.SantralConfigAsync(cUSername, cPassword, cDomainname, cCommand, typeodata, cValues, cDatas);
        }

        public string SantralData(string cUSername, string cPassword, string cDomainname, string cData)
        {
            return base.Channel.SantralData(cUSername, cPassword, cDomainname, cData);
        }

        public System.Threading.Tasks.Task<string> SantralDataAsync(string cUSername, string cPassword, string cDomainname, string cData)
        {
            return base.Channel.SantralDataAsync(cUSername, cPassword, cDomainname, cData);
        }

        public string ActivateCentral(string cUSername, string cPassword, string cDomainname, string cSerial, bool lActivationType)
        {
            return base.Channel.ActivateCentral(cUSername, cPassword, cDomainname, cSerial, lActivationType);
        }

        public System.Threading.Tasks.Task<string> ActivateCentralAsync(string cUSername, string cPassword, string cDomainname, string cSerial, bool lActivationType)
        {
            return base.Channel.ActivateCentralAsync(cUSername, cPassword, cDomainname, cSerial, lActivationType);
        }

        public string MoneybacktoUseraccount(string cCommand, int nservice, int nSmsServerid, int naccountid)
        {
            return base.Channel.MoneybacktoUseraccount(cCommand, nservice, nSmsServerid, naccountid);
        }

        public System.Threading.Tasks.Task<string> MoneybacktoUseraccountAsync(string cCommand, int nservice, int nSmsServerid, int naccountid)
        {
            return base.Channel.MoneybacktoUseraccountAsync(cCommand, nservice, nSmsServerid, naccountid);
        }

        public void telegramonoff()
        {
            base.Channel.telegramonoff();
        }

        public System.Threading.Tasks.Task telegramonoffAsync()
        {
            return base.Channel.telegramonoffAsync();
        }

        public void MoneybacktoUser(string cCommand, int nservice, int nSmsServerid, int nBackAccountid)
        {
            base.Channel.MoneybacktoUser(cCommand, nservice, nSmsServerid, nBackAccountid);
        }

        public System.Threading.Tasks.Task MoneybacktoUserAsync(string cCommand, int nservice, int nSmsServerid, int nBackAccountid)
        {
            return base.Channel.MoneybacktoUserAsync(cCommand, nservice, nSmsServerid, nBackAccountid);
        }

        public string WriteXMLS(string cXMLS)
        {
            return base.Channel.WriteXMLS(cXMLS);
        }

        public System.Threading.Tasks.Task<string> WriteXMLSAsync(string cXMLS)
        {
            return base.Channel.WriteXMLSAsync(cXMLS);
        }

        public int KillProccess(string cCommand)
        {
            return base.Channel.KillProccess(cCommand);
        }

        public System.Threading.Tasks.Task<int> KillProccessAsync(string cCommand)
        {
            return base.Channel.KillProccessAsync(cCommand);
        }

        public bool checkSendEmailToServer()
        {
            return base.Channel.checkSendEmailToServer();
        }

        public System.Threading.Tasks.Task<bool> checkSendEmailToServerAsync()
        {
            return base.Channel.checkSendEmailToServerAsync();
        }

        public bool GetEmails()
        {
            return base.Channel.GetEmails();
        }

        public System.Threading.Tasks.Task<bool> GetEmailsAsync()
        {
            return base.Channel.GetEmailsAsync();
        }

        public string SendArea(string cUserName, string cPassword, string cBody, long nRandomList, int nCMessage, string m_SchedulDate, string cDomainname, string cFromNumber, long npro, string careacode, string cfilter, long nbank, int nSpeedsms, int nPeriodmin, string cStartTime, string cEndTime)
        {
            return base.Channel.SendArea(cUserName, cPassword, cBody, nRandomList, nCMessage, m_SchedulDate, cDomainname, cFromNumber, npro, careacode, cfilter, nbank, nSpeedsms, nPeriodmin, cStartTime, cEndTime);
        }

        public System.Threading.Tasks.Task<string> SendAreaAsync(string cUserName, string cPassword, string cBody, long nRandomList, int nCMessage, string m_SchedulDate, string cDomainname, string cFromNumber, long npro, string careacode, string cfilter, long nbank, int nSpeedsms, int nPeriodmin, string cStartTime, string cEndTime)
        {
            return base.Channel.SendAreaAsync(cUserName, cPassword, cBody, nRandomList, nCMessage, m_SchedulDate, cDomainname, cFromNumber, npro, careacode, cfilter, nbank, nSpeedsms, nPeriodmin, cStartTime, cEndTime);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SmsWin.ServiceReference1.SendMMSResponse SmsWin.ServiceReference1.ServiceSoap.SendMMS(SmsWin.ServiceReference1.SendMMSRequest request)
        {
            return base.Channel.SendMMS(request);
        }

        public string SendMMS(string cUserName, string cPassword, string cBody, string cSmsnumber, string cGetid, int nCMessage, int nTypeSent, string m_SchedulDate, string cDomainname, string cFromNumber, int nSpeedsms, int nPeriodmin, string cstarttime, string cEndTime, string title, byte[] logo, byte[] image)
        {
            SmsWin.ServiceReference1.SendMMSRequest inValue = new SmsWin.ServiceReference1.SendMMSRequest();
            inValue.cUserName = cUserName;
            inValue.cPassword = cPassword;
            inValue.cBody = cBody;
            inValue.cSmsnumber = cSmsnumber;
            inValue.cGetid = cGetid;
            inValue.nCMessage = nCMessage;
            inValue.nTypeSent = nTypeSent;
            inValue.m_SchedulDate = m_SchedulDate;
            inValue.cDomainname = cDomainname;
            inValue.cFromNumber = cFromNumber;
            inValue.nSpeedsms = nSpeedsms;
            inValue.nPeriodmin = nPeriodmin;
            inValue.cstarttime = cstarttime;
            inValue.cEndTime = cEndTime;
            inValue.title = title;
            inValue.logo = logo;
            inValue.image = image;
            SmsWin.ServiceReference1.SendMMSResponse retVal = ((SmsWin.ServiceReference1.ServiceSoap)(this)).SendMMS(inValue);
            return retVal.SendMMSResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SmsWin.ServiceReference1.SendMMSResponse> SmsWin.ServiceReference1.ServiceSoap.SendMMSAsync(SmsWin.ServiceReference1.SendMMSRequest request)
        {
            return base.Channel.SendMMSAsync(request);
        }

        public System.Threading.Tasks.Task<SmsWin.ServiceReference1.SendMMSResponse> SendMMSAsync(string cUserName, string cPassword, string cBody, string cSmsnumber, string cGetid, int nCMessage, int nTypeSent, string m_SchedulDate, string cDomainname, string cFromNumber, int nSpeedsms, int nPeriodmin, string cstarttime, string cEndTime, string title, byte[] logo, byte[] image)
        {
            SmsWin.ServiceReference1.SendMMSRequest inValue = new SmsWin.ServiceReference1.SendMMSRequest();
            inValue.cUserName = cUserName;
            inValue.cPassword = cPassword;
            inValue.cBody = cBody;
            inValue.cSmsnumber = cSmsnumber;
            inValue.cGetid = cGetid;
            inValue.nCMessage = nCMessage;
            inValue.nTypeSent = nTypeSent;
            inValue.m_SchedulDate = m_SchedulDate;
            inValue.cDomainname = cDomainname;
            inValue.cFromNumber = cFromNumber;
            inValue.nSpeedsms = nSpeedsms;
            inValue.nPeriodmin = nPeriodmin;
            inValue.cstarttime = cstarttime;
            inValue.cEndTime = cEndTime;
            inValue.title = title;
            inValue.logo = logo;
            inValue.image = image;
            return ((SmsWin.ServiceReference1.ServiceSoap)(this)).SendMMSAsync(inValue);
        }

        public string SendSmsShort(string cUserName, string cPassword, string cBody, string cSmsnumber, string cDomainname)
        {
            return base.Channel.SendSmsShort(cUserName, cPassword, cBody, cSmsnumber, cDomainname);
        }

        public System.Threading.Tasks.Task<string> SendSmsShortAsync(string cUserName, string cPassword, string cBody, string cSmsnumber, string cDomainname)
        {
            return base.Channel.SendSmsShortAsync(cUserName, cPassword, cBody, cSmsnumber, cDomainname);
        }

        public string SendSms(string cUserName, string cPassword, string cBody, string cSmsnumber, string cGetid, int nCMessage, int nTypeSent, string m_SchedulDate, string cDomainname, string cFromNumber, int nSpeedsms, int nPeriodmin, string cstarttime, string cEndTime)
        {
            return base.Channel.SendSms(cUserName, cPassword, cBody, cSmsnumber, cGetid, nCMessage, nTypeSent, m_SchedulDate, cDomainname, cFromNumber, nSpeedsms, nPeriodmin, cstarttime, cEndTime);
        }

        public System.Threading.Tasks.Task<string> SendSmsAsync(string cUserName, string cPassword, string cBody, string cSmsnumber, string cGetid, int nCMessage, int nTypeSent, string m_SchedulDate, string cDomainname, string cFromNumber, int nSpeedsms, int nPeriodmin, string cstarttime, string cEndTime)
        {
            return base.Channel.SendSmsAsync(cUserName, cPassword, cBody, cSmsnumber, cGetid, nCMessage, nTypeSent, m_SchedulDate, cDomainname, cFromNumber, nSpeedsms, nPeriodmin, cstarttime, cEndTime);
        }

        public string[] CheckFeeSms(string[] cSystemChecker)
        {
            return base.Channel.CheckFeeSms(cSystemChecker);
        }

        public System.Threading.Tasks.Task<string[]> CheckFeeSmsAsync(string[] cSystemChecker)
        {
            return base.Channel.CheckFeeSmsAsync(cSystemChecker);
        }

        public long[] SendSms1To1(
                    string cDomainname, 
                    string cUserName, 
                    string cPassword, 
                    string[] aBody, 
                    string[] aMobileno, 
                    long[] aGetid, 
                    int[] aCMessage, 
                    string[] aFromNumber, 
                    int[] atypeUnicodemessage, 
                    string[] am_SchedulDate, 
                    int nTypeSent, 
                    int nSpeedsms, 
                    int nPeriodmin)
        {
            return base.Channel.SendSms1To1(cDomainname, cUserName, cPassword, aBody, aMobileno, aGetid, aCMessage, aFromNumber, atypeUnicodemessage, am_SchedulDate, nTypeSent, nSpeedsms, nPeriodmin);
        }

        public System.Threading.Tasks.Task<long[]> SendSms1To1Async(
                    string cDomainname, 
                    string cUserName, 
                    string cPassword, 
                    string[] aBody, 
                    string[] aMobileno, 
                    long[] aGetid, 
                    int[] aCMessage, 
                    string[] aFromNumber, 
                    int[] atypeUnicodemessage, 
                    string[] am_SchedulDate, 
                    int nTypeSent, 
                    int nSpeedsms, 
                    int nPeriodmin)
        {
            return base.Channel.SendSms1To1Async(cDomainname, cUserName, cPassword, aBody, aMobileno, aGetid, aCMessage, aFromNumber, atypeUnicodemessage, am_SchedulDate, nTypeSent, nSpeedsms, nPeriodmin);
        }

        public string[] GetDelivery(string cUserName, string cPassword, string[] aSid)
        {
            return base.Channel.GetDelivery(cUserName, cPassword, aSid);
        }

        public System.Threading.Tasks.Task<string[]> GetDeliveryAsync(string cUserName, string cPassword, string[] aSid)
        {
            return base.Channel.GetDeliveryAsync(cUserName, cPassword, aSid);
        }

        public string ChangePassword(string cUserName, string cPassword, string cNewPassword, string cDomainName)
        {
            return base.Channel.ChangePassword(cUserName, cPassword, cNewPassword, cDomainName);
        }

        public System.Threading.Tasks.Task<string> ChangePasswordAsync(string cUserName, string cPassword, string cNewPassword, string cDomainName)
        {
            return base.Channel.ChangePasswordAsync(cUserName, cPassword, cNewPassword, cDomainName);
        }

        public string[] GetuserInfo(string cUserName, string cPassword, string cDomainName)
        {
            return base.Channel.GetuserInfo(cUserName, cPassword, cDomainName);
        }

        public System.Threading.Tasks.Task<string[]> GetuserInfoAsync(string cUserName, string cPassword, string cDomainName)
        {
            return base.Channel.GetuserInfoAsync(cUserName, cPassword, cDomainName);
        }

        public string[] GetDeliveryWithGetid(string cUserName, string cPassword, string cGetid, bool lReturnSid, string cDomainname)
        {
            return base.Channel.GetDeliveryWithGetid(cUserName, cPassword, cGetid, lReturnSid, cDomainname);
        }

        public System.Threading.Tasks.Task<string[]> GetDeliveryWithGetidAsync(string cUserName, string cPassword, string cGetid, bool lReturnSid, string cDomainname)
        {
            return base.Channel.GetDeliveryWithGetidAsync(cUserName, cPassword, cGetid, lReturnSid, cDomainname);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SmsWin.ServiceReference1.ReceivesmsLowLevelResponse SmsWin.ServiceReference1.ServiceSoap.ReceivesmsLowLevel(SmsWin.ServiceReference1.ReceivesmsLowLevelRequest request)
        {
            return base.Channel.ReceivesmsLowLevel(request);
        }

        public void ReceivesmsLowLevel(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromnumber, ref string[] aBody, ref string[] aMobileno, ref long[] aMessageid, ref string[] aReceivedate, ref string[] afromnumber)
        {
            SmsWin.ServiceReference1.ReceivesmsLowLevelRequest inValue = new SmsWin.ServiceReference1.ReceivesmsLowLevelRequest();
            inValue.cUserName = cUserName;
            inValue.cPassword = cPassword;
            inValue.lReceiveAllmsg = lReceiveAllmsg;
            inValue.cDomainName = cDomainName;
            inValue.cFromnumber = cFromnumber;
            inValue.aBody = aBody;
            inValue.aMobileno = aMobileno;
            inValue.aMessageid = aMessageid;
            inValue.aReceivedate = aReceivedate;
            inValue.afromnumber = afromnumber;
            SmsWin.ServiceReference1.ReceivesmsLowLevelResponse retVal = ((SmsWin.ServiceReference1.ServiceSoap)(this)).ReceivesmsLowLevel(inValue);
            aBody = retVal.aBody;
            aMobileno = retVal.aMobileno;
            aMessageid = retVal.aMessageid;
            aReceivedate = retVal.aReceivedate;
            afromnumber = retVal.afromnumber;
        }

        public System.Threading.Tasks.Task<SmsWin.ServiceReference1.ReceivesmsLowLevelResponse> ReceivesmsLowLevelAsync(SmsWin.ServiceReference1.ReceivesmsLowLevelRequest request)
        {
            return base.Channel.ReceivesmsLowLevelAsync(request);
        }

        public System.Data.DataTable ReceiveSms(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromnumber, string cFromDate, string cToDate)
        {
            return base.Channel.ReceiveSms(cUserName, cPassword, lReceiveAllmsg, cDomainName, cFromnumber, cFromDate, cToDate);
        }

        public System.Threading.Tasks.Task<System.Data.DataTable> ReceiveSmsAsync(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromnumber, string cFromDate, string cToDate)
        {
            return base.Channel.ReceiveSmsAsync(cUserName, cPassword, lReceiveAllmsg, cDomainName, cFromnumber, cFromDate, cToDate);
        }

        public string[] DeleteReceivedMessages(string cUserName, string cPassword, string cDomainName, long[] nMessageIds)
        {
            return base.Channel.DeleteReceivedMessages(cUserName, cPassword, cDomainName, nMessageIds);
        }

        public System.Threading.Tasks.Task<string[]> DeleteReceivedMessagesAsync(string cUserName, string cPassword, string cDomainName, long[] nMessageIds)
        {
            return base.Channel.DeleteReceivedMessagesAsync(cUserName, cPassword, cDomainName, nMessageIds);
        }

        public string ChangeReceiveNo(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromNumber)
        {
            return base.Channel.ChangeReceiveNo(cUserName, cPassword, lReceiveAllmsg, cDomainName, cFromNumber);
        }

        public System.Threading.Tasks.Task<string> ChangeReceiveNoAsync(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromNumber)
        {
            return base.Channel.ChangeReceiveNoAsync(cUserName, cPassword, lReceiveAllmsg, cDomainName, cFromNumber);
        }

        public string SmsTrySendToServer(int naccountUsesid)
        {
            return base.Channel.SmsTrySendToServer(naccountUsesid);
        }

        public System.Threading.Tasks.Task<string> SmsTrySendToServerAsync(int naccountUsesid)
        {
            return base.Channel.SmsTrySendToServerAsync(naccountUsesid);
        }

        public string SmsTrySendToServer1To1()
        {
            return base.Channel.SmsTrySendToServer1To1();
        }

        public System.Threading.Tasks.Task<string> SmsTrySendToServer1To1Async()
        {
            return base.Channel.SmsTrySendToServer1To1Async();
        }

        public int[] GetMessageDelivery1to1(string cUserName, string cPassword, string cDomainname, long[] longid)
        {
            return base.Channel.GetMessageDelivery1to1(cUserName, cPassword, cDomainname, longid);
        }

        public System.Threading.Tasks.Task<int[]> GetMessageDelivery1to1Async(string cUserName, string cPassword, string cDomainname, long[] longid)
        {
            return base.Channel.GetMessageDelivery1to1Async(cUserName, cPassword, cDomainname, longid);
        }
    }
}
