namespace SmsWin.ServiceReference1 {
    using System.Data;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.ServiceSoap")]
    public interface ServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getMessageIds1to1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long[] getMessageIds1to1(string cUserName, string cPassword, string cDomainname, long[] nCustomerid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getMessageIds1to1", ReplyAction="*")]
        System.Threading.Tasks.Task<long[]> getMessageIds1to1Async(string cUserName, string cPassword, string cDomainname, long[] nCustomerid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckValidMobileAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CheckValidMobileAll(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckValidMobileAll", ReplyAction="*")]
        System.Threading.Tasks.Task CheckValidMobileAllAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getmsgmagfa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void getmsgmagfa();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getmsgmagfa", ReplyAction="*")]
        System.Threading.Tasks.Task getmsgmagfaAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsSentToServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SmsSentToServer(int naccountUsesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsSentToServer", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SmsSentToServerAsync(int naccountUsesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsSentToServer1To1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SmsSentToServer1To1(int naccountid, string cServerName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsSentToServer1To1", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SmsSentToServer1To1Async(int naccountid, string cServerName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShowError", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ShowError(string cErrorCode, string cLanShow);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShowError", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ShowErrorAsync(string cErrorCode, string cLanShow);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMessageLength", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetMessageLength(string cBody);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMessageLength", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetMessageLengthAsync(string cBody);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUnicodeMessage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetUnicodeMessage(string cBody);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUnicodeMessage", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetUnicodeMessageAsync(string cBody);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetSms(string cFrom, string cTo, string cText, string cEnterRed_Date, string cStatus, string cMessageId, string cCommand, string cgsmid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSms", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetSmsAsync(string cFrom, string cTo, string cText, string cEnterRed_Date, string cStatus, string cMessageId, string cCommand, string cgsmid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendtraffictoUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SendtraffictoUser(long nAccountusesid, string cUserid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendtraffictoUser", ReplyAction="*")]
        System.Threading.Tasks.Task SendtraffictoUserAsync(long nAccountusesid, string cUserid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendRecTocustomer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SendRecTocustomer(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendRecTocustomer", ReplyAction="*")]
        System.Threading.Tasks.Task SendRecTocustomerAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sendtoc1Customer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void Sendtoc1Customer(string cAccountid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sendtoc1Customer", ReplyAction="*")]
        System.Threading.Tasks.Task Sendtoc1CustomerAsync(string cAccountid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Getsms80", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void Getsms80(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Getsms80", ReplyAction="*")]
        System.Threading.Tasks.Task Getsms80Async(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendDeltoCustomer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SendDeltoCustomer(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendDeltoCustomer", ReplyAction="*")]
        System.Threading.Tasks.Task SendDeltoCustomerAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendTocus1MobUses", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SendTocus1MobUses(string cAccountid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendTocus1MobUses", ReplyAction="*")]
        System.Threading.Tasks.Task SendTocus1MobUsesAsync(string cAccountid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendToCus1bulkDel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SendToCus1bulkDel(string cAccountid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendToCus1bulkDel", ReplyAction="*")]
        System.Threading.Tasks.Task SendToCus1bulkDelAsync(string cAccountid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/mehrafrazDelivery", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long[] mehrafrazDelivery(string cCommand, string cFormatSms, long[] asid, int[] nsmsstatus, string[] adate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/mehrafrazDelivery", ReplyAction="*")]
        System.Threading.Tasks.Task<long[]> mehrafrazDeliveryAsync(string cCommand, string cFormatSms, long[] asid, int[] nsmsstatus, string[] adate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeliveryEvent80", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void DeliveryEvent80(string cCommand, bool lDeligate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeliveryEvent80", ReplyAction="*")]
        System.Threading.Tasks.Task DeliveryEvent80Async(string cCommand, bool lDeligate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendFax", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SendFax(string cUserName, string cPassword, string cDomainname, string cFaxselect, string cFaxnumber, string cMobileno, string m_SchedulDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendFax", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendFaxAsync(string cUserName, string cPassword, string cDomainname, string cFaxselect, string cFaxnumber, string cMobileno, string m_SchedulDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AutoFax", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void AutoFax(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AutoFax", ReplyAction="*")]
        System.Threading.Tasks.Task AutoFaxAsync(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FaxTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void FaxTransaction(int nFaxUsesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FaxTransaction", ReplyAction="*")]
        System.Threading.Tasks.Task FaxTransactionAsync(int nFaxUsesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/datagather", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool datagather(int naccountusesid, bool lsms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/datagather", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> datagatherAsync(int naccountusesid, bool lsms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Matchgraph", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Matchgraph(string cDomainname, string cUsername, string cpassword, int nmatchid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Matchgraph", ReplyAction="*")]
        System.Threading.Tasks.Task<string> MatchgraphAsync(string cDomainname, string cUsername, string cpassword, int nmatchid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Match", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Match(long naccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Match", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> MatchAsync(long naccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Getdelivery1To1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void Getdelivery1To1(string cCommand, int nTypesms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Getdelivery1To1", ReplyAction="*")]
        System.Threading.Tasks.Task Getdelivery1To1Async(string cCommand, int nTypesms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckDeliverFromServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CheckDeliverFromServer(int nAccountUsesid, int ntypeSms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckDeliverFromServer", ReplyAction="*")]
        System.Threading.Tasks.Task<string> CheckDeliverFromServerAsync(int nAccountUsesid, int ntypeSms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkSendsmsToServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void checkSendsmsToServer(string cCommand, int ndis);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkSendsmsToServer", ReplyAction="*")]
        System.Threading.Tasks.Task checkSendsmsToServerAsync(string cCommand, int ndis);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkSendsmsToServermagfa1To1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void checkSendsmsToServermagfa1To1(string cCommand, string cServername);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkSendsmsToServermagfa1To1", ReplyAction="*")]
        System.Threading.Tasks.Task checkSendsmsToServermagfa1To1Async(string cCommand, string cServername);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckRealDelivey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CheckRealDelivey(string cCommand, int ntypesms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckRealDelivey", ReplyAction="*")]
        System.Threading.Tasks.Task CheckRealDeliveyAsync(string cCommand, int ntypesms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckRealDeliveyfortelegram", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CheckRealDeliveyfortelegram(string cCommand, int ntypesms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckRealDeliveyfortelegram", ReplyAction="*")]
        System.Threading.Tasks.Task CheckRealDeliveyfortelegramAsync(string cCommand, int ntypesms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckRealDeliveyAuto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CheckRealDeliveyAuto(string cCommand, bool ldelegate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckRealDeliveyAuto", ReplyAction="*")]
        System.Threading.Tasks.Task CheckRealDeliveyAutoAsync(string cCommand, bool ldelegate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckRealDelivey2000", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CheckRealDelivey2000(string cCommand, string csmsserver, bool ldelegate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckRealDelivey2000", ReplyAction="*")]
        System.Threading.Tasks.Task CheckRealDelivey2000Async(string cCommand, string csmsserver, bool ldelegate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkSendTimerSms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void checkSendTimerSms();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkSendTimerSms", ReplyAction="*")]
        System.Threading.Tasks.Task checkSendTimerSmsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/automailanswer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void automailanswer(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/automailanswer", ReplyAction="*")]
        System.Threading.Tasks.Task automailanswerAsync(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sendmailtoserver", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Sendmailtoserver(long nSendmailid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sendmailtoserver", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SendmailtoserverAsync(long nSendmailid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/createsubjectemail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string createsubjectemail(string cUsername, string cpassword, string cDomainname, string cFrom, string cSendername, string csubject, string cBody);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/createsubjectemail", ReplyAction="*")]
        System.Threading.Tasks.Task<string> createsubjectemailAsync(string cUsername, string cpassword, string cDomainname, string cFrom, string cSendername, string csubject, string cBody);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getemailsubject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable getemailsubject(string cUsername, string cpassword, string cDomainname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getemailsubject", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> getemailsubjectAsync(string cUsername, string cpassword, string cDomainname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sendmail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Sendmail(string cUsername, string cpassword, string cDomainname, string cSendername, string cTo, string csubject, long nSendmailid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sendmail", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SendmailAsync(string cUsername, string cpassword, string cDomainname, string cSendername, string cTo, string csubject, long nSendmailid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Divertsms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void Divertsms(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Divertsms", ReplyAction="*")]
        System.Threading.Tasks.Task DivertsmsAsync(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/autosmstoemail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool autosmstoemail(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/autosmstoemail", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> autosmstoemailAsync(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Auto1to1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Auto1to1(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Auto1to1", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> Auto1to1Async(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendHttpAutoAnswer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SendHttpAutoAnswer(int nAccountusesid, string cpath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendHttpAutoAnswer", ReplyAction="*")]
        System.Threading.Tasks.Task SendHttpAutoAnswerAsync(int nAccountusesid, string cpath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Deliver1Row", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Deliver1Row(string cEncrypt, long ntag, int status, int nid, int nreason);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Deliver1Row", ReplyAction="*")]
        System.Threading.Tasks.Task<string> Deliver1RowAsync(string cEncrypt, long ntag, int status, int nid, int nreason);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InitializeReceive", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InitializeReceive(string cUserName, string cPassword, string cConnection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InitializeReceive", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> InitializeReceiveAsync(string cUserName, string cPassword, string cConnection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Arziabi", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Arziabi(long naccountusesid, bool lSms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Arziabi", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ArziabiAsync(long naccountusesid, bool lSms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FaxTransactionNew", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void FaxTransactionNew();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FaxTransactionNew", ReplyAction="*")]
        System.Threading.Tasks.Task FaxTransactionNewAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConfirmSendsms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void ConfirmSendsms(string cCommand, int nId, int nTable, int nTypeaccept, int nUserid, string cDesCancel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConfirmSendsms", ReplyAction="*")]
        System.Threading.Tasks.Task ConfirmSendsmsAsync(string cCommand, int nId, int nTable, int nTypeaccept, int nUserid, string cDesCancel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FinishCallMethod", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int FinishCallMethod(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FinishCallMethod", ReplyAction="*")]
        System.Threading.Tasks.Task<int> FinishCallMethodAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FinishCallMethodserver", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int FinishCallMethodserver(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FinishCallMethodserver", ReplyAction="*")]
        System.Threading.Tasks.Task<int> FinishCallMethodserverAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SENDVERIFICATIONCODE", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SENDVERIFICATIONCODE(string cDomainName, string cUsername, string cPassword, string cMobileno, int nVerificationid, int nCodeVerification);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SENDVERIFICATIONCODE", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SENDVERIFICATIONCODEAsync(string cDomainName, string cUsername, string cPassword, string cMobileno, int nVerificationid, int nCodeVerification);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/rectown", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool rectown(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/rectown", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> rectownAsync(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/zzrectown", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool zzrectown(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/zzrectown", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> zzrectownAsync(int nAccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/addinphonebook", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string addinphonebook(string cDomainName, string cUsername, string cPassword, string phonebookcode, string cMobileno, string Companyname, string Fullname, string sexid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/addinphonebook", ReplyAction="*")]
        System.Threading.Tasks.Task<string> addinphonebookAsync(string cDomainName, string cUsername, string cPassword, string phonebookcode, string cMobileno, string Companyname, string Fullname, string sexid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/myBill", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable myBill(string cCommand, string cDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/myBill", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> myBillAsync(string cCommand, string cDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetwaittrySend", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void GetwaittrySend(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetwaittrySend", ReplyAction="*")]
        System.Threading.Tasks.Task GetwaittrySendAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckFeeVoice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] CheckFeeVoice(string[] cData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckFeeVoice", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> CheckFeeVoiceAsync(string[] cData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendVoice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SendVoiceResponse SendVoice(SendVoiceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendVoice", ReplyAction="*")]
        System.Threading.Tasks.Task<SendVoiceResponse> SendVoiceAsync(SendVoiceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMessageFormOP", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void GetMessageFormOP(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMessageFormOP", ReplyAction="*")]
        System.Threading.Tasks.Task GetMessageFormOPAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllcharge", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void GetAllcharge(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllcharge", ReplyAction="*")]
        System.Threading.Tasks.Task GetAllchargeAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOpCharge", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetOpCharge(string cCommand, string cServername, string cusername, string cPassword, string cdomainname, int nPerprice, string cWebService);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOpCharge", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetOpChargeAsync(string cCommand, string cServername, string cusername, string cPassword, string cdomainname, int nPerprice, string cWebService);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ViberCheckSend", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] ViberCheckSend(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ViberCheckSend", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> ViberCheckSendAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VibercheckGet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void VibercheckGet(string cCommand, string[] cPara);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VibercheckGet", ReplyAction="*")]
        System.Threading.Tasks.Task VibercheckGetAsync(string cCommand, string[] cPara);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ViberGet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void ViberGet(string cCommand, string[] cPara);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ViberGet", ReplyAction="*")]
        System.Threading.Tasks.Task ViberGetAsync(string cCommand, string[] cPara);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ViberSend", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] ViberSend(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ViberSend", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> ViberSendAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Santralreports", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Santralreports(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Santralreports", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SantralreportsAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Santralsms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Santralsms(string cCommand, long nsantralid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Santralsms", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SantralsmsAsync(string cCommand, long nsantralid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMessagefromServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void GetMessagefromServer(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMessagefromServer", ReplyAction="*")]
        System.Threading.Tasks.Task GetMessagefromServerAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReciveMessagein7array", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetReciveMessagein7array(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromnumber, string cFromDate, string cToDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReciveMessagein7array", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetReciveMessagein7arrayAsync(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromnumber, string cFromDate, string cToDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/statecity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] statecity(string cCoomand, string param1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/statecity", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> statecityAsync(string cCoomand, string param1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDataSantral", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetDataSantral(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDataSantral", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetDataSantralAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetadpR", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void GetadpR(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetadpR", ReplyAction="*")]
        System.Threading.Tasks.Task GetadpRAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetNumber(string cDomainname, string cUsername, string cpassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetNumber", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetNumberAsync(string cDomainname, string cUsername, string cpassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FixSend", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int FixSend(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FixSend", ReplyAction="*")]
        System.Threading.Tasks.Task<int> FixSendAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/autorizeasanak", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool autorizeasanak(string cDomainname, string cUsername, string cpassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/autorizeasanak", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> autorizeasanakAsync(string cDomainname, string cUsername, string cpassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/linkphonebook", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string linkphonebook(int naccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/linkphonebook", ReplyAction="*")]
        System.Threading.Tasks.Task<string> linkphonebookAsync(int naccountusesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkurlvalid", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void checkurlvalid(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkurlvalid", ReplyAction="*")]
        System.Threading.Tasks.Task checkurlvalidAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ForgetPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ForgetPassword(string cDomainname, string cUsername, string cMobileno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ForgetPassword", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ForgetPasswordAsync(string cDomainname, string cUsername, string cMobileno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/chargeuser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string chargeuser(string cDomainname, string cUsername, string cpassword, string cUsercharge, long nCharge, string cDesCharge);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/chargeuser", ReplyAction="*")]
        System.Threading.Tasks.Task<string> chargeuserAsync(string cDomainname, string cUsername, string cpassword, string cUsercharge, long nCharge, string cDesCharge);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSmsAsanak", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void GetSmsAsanak(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSmsAsanak", ReplyAction="*")]
        System.Threading.Tasks.Task GetSmsAsanakAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetsmsRahyabDll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void GetsmsRahyabDll(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetsmsRahyabDll", ReplyAction="*")]
        System.Threading.Tasks.Task GetsmsRahyabDllAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SantralConfig", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] SantralConfig(string cUSername, string cPassword, string cDomainname, string cCommand, int typeodata, string[] cValues, string[] cDatas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SantralConfig", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> SantralConfigAsync(string cUSername, string cPassword, string cDomainname, string cCommand, int typeodata, string[] cValues, string[] cDatas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SantralData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SantralData(string cUSername, string cPassword, string cDomainname, string cData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SantralData", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SantralDataAsync(string cUSername, string cPassword, string cDomainname, string cData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActivateCentral", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ActivateCentral(string cUSername, string cPassword, string cDomainname, string cSerial, bool lActivationType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActivateCentral", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ActivateCentralAsync(string cUSername, string cPassword, string cDomainname, string cSerial, bool lActivationType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MoneybacktoUseraccount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string MoneybacktoUseraccount(string cCommand, int nservice, int nSmsServerid, int naccountid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MoneybacktoUseraccount", ReplyAction="*")]
        System.Threading.Tasks.Task<string> MoneybacktoUseraccountAsync(string cCommand, int nservice, int nSmsServerid, int naccountid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/telegramonoff", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void telegramonoff();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/telegramonoff", ReplyAction="*")]
        System.Threading.Tasks.Task telegramonoffAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MoneybacktoUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void MoneybacktoUser(string cCommand, int nservice, int nSmsServerid, int nBackAccountid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MoneybacktoUser", ReplyAction="*")]
        System.Threading.Tasks.Task MoneybacktoUserAsync(string cCommand, int nservice, int nSmsServerid, int nBackAccountid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WriteXMLS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string WriteXMLS(string cXMLS);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WriteXMLS", ReplyAction="*")]
        System.Threading.Tasks.Task<string> WriteXMLSAsync(string cXMLS);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KillProccess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int KillProccess(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KillProccess", ReplyAction="*")]
        System.Threading.Tasks.Task<int> KillProccessAsync(string cCommand);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkSendEmailToServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool checkSendEmailToServer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkSendEmailToServer", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> checkSendEmailToServerAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetEmails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool GetEmails();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetEmails", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> GetEmailsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendArea", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SendArea(string cUserName, string cPassword, string cBody, long nRandomList, int nCMessage, string m_SchedulDate, string cDomainname, string cFromNumber, long npro, string careacode, string cfilter, long nbank, int nSpeedsms, int nPeriodmin, string cStartTime, string cEndTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendArea", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendAreaAsync(string cUserName, string cPassword, string cBody, long nRandomList, int nCMessage, string m_SchedulDate, string cDomainname, string cFromNumber, long npro, string careacode, string cfilter, long nbank, int nSpeedsms, int nPeriodmin, string cStartTime, string cEndTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendMMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SendMMSResponse SendMMS(SendMMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendMMS", ReplyAction="*")]
        System.Threading.Tasks.Task<SendMMSResponse> SendMMSAsync(SendMMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSmsShort", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SendSmsShort(string cUserName, string cPassword, string cBody, string cSmsnumber, string cDomainname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSmsShort", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendSmsShortAsync(string cUserName, string cPassword, string cBody, string cSmsnumber, string cDomainname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SendSms(string cUserName, string cPassword, string cBody, string cSmsnumber, string cGetid, int nCMessage, int nTypeSent, string m_SchedulDate, string cDomainname, string cFromNumber, int nSpeedsms, int nPeriodmin, string cstarttime, string cEndTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSms", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendSmsAsync(string cUserName, string cPassword, string cBody, string cSmsnumber, string cGetid, int nCMessage, int nTypeSent, string m_SchedulDate, string cDomainname, string cFromNumber, int nSpeedsms, int nPeriodmin, string cstarttime, string cEndTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckFeeSms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] CheckFeeSms(string[] cSystemChecker);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckFeeSms", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> CheckFeeSmsAsync(string[] cSystemChecker);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSms1To1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long[] SendSms1To1(string cDomainname, string cUserName, string cPassword, string[] aBody, string[] aMobileno, long[] aGetid, int[] aCMessage, string[] aFromNumber, int[] atypeUnicodemessage, string[] am_SchedulDate, int nTypeSent, int nSpeedsms, int nPeriodmin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSms1To1", ReplyAction="*")]
        System.Threading.Tasks.Task<long[]> SendSms1To1Async(string cDomainname, string cUserName, string cPassword, string[] aBody, string[] aMobileno, long[] aGetid, int[] aCMessage, string[] aFromNumber, int[] atypeUnicodemessage, string[] am_SchedulDate, int nTypeSent, int nSpeedsms, int nPeriodmin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDelivery", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetDelivery(string cUserName, string cPassword, string[] aSid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDelivery", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetDeliveryAsync(string cUserName, string cPassword, string[] aSid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChangePassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ChangePassword(string cUserName, string cPassword, string cNewPassword, string cDomainName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChangePassword", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ChangePasswordAsync(string cUserName, string cPassword, string cNewPassword, string cDomainName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetuserInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetuserInfo(string cUserName, string cPassword, string cDomainName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetuserInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetuserInfoAsync(string cUserName, string cPassword, string cDomainName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDeliveryWithGetid", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetDeliveryWithGetid(string cUserName, string cPassword, string cGetid, bool lReturnSid, string cDomainname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDeliveryWithGetid", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetDeliveryWithGetidAsync(string cUserName, string cPassword, string cGetid, bool lReturnSid, string cDomainname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReceivesmsLowLevel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReceivesmsLowLevelResponse ReceivesmsLowLevel(ReceivesmsLowLevelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReceivesmsLowLevel", ReplyAction="*")]
        System.Threading.Tasks.Task<ReceivesmsLowLevelResponse> ReceivesmsLowLevelAsync(ReceivesmsLowLevelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReceiveSms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ReceiveSms(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromnumber, string cFromDate, string cToDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReceiveSms", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> ReceiveSmsAsync(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromnumber, string cFromDate, string cToDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteReceivedMessages", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] DeleteReceivedMessages(string cUserName, string cPassword, string cDomainName, long[] nMessageIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteReceivedMessages", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> DeleteReceivedMessagesAsync(string cUserName, string cPassword, string cDomainName, long[] nMessageIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChangeReceiveNo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ChangeReceiveNo(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChangeReceiveNo", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ChangeReceiveNoAsync(string cUserName, string cPassword, bool lReceiveAllmsg, string cDomainName, string cFromNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsTrySendToServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SmsTrySendToServer(int naccountUsesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsTrySendToServer", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SmsTrySendToServerAsync(int naccountUsesid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsTrySendToServer1To1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SmsTrySendToServer1To1();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsTrySendToServer1To1", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SmsTrySendToServer1To1Async();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMessageDelivery1to1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int[] GetMessageDelivery1to1(string cUserName, string cPassword, string cDomainname, long[] longid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMessageDelivery1to1", ReplyAction="*")]
        System.Threading.Tasks.Task<int[]> GetMessageDelivery1to1Async(string cUserName, string cPassword, string cDomainname, long[] longid);
    }
}
