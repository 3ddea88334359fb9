/*
 * Runs as a tray agent that links a web service to local devices. A timer pulls queued SMS from
 * the service, sends them through a web SMS panel and reports received messages back. A 1 s timer
 * polls a native caller-ID library and posts each caller number. A SignalR hub connection delivers
 * print, card-terminal and printer-list jobs. Print jobs fetch JSON and print a DevExpress layout
 * from the Rep folder, and terminal jobs post their outcome back. Each channel has its own token
 * in application settings, and failed SMS reports wait there to be retried.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using POS_PC_v3;
using System.Timers;
using SSP1126.PcPos.BaseClasses;
using SSP1126.PcPos.Enums;
using SSP1126.PcPos.Infrastructure;
using DevExpress.XtraReports.UI;
using DevExpress.DataAccess.Json;

namespace SmsWin
{
    /// <summary>
    /// Holds the state of all three channels in instance fields. The nested classes at the end are
    /// the JSON shapes exchanged with the service.
    /// </summary>
    public class Main : Form
    {
        /// <summary>
        /// Checked by connectToModem on every SMS cycle; when set, the cycle is restarted through
        /// startSmsTimer before it goes on.
        /// </summary>
        private bool errorModem;

        /// <summary>
        /// Base address for every /api/sms endpoint and for the SignalR hub. A readonly field can
        /// still be assigned in the constructor, which replaces it with the first entry of
        /// Utils.getConfig().
        /// </summary>
        private readonly string SERVICE_URL = "http://sms-service.example";

        /// <summary>
        /// Intervals in milliseconds: the caller-ID poll runs every 1 s, the first SMS poll comes
        /// 15 s after startSmsTimer, and SignalR reconnect attempts come every 30 s.
        /// </summary>
        private readonly int CALL_TIMER_INTERVAL = 1000;
        private readonly int TIMER_INTERVAL = 15000;
        private readonly int TIMER_INTERVAL_ERROR = 30000;
        /// <summary>
        /// Used after each completed SMS cycle and after request errors. It is not readonly because
        /// a 401 from api/sms/get sets it to 0. After that, done() and showRequestError no longer
        /// restart sms_timer, and the SMS error label shows the direct-settings text.
        /// </summary>
        private int SMS_TIMER_INTERVAL_ERROR = 30000;

        /// <summary>
        /// Reconnect timer created when the hub connection closes. Its Elapsed event runs on a
        /// thread-pool thread, unlike the three Windows Forms timers. Every reconnect path stops,
        /// disposes and nulls it, so at most one exists.
        /// </summary>
        private System.Timers.Timer aTimer;

        /// <summary>
        /// Set by connectSignalR on each attempt. GetPrinterList reads Connection.ConnectionId so
        /// the reply can be matched to this connection.
        /// </summary>
        public IHubProxy Proxy { get; set; }
        public HubConnection Connection { get; set; }

        public Main()
        {
            // Must run before the try block, because log writes to error_panel_label, which
            // InitializeComponent creates.
            InitializeComponent();
            try
            {
                string[] config = Utils.getConfig();
                // A null or empty config keeps the built-in address, and only the first element is
                // ever used.
                if (config != null && config.Count() > 0)
                {
                    SERVICE_URL = config[0];
                }
            }
            catch (Exception ex)
            {
                log(ex.Message);
            }
        }

        /// <summary>
        /// Wires the timer handlers, then starts each channel only if its token is stored;
        /// otherwise it shows that channel's setup panel. The SMS and call tokens start Forms
        /// timers on the UI thread, while the print token starts a background hub connection.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            try
            {
                log("start");
               

                setVersion();

                server_address.Text = SERVICE_URL;

                // Handlers are attached once here rather than on each start, so restarting a timer
                // never adds a second subscription.
                sms_timer.Tick += new EventHandler(SmsEventProcessor);
                call_timer.Tick += new EventHandler(CallTimerEventProcessor);
                signalr_timer.Tick += new EventHandler(SignalRTimerEventProcessor);
                
                
                if (String.IsNullOrEmpty(Properties.Settings.Default.token))
                {
                    token_panel.Visible = true;
                }
                else
                {
                    startSmsTimer();
                }

                if (String.IsNullOrEmpty(Properties.Settings.Default.call_token))
                {
                    call_token_panel.Visible = true;
                }
                else
                {
                    startCallTimer();
                }

                if (String.IsNullOrEmpty(Properties.Settings.Default.print_token))
                {
                    print_token_panel.Visible = true;
                }
                else
                {
                    connectSignalRTask();
                }

                // Load runs once per form, so the PcPos factory events are subscribed only once.
                posInit();

                // The form is later hidden rather than closed, so the tray icon and its
                // double-click are how the window comes back.
                ShowInTaskbar = true;
                notifyIcon1.Visible = true;

                notifyIcon1.BalloonTipTitle = "نرم افزار آبان";
                notifyIcon1.BalloonTipText = "ارتباط برقرار شد.";
                notifyIcon1.ShowBalloonTip(5000);

            }
            catch (Exception ex)
            {
                // A startup failure is shown and logged; channels that were started before the
                // failure keep running.
                MessageBox.Show(ex.Message);
                log(ex.Message);

            }
        }

        private void setVersion()
        {
            System.Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            version.Text = ver.ToString();
        }

        /// <summary>
        /// Entry points of the caller-ID library named by path, called with StdCall and ANSI
        /// strings. The library fills in each ref Int16 argument, and byte arrays are buffers it
        /// writes into. GetNewAnswer returns an event code, which CallTimerEventProcessor uses to
        /// choose the matching Get call.
        /// </summary>
        [DllImport(path, CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]

        public static extern Int16 GetNewAnswer(byte[] data);

        [DllImport(path, CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]
        public static extern void GetAnswer(ref Int16 DeviceIndex, ref Int16 LineIndex);

        [DllImport(path, CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]
        public static extern void GetCallerID(ref Int16 DeviceIndex, ref Int16 LineIndex, byte[] CallerIDNumber);

        [DllImport(path, CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]
        public static extern void GetHockOn(ref Int16 DeviceIndex, ref Int16 LineIndex, ref Int16 TimeSec1);

        [DllImport(path, CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]
        public static extern void GetMissedCall(ref Int16 DeviceIndex, ref Int16 LineIndex, ref Int16 Ring);

        [DllImport(path, CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]
        public static extern void GetHockOff(ref Int16 DeviceIndex, ref Int16 LineIndex);

        [DllImport(path, CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]
        public static extern void GetDialNumber2(ref Int16 DeviceIndex, ref Int16 LineIndex, ref Int16 Dial);

        [DllImport(path, CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]
        public static extern void GetRing(ref Int16 DeviceIndex, ref Int16 LineIndex, ref Int16 Ring);

        [DllImport(path, CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]
        public static extern void GetLineDisconnect(ref Int16 DeviceIndex, ref Int16 LineIndex);

        [DllImport(path, CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]
        public static extern void GetDeviceConnect(ref Int16 DeviceIndex, ref Int16 SerialDevice,
            ref Int16 LineCountOfDevice);

        [DllImport(path, CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi)]
        public static extern void GetDeviceDisConnect(ref Int16 DeviceIndex);

        /// <summary>
        /// Must be const because attribute arguments need compile-time constants. P/Invoke loads
        /// the DLL at the first call, not at startup.
        /// </summary>
        public const string path = "DllTechnoCaller.dll";

        /// <summary>
        /// Creates the PcPos factory once and attaches its CardSwiped and PosResultReceived events.
        /// These report the results of purchases started by SendAmountPcStater.
        /// </summary>
        private void posInit()
        {
            if (_PcPosFactory == null)
            {
                _PcPosFactory = new PcPosFactory();
            }

            _PcPosFactory.CardSwiped += _PosClient_CardSwiped;
            _PcPosFactory.PosResultReceived += _PosClient_PosResultReceived;
        }

        /// <summary>
        /// The factory, the socket and the serial port are reused across card-terminal jobs;
        /// SendMessage closes the previous socket or port before opening a new one.
        /// </summary>
        private PcPosFactory _PcPosFactory;
        System.Net.Sockets.Socket soc;
        SerialPort port;

        /// <summary>
        /// Runs the hub connection on a pool thread, so the UI thread is not held while Start is
        /// awaited.
        /// </summary>
        void connectSignalRTask()
        {
            Task.Run(() =>
            {
                connectSignalR();
            });
        }
        /// <summary>
        /// Builds a fresh HubConnection on every attempt, sends the print token as a Token header,
        /// subscribes to its events, starts it and announces this PC with pcconnect. As async void
        /// it returns nothing to its caller, so the catch block handles failures itself by showing
        /// the print error and scheduling a retry.
        /// </summary>
        async void connectSignalR()
        {
            try
            {
                log("connectSignalR");

                Connection = new HubConnection(SERVICE_URL);
                Connection.Headers.Add("Token", Properties.Settings.Default.print_token);
                Proxy = Connection.CreateHubProxy("GroupPcHub");

                Connection.Received += Connection_Received;
                Connection.Closed += Connection_Closed;

                await Connection.Start();
                await Proxy.Invoke("pcconnect");
            }
            catch (Exception ex)
            {
                log("connectSignalR Exception" + ex.Message);
                // The catch runs on a pool thread, so UI and Forms-timer changes are marshaled.
                // The reconnect timer is dropped, so only signalr_timer retries, 30 s later,
                // through SignalRTimerEventProcessor.
                this.Invoke(new MethodInvoker(delegate
                {
                    errorPrintLabel.Visible = true;
                    errorPrintLabel.Text = "ارتباط با سرور برقرار نیست!";
                    errorPrintBtn.Visible = true;

                    if (aTimer != null)
                    {
                        aTimer.Stop();
                        aTimer.Dispose();
                        aTimer = null;
                    }

                    signalr_timer.Stop();
                    signalr_timer.Interval = TIMER_INTERVAL_ERROR;
                    signalr_timer.Start();
                }));

            }
        }

        /// <summary>
        /// Each hub message is JSON whose A list holds, as its first item, a further JSON string
        /// for PrintModel. Type chooses the job, and each job starts on its own task so this
        /// handler returns quickly. Unknown types are ignored; malformed data, such as an empty A,
        /// is only logged.
        /// </summary>
        void Connection_Received(string data)
        {
            log("connectSignalR Connection_Received" + data);
            try
            {
                var json = JsonConvert.DeserializeObject<ParseReceiveData>(data);
                var printModel = JsonConvert.DeserializeObject<PrintModel>(json.A[0]);
                if (printModel.Type == "PRINT")
                {
                    downloadDataTask(printModel);
                }
                if (printModel.Type == "POS")
                {
                    POSTask(printModel);
                }
                if (printModel.Type == "GetPrinterList")
                {
                    GetPrinterListTask();
                }

            }
            catch(Exception ex)
            {
                log("connectSignalR Connection_Received Exception" + ex.Message);
            }
            
        }

        /// <summary>
        /// Schedules one reconnect 30 s after the connection ends, using a fresh aTimer whose
        /// Elapsed handler runs SignalRTimerEventProcessor on a pool thread.
        /// </summary>
        void Connection_Closed()
        {
            if (aTimer != null)
            {
                aTimer.Stop();
                aTimer.Dispose();
                aTimer = null;
            }

            aTimer = new System.Timers.Timer();
            aTimer.Elapsed += SignalRTimerEventProcessor;
            aTimer.Interval = TIMER_INTERVAL_ERROR;
            aTimer.Start();
        }
        void GetPrinterListTask()
        {
            Task.Run(() =>
            {
                GetPrinterList();
            });
        }
        /// <summary>
        /// Collects every installed printer name and posts the list together with the hub
        /// connection id.
        /// </summary>
        void GetPrinterList()
        {
            log("connectSignalR GetPrinterList");

            List<string> list = new List<string>();
            foreach(string s in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                list.Add(s);
            }

            var myP = new myprinterlist();
            myP.connectionid = Connection.ConnectionId;
            myP.printerlist = list;
            receive_printerlist(myP);
        }
        private async void receive_printerlist(myprinterlist call)
        {
            await printerlist(call, false);
        }
        private class myprinterlist
        {
            public string connectionid { get; set; }
            public List<string> printerlist { get; set; }
        }
        /// <summary>
        /// Posts the list to api/sms/printerlist, authorized with the print token.
        /// </summary>
        private async Task printerlist(myprinterlist call, bool fromError)
        {
            log("receive api/sms/printerlist");
            await printerlistAsync(SERVICE_URL + "/api/sms/printerlist", call);
        }
        /// <summary>
        /// Posts the model as JSON in one form field with an empty name, so the body is "="
        /// followed by the URL-encoded JSON. The result is "OK" when the body is OK, otherwise the
        /// status name. Because HttpStatusCode.OK prints as "OK", any 200 reply yields "OK"
        /// whatever its body, while a 500 yields "InternalServerError". Exceptions are logged,
        /// shown on the print tab and return "0".
        /// </summary>
        private async Task<string> printerlistAsync(string path, myprinterlist param)
        {
            try
            {
                var values = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("", JsonConvert.SerializeObject(param))
                });

                // A new HttpClient is made per request; the token header tells the service which
                // channel's credentials to check.
                var client = new HttpClient();
                client.DefaultRequestHeaders.Add("token", Properties.Settings.Default.print_token);
                var product = "";

                HttpResponseMessage response = await client.PostAsync(path, values);
                if (response.IsSuccessStatusCode)
                {
                    product = await response.Content.ReadAsStringAsync();
                }

                return product == "OK" ? product : response.StatusCode.ToString();
            }
            catch (HttpRequestException exception)
            {
                log(exception.Message);
                showPrintRequestError();
                return "0";
            }
            catch (Exception exception)
            {
                log(exception.Message);
                showPrintRequestError();
                return "0";
            }
        }

        /// <summary>
        /// Resumes the SMS channel. A persisted unreported send id is retried first, then a
        /// persisted received message, and the 15 s poll starts only when neither exists. A retry
        /// that succeeds calls startSmsTimer again, so one pending item of each kind is cleared in
        /// two passes before polling resumes.
        /// </summary>
        private void startSmsTimer()
        {
            // Logs how many pool threads are busy when the channel restarts.
            log("tasks => " + GetWorkingThreads().ToString());

            log("startSmsTimer");

            errorSmsBtn.Visible = false;
            errorSmsLabel.Visible = false;

            // Shows the company and branch names that the config fetch saved after the SMS token
            // was entered.
            company_name.Text = Properties.Settings.Default["company_name"].ToString() + " - " +
                                Properties.Settings.Default["shobe_name"].ToString();

            if (!String.IsNullOrEmpty(Properties.Settings.Default.sent))
            {
                sentTask(Properties.Settings.Default.sent, true);
            }
            else if (!String.IsNullOrEmpty(Properties.Settings.Default.receive))
            {
                Tbl_SendRecieveSMS sms =
                    JsonConvert.DeserializeObject<Tbl_SendRecieveSMS>(Properties.Settings.Default.receive);
                receiveTask(sms, true);
            }
            else
            {
                sms_timer.Stop();
                sms_timer.Interval = TIMER_INTERVAL;
                sms_timer.Start();
            }
        }

        /// <summary>
        /// Busy worker threads equal the maximum minus the available count; with 1000 max and 992
        /// available it returns 8.
        /// </summary>
        private int GetWorkingThreads()
        {
            int maxThreads, completionThreads;
            ThreadPool.GetMaxThreads(out maxThreads, out completionThreads);

            int availableThreads;
            ThreadPool.GetAvailableThreads(out availableThreads, out completionThreads);

            return maxThreads - availableThreads;
        }

        /// <summary>
        /// Stopping first resets the countdown if the timer was already running.
        /// </summary>
        private void startCallTimer()
        {
            log("startCallTimer");
            call_timer.Stop();
            call_timer.Interval = CALL_TIMER_INTERVAL;
            call_timer.Start();
        }

        /// <summary>
        /// Each tick stops the timer, hands one poll of the native library to a pool task and
        /// restarts the timer at once, so polls come 1 s apart without waiting for the previous
        /// task. A zero code means no event; other codes read the matching details, and only
        /// caller-ID events reach the service.
        /// </summary>
        private void CallTimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            call_timer.Stop();

            Task.Run(() =>
            {
                try
                {
                    // GetNewAnswer gets a 300-byte scratch buffer that is then discarded; only its
                    // return code is used.
                    Int16 Value = GetNewAnswer(new byte[300]);
                    if (Value != 0)
                    {
                        // Seeded with 1; the Get calls overwrite them with the device and line
                        // that raised the event.
                        Int16 DevIndex = 1;
                        Int16 LineIndex = 1;
                        if (Value == 1)
                        {
                            GetAnswer(ref DevIndex, ref LineIndex);

                            log("CallTimerEventProcessor => " + "دستگاه شماره " + DevIndex.ToString() +
                                "- خط شماره " + LineIndex.ToString() + " پاسخگویی");
                        }

                        if (Value == 2)
                        {
                            byte[] temp = new byte[300];
                            GetCallerID(ref DevIndex, ref LineIndex, temp);
                            // The library fills the buffer with ANSI text padded by zero bytes.
                            // Decoding with the system code page and removing every \0 leaves the
                            // number text; a buffer holding "021555" and 294 zero bytes yields
                            // "021555".
                            string Number = System.Text.Encoding.Default.GetString(temp).Replace("\0", string.Empty);
                            // Blank or whitespace-only results are dropped, so an event without a
                            // caller number posts nothing.
                            if (!String.IsNullOrEmpty(Number) && !String.IsNullOrEmpty(Number) &&
                                !String.IsNullOrWhiteSpace(Number))
                            {
                                var call = new Tbl_ReciveCall();
                                call.ReciveNumber = Number;

                                log("CallTimerEventProcessor => " + call.ReciveNumber);
                                // Posting runs on another pool task; the poll does not wait for
                                // its result.
                                receive_call(call);
                            }
                        }

                        if (Value == 7)
                        {
                            GetLineDisconnect(ref DevIndex, ref LineIndex);

                            log("CallTimerEventProcessor => " + "دستگاه شماره " + DevIndex.ToString() +
                                "- خط شماره " + LineIndex.ToString() + "- قطع شدن خط متصل");
                        }

                        if (Value == 20)
                        {
                            GetLineDisconnect(ref DevIndex, ref LineIndex);

                            log("CallTimerEventProcessor => " + "دستگاه شماره " + DevIndex.ToString() +
                                "- خط شماره " + LineIndex.ToString() + "- وصل شدن خط ");
                        }

                        if (Value == 9)
                        {
                            // Sentinels that GetDeviceConnect overwrites; only the device index is
                            // logged.
                            Int16 SerialDevice = -1;
                            Int16 LineCountOfDevice = -1;
                            GetDeviceConnect(ref DevIndex, ref SerialDevice, ref LineCountOfDevice);

                            log("CallTimerEventProcessor => " + "دستگاه شماره " + DevIndex.ToString() +
                                " اتصال دستگاه ");
                        }

                        if (Value == 10)
                        {
                            GetDeviceDisConnect(ref DevIndex);
                            log("CallTimerEventProcessor => " + "دستگاه شماره " + DevIndex.ToString() +
                                " قطع دستگاه از پورت USB");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the native calls, including a DLL that cannot be found, are
                    // logged, and the next tick polls again.
                    log("CallTimerEventProcessor => " + ex.Message);
                }
            });

            // The restart happens right after the task is launched, not when it finishes.
            call_timer.Interval = CALL_TIMER_INTERVAL;
            call_timer.Start();
        }

        /// <summary>
        /// One SMS cycle: stops the timer, clears both completion flags, then sends queued outgoing
        /// messages and collects incoming ones on two parallel tasks. done() restarts the timer
        /// only after both flags are set again.
        /// </summary>
        private void SmsEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            sms_timer.Stop();
            if (connectToModem())
            {
                doneGet = false;
                doneReceive = false;
                getSmsTask();
                getReceiveSmsTask();
            }
        }

        /// <summary>
        /// Shared handler for signalr_timer ticks, aTimer elapses, the print retry button and
        /// save_print. It discards the reconnect timer, stops signalr_timer so that timer fires
        /// only once, and starts a new connection attempt.
        /// </summary>
        private void SignalRTimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            if (aTimer != null)
            {
                aTimer.Stop();
                aTimer.Dispose();
                aTimer = null;
            }


            signalr_timer.Stop();
            connectSignalRTask();
        }

        /// <summary>
        /// Appends a line to the admin log label. From a worker thread it uses Invoke, which blocks
        /// until the UI thread has applied the change.
        /// </summary>
        public void log(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { error_panel_label.Text += text + "\n"; }));
            }
            else
            {
                error_panel_label.Text += text + "\n";
            }
        }

        /// <summary>
        /// Always returns true, so callers never skip their work; the errorModem flag only adds a
        /// restart of the SMS cycle.
        /// </summary>
        private bool connectToModem()
        {
            log("connectToModem");
            if (errorModem)
            {
                log("connectToModem kylix errorModem reconnect");
                startSmsTimer();
            }

            return true;
        }

        /// <summary>
        /// Sends one message through the web panel chosen by the modem setting and reports whether
        /// it was accepted. Any other setting, or an exception, returns false, so sendsms does not
        /// report the message as sent. Setting 2 sends the text with the verification id.
        /// </summary>
        private bool Send_SMS(string mobile_number, string text, string _params, int verificationCode,
            Tbl_SendRecieveSMS sms)
        {
            log("Send_SMS");
            if (Properties.Settings.Default.modem == 2)
            {
                try
                {
                    log("Send_SMS web " + mobile_number);
                    if (EmailSms.SendSms(new EmailSmsViewModel
                    {
                        PanelUsername = Properties.Settings.Default.sms_web_user,
                        PanelPassword = Properties.Settings.Default.sms_web_password,
                        PanelNumber = Properties.Settings.Default.sms_web_number.ToString(),
                        PanelVerifacationId = verificationCode,
                        Mobile = Utils.normalizeMobileNumber(mobile_number),
                        SmsBody = text
                    }))
                    {
                        log("Send_SMS web " + Utils.normalizeMobileNumber(mobile_number) + " OK");

                        return true;
                    }
                }
                catch (Exception exception)
                {
                    log("Send_SMS web " + Utils.normalizeMobileNumber(mobile_number) + " error " + exception.Message);
                }
            }

            // Setting 3 picks the body by the panel number. A sender starting with "9" sends the
            // message text with id 0; any other sender sends the params with the verification id.
            if (Properties.Settings.Default.modem == 3)
            {
                try
                {
                    log("Send_SMS web " + Utils.normalizeMobileNumber(mobile_number));
                    string from = Properties.Settings.Default.sms_web_number.ToString();
                    string res = "";
                    if (from.StartsWith("9"))
                    {
                        res = EmailSms.SendFarapayamakSms(new EmailSmsViewModel
                        {
                            PanelUsername = Properties.Settings.Default.sms_web_user,
                            PanelPassword = Properties.Settings.Default.sms_web_password,
                            PanelNumber = from,
                            PanelVerifacationId = 0,
                            Mobile = Utils.normalizeMobileNumber(mobile_number),
                            SmsBody = sms.SMS_Text,
                        });
                    }
                    else
                    {
                        res = EmailSms.SendFarapayamakSms(new EmailSmsViewModel
                        {
                            PanelUsername = Properties.Settings.Default.sms_web_user,
                            PanelPassword = Properties.Settings.Default.sms_web_password,
                            PanelNumber = from,
                            PanelVerifacationId = verificationCode,
                            Mobile = Utils.normalizeMobileNumber(mobile_number),
                            SmsBody = _params
                        });
                    }


                    // A reply longer than 14 characters counts as success and is kept on the
                    // message in RES; a shorter reply is logged as the error.
                    if (res.Length > 14)
                    {
                        sms.RES = res;
                        log("Send_SMS web " + Utils.normalizeMobileNumber(mobile_number) + " OK");
                        return true;
                    }
                    else
                    {
                        log("Send_SMS web " + Utils.normalizeMobileNumber(mobile_number) + " ERROR " + res);
                    }

                }
                catch (Exception exception)
                {
                    log("Send_SMS web " + Utils.normalizeMobileNumber(mobile_number) + " error " + exception.Message);
                }
            }

            return false;
        }

        private int Get_SMS_NO()
        {
            return 0;
        }

        /// <summary>
        /// Deletes the received message with the given id from the web panel through the SOAP
        /// client, using the saved panel credentials.
        /// </summary>
        private void SMS_Delete(long indx, int del_Type)
        {
            ServiceReference1.ServiceSoapClient smsService = new ServiceReference1.ServiceSoapClient();
            smsService.DeleteReceivedMessages(Properties.Settings.Default.sms_web_user,Properties.Settings.Default.sms_web_password,"exampledomain",new[]{indx});
        }

        private Tbl_SendRecieveSMS R_SMS(int smsn)
        {
            return null;
        }

        /// <summary>
        /// Brings the hidden form back and restores it from minimized.
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Validates the SMS setup: a modem must be chosen, and index 1 also needs a COM port and
        /// baud rate. The combo index is stored as the modem setting, so items 2 and 3 select the
        /// two web-panel branches in Send_SMS. After saving, the panel credentials are fetched from
        /// the service, which starts the SMS cycle when it succeeds.
        /// </summary>
        private void save_token_Click(object sender, EventArgs e)
        {
            if (modem_type.SelectedIndex == -1)
            {
                MessageBox.Show("لطفا نوع مودم را انتخاب نمایید.");
                return;
            }

            if (modem_type.SelectedIndex == 1)
            {
                if (string.IsNullOrEmpty(com_port.Text))
                {
                    MessageBox.Show("لطفا Com Port مودم را وارد نمایید.");
                    return;
                }

                if (string.IsNullOrEmpty(baud_rate.Text))
                {
                    MessageBox.Show("لطفا Baud Rate مودم را وارد نمایید.");
                    return;
                }
            }

            Properties.Settings.Default["token"] = token.Text;
            Properties.Settings.Default["modem"] = modem_type.SelectedIndex;

            if (modem_type.SelectedIndex == 1)
            {
                //com
                Properties.Settings.Default["comport"] = Convert.ToInt32(com_port.Text.Trim());
                Properties.Settings.Default["baudrate"] = Convert.ToInt32(baud_rate.Text.Trim());
            }

            Properties.Settings.Default.Save();
            token_panel.Visible = false;
            errorSmsBtn.Visible = false;
            errorSmsLabel.Visible = false;

            getMilavanConfig();
        }

        /// <summary>
        /// Fetches the panel user, password and number plus the company and branch names, trims and
        /// saves them, then starts the SMS cycle. A null result, from a failed status or an
        /// exception, reopens the token panel with an error instead.
        /// </summary>
        private async void getMilavanConfig()
        {
            log("receive api/sms/getabanconfig");
            var res = await getMilavanConfigData(SERVICE_URL + "/api/sms/getabanconfig");
            if (res != null)
            {
                Properties.Settings.Default["sms_web_user"] = res.SmsUser.Trim();
                Properties.Settings.Default["sms_web_password"] = res.SmsPassword.Trim();
                Properties.Settings.Default["sms_web_number"] = res.SmsNumber.Trim();
                Properties.Settings.Default["company_name"] = res.CompanyName.Trim();
                Properties.Settings.Default["shobe_name"] = res.ShobeName.Trim();
                Properties.Settings.Default.Save();

                startSmsTimer();
            }
            else
            {
                errorSmsLabel.Visible = true;
                errorSmsLabel.Text = "خطا در دریافت اطلاعات. اتصال به اینترنت را بررسی نمایید.";
                token_panel.Visible = true;
            }

        }

        /// <summary>
        /// Saves the call token as typed and starts the 1 s caller-ID poll.
        /// </summary>
        private void save_call_token_button_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default["call_token"] = call_token.Text;
            Properties.Settings.Default.Save();
            call_token_panel.Visible = false;
            errorCallLabel.Visible = false;
            errorCallBtn.Visible = false;

            startCallTimer();
        }

        void getSmsTask()
        {
            Task.Run(() =>
            {
                getSms();
            });
        }


        /// <summary>
        /// Fetches the queued outgoing messages and sends each in order; a null list, from an error
        /// or a 401, sends nothing. In every case doneGet is set and done() is asked to reschedule.
        /// </summary>
        private async void getSms()
        {
            log("getSms api/sms/get");

            var res = await GetAsync(SERVICE_URL + "/api/sms/get");

            if (res != null)
            {
                foreach (var sms in res)
                {
                    sendsms(sms);
                }
            }

            doneGet = true;
            done();
        }

        /// <summary>
        /// POSTs with no body and the SMS token. A successful body is deserialized as the message
        /// list, a 401 disables the SMS timer, and any other failing status returns an empty list.
        /// Exceptions are logged, shown through showRequestError and return null.
        /// </summary>
        private async Task<List<Tbl_SendRecieveSMS>> GetAsync(string path)
        {
            try
            {
                var client = new HttpClient();
                client.DefaultRequestHeaders.Add("token", Properties.Settings.Default.token);
                var product = new List<Tbl_SendRecieveSMS>();

                HttpResponseMessage response = await client.PostAsync(path, null);
                if (response.IsSuccessStatusCode)
                {
                    product = JsonConvert.DeserializeObject<List<Tbl_SendRecieveSMS>>(
                        await response.Content.ReadAsStringAsync());
                }

                // For a 401 the delegate stops sms_timer and sets the error interval to 0. The
                // exception thrown inside it comes back out of Invoke and reaches the catch below,
                // which logs it and shows the direct-settings text because the interval is now 0.
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        sms_timer.Stop();
                        SMS_TIMER_INTERVAL_ERROR = 0;
                        throw new Exception("تنظیمات پیامک بصورت مستقیم میباشد.");
                    }));

                    return null;
                }

                return product;
            }
            catch (HttpRequestException exception)
            {
                log(exception.Message);
                showRequestError();
                return null;
            }
            catch (Exception exception)
            {
                log(exception.Message);
                showRequestError();
                return null;
            }
        }

        private void showRequestError()
        {
            showRequestError(false);
        }

        /// <summary>
        /// Marshals to the UI thread and reschedules sms_timer at the error interval unless that
        /// interval is 0. It then shows the SMS retry button with a message: the direct-settings
        /// text when the interval is 0, otherwise the support text when general is true or the
        /// connection text when it is false.
        /// </summary>
        private void showRequestError(bool general)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                sms_timer.Stop();

                if (SMS_TIMER_INTERVAL_ERROR > 0)
                {
                    sms_timer.Interval = SMS_TIMER_INTERVAL_ERROR;
                    sms_timer.Start();
                }

                errorSmsBtn.Visible = true;
                errorSmsLabel.Visible = true;
                if (SMS_TIMER_INTERVAL_ERROR <= 0)
                {
                    errorSmsLabel.Text = "تنظیمات پیامک بصورت مستقیم میباشد.";
                }
                else
                {
                    errorSmsLabel.Text = general
                        ? "خطا در بروزرسانی اطلاعات. لطفا با پشتیبانی تماس بگیرید."
                        : "خطا در بروزرسانی اطلاعات. اتصال به اینترنت را بررسی نمایید.";
                }
            }));
        }

        private void showAdminRequestError()
        {
            showAdminRequestError(false);
        }

        /// <summary>
        /// Shows the admin-tab error only; no timer is touched.
        /// </summary>
        private void showAdminRequestError(bool general)
        {
            this.Invoke(new MethodInvoker(delegate { admin_error.Visible = true;
                admin_error.Text = general ? 
                    "خطا. لطفا با پشتیبانی تماس بگیرید." : 
                    "خطا. اتصال به اینترنت را بررسی نمایید.";
            }));
        }

        private void showPrintRequestError()
        {
            showPrintRequestError(false);
        }

        /// <summary>
        /// Shows the print retry button, whose click reconnects through SignalRTimerEventProcessor.
        /// </summary>
        private void showPrintRequestError(bool general)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                errorPrintBtn.Visible = true;
                errorPrintLabel.Visible = true;
                errorPrintLabel.Text = general ? "خطا در بروزرسانی اطلاعات. لطفا با پشتیبانی تماس بگیرید." : "خطا در بروزرسانی اطلاعات. اتصال به اینترنت را بررسی نمایید.";
            }));
        }

        /// <summary>
        /// Same posting scheme as printerlistAsync, with the print token; its errors appear on the
        /// SMS tab through showRequestError.
        /// </summary>
        private async Task<string> PosResultAsync(string path, PrintModel param)
        {
            try
            {
                var values = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("", JsonConvert.SerializeObject(param))
                });

                var client = new HttpClient();
                client.DefaultRequestHeaders.Add("token", Properties.Settings.Default.print_token);
                var product = "";

                HttpResponseMessage response = await client.PostAsync(path, values);
                if (response.IsSuccessStatusCode)
                {
                    product = await response.Content.ReadAsStringAsync();
                }

                return product == "OK" ? product : response.StatusCode.ToString();
            }
            catch (HttpRequestException exception)
            {
                log(exception.Message);
                showRequestError();
                return "0";
            }
            catch (Exception exception)
            {
                log(exception.Message);
                showRequestError();
                return "0";
            }
        }

        /// <summary>
        /// Posts the given string as it is, not JSON-encoded; for sent it is the message id, so
        /// "1234" becomes the body "=1234".
        /// </summary>
        private async Task<string> SentAsync(string path, string param)
        {
            try
            {
                var values = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("", param)
                });

                var client = new HttpClient();
                client.DefaultRequestHeaders.Add("token", Properties.Settings.Default.token);
                var product = "";

                HttpResponseMessage response = await client.PostAsync(path, values);
                if (response.IsSuccessStatusCode)
                {
                    product = await response.Content.ReadAsStringAsync();
                }

                return product == "OK" ? product : response.StatusCode.ToString();
            }
            catch (HttpRequestException exception)
            {
                log(exception.Message);
                showRequestError();
                return "0";
            }
            catch (Exception exception)
            {
                log(exception.Message);
                showRequestError();
                return "0";
            }
        }

        /// <summary>
        /// Set false at the start of each SMS cycle and true by the fetch task and the receive task
        /// as each one finishes.
        /// </summary>
        private bool doneGet = false;
        private bool doneReceive = false;
        void getReceiveSmsTask()
        {
            Task.Run(() =>
            {
                getReceiveSms();
            });
        }

        /// <summary>
        /// For any modem setting other than 2, it loops while Get_SMS_NO reports messages; for 2,
        /// it reads the web panel's inbox over SOAP. Each message is reported through receive, and
        /// the 1 s sleep between messages holds this pool thread.
        /// </summary>
        private async void getReceiveSms()
        {
            if (Properties.Settings.Default.modem != 2)
            {
                var n = Get_SMS_NO();
                if (n > 0)
                {
                    int smsn = 0;
                    do
                    {
                        var sms = R_SMS(++smsn);
                        // A readable message is reported; otherwise slot 1 is deleted.
                        if (sms != null)
                            await receive(sms, false);
                        else
                            SMS_Delete(1, 1);

                        Thread.Sleep(1000);

                        n = Get_SMS_NO();
                    } while (n > 0);
                }
            }
            else if (Properties.Settings.Default.modem == 2)
            {
                try
                {
                    var smsService = new ServiceReference1.ServiceSoapClient();
                    // The reply is a flat array with 7 entries per message: index 0 is the sender,
                    // 1 the text and 2 the id. With 14 entries n is 2, and the second message
                    // reads indices 7, 8 and 9.
                    var received = smsService.GetReciveMessagein7array(Properties.Settings.Default.sms_web_user,Properties.Settings.Default.sms_web_password,true,"exampledomain",Properties.Settings.Default.sms_web_number,null,null);
                    var n = received.Length / 7;
                    for (int i = 0; n > i; i++)
                    {
                        var sms = new Tbl_SendRecieveSMS
                        {
                            SMSID = Convert.ToInt64(received[i * 7 + 2]),
                            SMS_MobileNumber = Utils.normalizeMobileNumber(received[i * 7]),
                            SMS_Text = received[i * 7 + 1]
                        };

                        await receive(sms, false);
                        Thread.Sleep(1000);
                    }
                }
                catch (HttpRequestException exception)
                {
                    log(exception.Message);
                    showRequestError();
                }
                catch (Exception exception)
                {
                    log(exception.Message);
                    showRequestError();
                }
            }

            // Set even after errors, so the cycle can still be rescheduled.
            doneReceive = true;
            done();
        }

        /// <summary>
        /// Called from both tasks on pool threads; Invoke runs the check on the UI thread. The
        /// timer starts once both flags are true, at the 30 s error interval, and a second Start on
        /// a running Forms timer has no further effect.
        /// </summary>
        void done()
        {
            this.Invoke(new MethodInvoker(delegate
            {
                if (doneGet && doneReceive && SMS_TIMER_INTERVAL_ERROR > 0)
                {
                    sms_timer.Interval = SMS_TIMER_INTERVAL_ERROR;
                    sms_timer.Start();
                }
            }));
        }

        /// <summary>
        /// Runs the report on a pool task and returns without waiting. The Task.Run overload for
        /// Func&lt;Task&gt; unwraps the inner task, which nothing observes.
        /// </summary>
        void receiveTask(Tbl_SendRecieveSMS sms, bool fromError)
        {
            Task.Run( () =>
            {
                return receive(sms, fromError);
            });
        }

        /// <summary>
        /// Reports one received message. On failure the message JSON is stored in the receive
        /// setting, so the next startSmsTimer retries it, and the error is shown. On success the
        /// message is deleted from the panel; when this was that retry, the setting is also cleared
        /// and the cycle restarted on the UI thread.
        /// </summary>
        private async Task receive(Tbl_SendRecieveSMS sms, bool fromError)
        {
            log("receive api/sms/receive");
            var res = await ReceiveAsync(SERVICE_URL + "/api/sms/receive", sms);

            if (res != "OK")
            {
                Properties.Settings.Default["receive"] = JsonConvert.SerializeObject(sms);
                Properties.Settings.Default.Save();
                showRequestError(!is_numeric(res));
                return;
            }
            else if (fromError)
            {
                SMS_Delete(sms.SMSID, 1);
                Properties.Settings.Default["receive"] = null;
                Properties.Settings.Default.Save();
                this.Invoke(new MethodInvoker(delegate { startSmsTimer(); }));
            }
            else
            {
                SMS_Delete(sms.SMSID, 1);
            }
        }

        /// <summary>
        /// Posts a received message without persistence of its own; the report path handles retry.
        /// </summary>
        private void receive_sms(Tbl_SendRecieveSMS call)
        {
            receiveTask(call, false);
        }

        private async Task<string> ReceiveAsync(string path, Tbl_SendRecieveSMS param)
        {
            try
            {
                var values = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("", JsonConvert.SerializeObject(param))
                });

                var client = new HttpClient();
                client.DefaultRequestHeaders.Add("token", Properties.Settings.Default.token);
                var product = "";

                HttpResponseMessage response = await client.PostAsync(path, values);
                if (response.IsSuccessStatusCode)
                {
                    product = await response.Content.ReadAsStringAsync();
                }

                return product == "OK" ? product : response.StatusCode.ToString();
            }
            catch (HttpRequestException exception)
            {
                log(exception.Message);
                showRequestError();
                return "0";
            }
            catch (Exception exception)
            {
                log(exception.Message);
                showRequestError();
                return "0";
            }
        }

        /// <summary>
        /// Reports a caller number. Unlike SMS there is no persistence or retry, and the result
        /// string is discarded.
        /// </summary>
        private void receive_call(Tbl_ReciveCall call)
        {
            receiveTask(call, false);
        }

        void receiveTask(Tbl_ReciveCall call, bool fromError)
        {
            Task.Run( () =>
            {
                return receive(call, fromError);
            });
        }

        private async Task receive(Tbl_ReciveCall call, bool fromError)
        {
            log("receive api/sms/receivecall");
            await ReceiveAsync(SERVICE_URL + "/api/sms/receivecall", call);
        }

        /// <summary>
        /// Uses the call token, but its failures still go through showRequestError, which restarts
        /// sms_timer when the SMS error interval is positive.
        /// </summary>
        private async Task<string> ReceiveAsync(string path, Tbl_ReciveCall param)
        {
            try
            {
                var values = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("", JsonConvert.SerializeObject(param))
                });

                var client = new HttpClient();
                client.DefaultRequestHeaders.Add("token", Properties.Settings.Default.call_token);
                var product = "";

                HttpResponseMessage response = await client.PostAsync(path, values);
                if (response.IsSuccessStatusCode)
                {
                    product = await response.Content.ReadAsStringAsync();
                }

                return product == "OK" ? product : response.StatusCode.ToString();
            }
            catch (HttpRequestException exception)
            {
                log(exception.Message);
                showRequestError();
                return "0";
            }
            catch (Exception exception)
            {
                log(exception.Message);
                showRequestError();
                return "0";
            }
        }

        /// <summary>
        /// True for any text Int32.TryParse accepts, such as "0" from an exception path; status
        /// names like "NotFound" and null give false.
        /// </summary>
        private bool is_numeric(string text)
        {
            if (Int32.TryParse(text, out int n))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends one message and, when the panel accepts it, reports its id to api/sms/sent. A
        /// rejected send is not reported. As async void, getSms moves on to the next message as
        /// soon as this method awaits the report.
        /// </summary>
        private async void sendsms(Tbl_SendRecieveSMS sms)
        {
            if (!connectToModem())
            {
                return;
            }

            if (Send_SMS(sms.SMS_MobileNumber, sms.SMS_Text, sms.SMS_Params, sms.SMS_VerificationId, sms))
            {
                await sent(sms.SMSID.ToString(), false);
            }

            Thread.Sleep(1000);
        }

        /// <summary>
        /// Shows the COM port and baud fields only for index 1, the same index save_token_Click
        /// validates them for.
        /// </summary>
        private void modem_changed(object sender, EventArgs e)
        {
            kylix_panel.Visible = (modem_type.SelectedIndex == 1);
        }

        /// <summary>
        /// Runs the sent report on a pool task and returns without waiting for it.
        /// </summary>
        void sentTask(string param , bool fromError)
        {
            Task.Run( () =>
            {
                return sent(param, fromError);
            });
        }

        /// <summary>
        /// Reports a sent id. On failure the id is kept in the sent setting, which startSmsTimer
        /// retries before anything else. When a retry succeeds, the setting is cleared and the
        /// cycle restarted on the UI thread.
        /// </summary>
        private async System.Threading.Tasks.Task sent(string param, bool fromError)
        {
            log("sent api/sms/sent");
            string res = await SentAsync(SERVICE_URL + "/api/sms/sent", param);
            if (res != "OK")
            {
                Properties.Settings.Default["sent"] = param;
                Properties.Settings.Default.Save();
                showRequestError(!is_numeric(res));
            }
            else if (fromError)
            {
                Properties.Settings.Default["sent"] = null;
                Properties.Settings.Default.Save();
                this.Invoke(new MethodInvoker(delegate { startSmsTimer(); }));
            }
        }

        /// <summary>
        /// Posts the PrintModel, with Success filled in, to api/sms/posresult; every card-terminal
        /// path that reports ends here.
        /// </summary>
        private async System.Threading.Tasks.Task PosResult(PrintModel data)
        {
            log("sent api/sms/posresult");
            await PosResultAsync(SERVICE_URL + "/api/sms/posresult", data);
        }

        /// <summary>
        /// Posts a fixed number through the normal call-report path.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            var call = new Tbl_ReciveCall();
            call.ReciveNumber = "09120000001";

            receive_call(call);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            var sms = new Tbl_SendRecieveSMS();
            sms.SMS_MobileNumber = "09120000001";
            sms.SMS_Text = "HIIIII";

            receive_sms(sms);
        }

        /// <summary>
        /// Picks a layout from the Rep folder beside the executable, most specific first. For
        /// PrintType Invoice, CompID 3, ShobeID 5 and UserID 12 it tries Invoice-3-5-12.repx, then
        /// Invoice-3-5.repx, then Invoice-0-0.repx. The JSON is bound through a JsonDataSource and
        /// the report printed without prompts.
        /// </summary>
        private void printDataDevExpress(string data, PrintModel msg)
        {
            try
            {
                string file = string.Empty;
                if (msg.UserID != null)
                {
                    file = AppDomain.CurrentDomain.BaseDirectory + "Rep/" + msg.PrintType + "-" + msg.CompID + "-" +
                           msg.ShobeID + "-" + msg.UserID + ".repx";
                }

                // A null UserID leaves file empty, so the search starts at the company-and-branch
                // layout.
                if (string.IsNullOrEmpty(file) || !File.Exists(file))
                {
                    file = AppDomain.CurrentDomain.BaseDirectory + "Rep/" + msg.PrintType + "-" + msg.CompID + "-" +
                           msg.ShobeID + ".repx";
                }

                if (!File.Exists(file))
                {
                    file = AppDomain.CurrentDomain.BaseDirectory + "Rep/" + msg.PrintType + "-0-0.repx";
                }

                // Rejects any candidate that resolves outside Rep, for instance one built from a
                // PrintType containing "..\"; the job is then only logged.
                if (!isInReportFolder(file))
                {
                    log("Invalid report path: " + file);
                    return;
                }


                DevExpress.XtraReports.UI.XtraReport report = new DevExpress.XtraReports.UI.XtraReport();
                report.LoadLayout(file);

                // The layout's saved printer is used only when the use_file_printer setting is on;
                // otherwise the job's Name is used, and otherwise the system default printer.
                var printer = report.PrinterName;

                JsonDataSource factorDS = new JsonDataSource();
                factorDS.JsonSource = new CustomJsonSource(data);
                factorDS.Fill();

                report.DataSource = factorDS;

                // Turns off the parameter prompt, so printing runs without user input.
                report.RequestParameters = false;

                if (!string.IsNullOrEmpty(printer) && Properties.Settings.Default.use_file_printer)
                {
                    report.Print(printer);
                }
                else if (!string.IsNullOrEmpty(msg.Name))
                {
                    report.Print(msg.Name);
                }
                else
                {
                    report.Print();
                }
            }
            catch (Exception exception)
            {
                log(exception.Message);
            }
        }


        /// <summary>
        /// Normalizes the path with GetFullPath so ".." segments are resolved, then requires it to
        /// start with the Rep folder plus a trailing separator, which stops a sibling such as
        /// RepOld from matching. Case is ignored in the comparison.
        /// </summary>
        private static bool isInReportFolder(string file)
        {
            string reportDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rep")) +
                               Path.DirectorySeparatorChar;
            return Path.GetFullPath(file).StartsWith(reportDir, StringComparison.OrdinalIgnoreCase);
        }

        void POSTask(PrintModel data)
        {
            Task.Run(() =>
            {
                POS(data);
            });
        }
        /// <summary>
        /// The job whose result the asynchronous terminal callbacks and ParseResp report; POS sets
        /// it for each request.
        /// </summary>
        PrintModel posdata;
        /// <summary>
        /// Fills defaults, then dispatches on Pos. Pos 1 uses the PcPos factory; 2, which is also
        /// used for 0 or less, sends a framed message over LAN or serial; 3 does nothing; 4 uses
        /// the POS_PC_v3 library.
        /// </summary>
        private void POS(PrintModel data)
        {
            posdata = data;

            if (data.Pos <= 0)
            {
                data.Pos = 2;
            }

            if (string.IsNullOrEmpty(data.PosIP))
            {
                data.PosIP = "192.168.1.15";
            }

            if (data.PosPort == null || data.PosPort <= 0)
            {
                data.PosPort = 9053;
            }

            // PosCom 4 becomes the port name COM4 in TransactionMediaInitialization and
            // SendMessage.
            if (data.PosCom == null || data.PosCom <= 0)
            {
                data.PosCom = 4;
            }


            if (data.Pos == 1)
            {
                //Pc Stater
                SendAmountPcStater(data);

            }
            else if (data.Pos == 2)
            {
                SendAmountPcStaterNovin(data);
            }
            else if (data.Pos == 3)
            {
            }
            else if (data.Pos == 4)
            {
                //POS_PC_v3
                SendAmountPcStaterMelat(data);
            }

        }

        void downloadDataTask(PrintModel data)
        {
            Task.Run(() =>
            {
                downloadData(data);
            });
        }

        /// <summary>
        /// Maps PrintType Invoice, Label or Cover to its data endpoint, posts the job id and
        /// ParamSTr, and prints the reply through Invoke on the UI thread. Any other type leaves
        /// the endpoint name empty.
        /// </summary>
        private async void downloadData(PrintModel data)
        {
            log("print downloadData");
            log("downloadData api/sms/getfactordata");

            string type = "";
            if(data.PrintType == "Invoice")
            {
                type = "getfactordata";
            }
            else if(data.PrintType == "Label")
            {
                type = "getlabeldata";
            }
            else if (data.PrintType == "Cover")
            {
                type = "getcoverdata";
            }

            var res = await GetFactorDataAsync(SERVICE_URL + "/api/sms/" + type,
                new GetDataParam()
                {
                    fid = data.ID,
                    ParamSTr = data.ParamSTr
                });

            // Only an exception yields null; a failing status returns an empty string, which still
            // goes on to printing.
            if (res != null)
            {
                this.Invoke(new Action(() =>
                {
                    printDataDevExpress(res, data);
                }));
            }
        }

        /// <summary>
        /// Posts with the print token and returns the raw body, unlike the other posts, which
        /// reduce it to OK or a status name. Errors appear on the print tab.
        /// </summary>
        private async Task<string> GetFactorDataAsync(string path, GetDataParam param)
        {
            try
            {
                var values = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("", JsonConvert.SerializeObject(param))
                });

                var client = new HttpClient();
                client.DefaultRequestHeaders.Add("token", Properties.Settings.Default.print_token);
                var product = "";

                HttpResponseMessage response = await client.PostAsync(path, values);
                if (response.IsSuccessStatusCode)
                {
                    product = await response.Content.ReadAsStringAsync();
                }

                return product;
            }
            catch (HttpRequestException exception)
            {
                log(exception.Message);
                showPrintRequestError();
                return null;
            }
            catch (Exception exception)
            {
                log(exception.Message);
                showPrintRequestError();
                return null;
            }
        }

        /// <summary>
        /// Saves the print token and the file-printer choice, then connects at once by calling the
        /// reconnect handler directly.
        /// </summary>
        private void save_print_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default["print_token"] = print_token.Text;
            Properties.Settings.Default["use_file_printer"] = cbUseFilePrinter.Checked;
            Properties.Settings.Default.Save();
            print_token_panel.Visible = false;
            errorPrintLabel.Visible = false;
            errorPrintBtn.Visible = false;
            SignalRTimerEventProcessor(sender, e);
        }

        /// <summary>
        /// Checks the admin password against api/sms/reset using the SMS token. OK reveals every
        /// setup panel, the designer button and the log, so all channels can be set up again. Any
        /// other result, including "0" after an exception, shows the wrong-password text.
        /// </summary>
        private async void admin_reset_btn_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(admin_password.Text))
            {
                admin_error.Visible = true;
                admin_error.Text = "لطفا رمز عبور را وارد نمایید.";
                return;
            }

            admin_error.Visible = false;

            var param = new Tbl_Reset();
            param.Password = admin_password.Text;

            log("receive api/sms/reset");
            var result = await checkResetPassword(SERVICE_URL + "/api/sms/reset", param);
            if (result == "OK")
            {
                buttonDesigner.Visible = true;
                error_panel.Visible = true;
                token_panel.Visible = true;
                call_token_panel.Visible = true;
                print_token_panel.Visible = true;
                admin_password.Text = "";
                MessageBox.Show("تنظیمات فعال شد.");
            }
            else
            {
                admin_error.Visible = true;
                admin_error.Text = "رمز عبور صحیح نمیباشد.";
            }

        }

        /// <summary>
        /// Cancels every close and hides the form instead, so the agent keeps running in the tray.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Prints a fixed two-row sample through the normal report path to a named printer.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            string data =
                "{\"vw_Factor\":{\"Factor_Number\":\"7\"}, \"vw_FactorDetail\":[{\"Cloth_Name\":\"pato\"},{\"Cloth_Name\":\"paltoooooo\"}]}";
            printDataDevExpress(data, new PrintModel()
            {
                Name = "Canon LBP6030/6040/6018L"
            });
        }


        /// <summary>
        /// Opens the report designer form, which is modeless.
        /// </summary>
        private void buttonDesigner_Click(object sender, EventArgs e)
        {
            ReportDesigner myform = new ReportDesigner();
            myform.Show();
        }

        /// <summary>
        /// Only starter purchases are routed, and PurchaseCardSwiped takes no action.
        /// </summary>
        void _PosClient_CardSwiped(PosResult posResult)
        {

            switch (_PcPosFactory.GetTransactionType())
            {
                case (TransactionType.StarterPurchase):
                    PurchaseCardSwiped(posResult);
                    break;
            }
        }

        /// <summary>
        /// Both purchase kinds go to PurchaseResultReceived; other transaction types are ignored.
        /// </summary>
        void _PosClient_PosResultReceived(PosResult posResult)
        {
            switch (_PcPosFactory.GetTransactionType())
            {
                case TransactionType.StarterPurchase:
                case TransactionType.StarterPurchaseWithCashBack:
                    PurchaseResultReceived(posResult);
                    break;
            }
        }

        void PurchaseCardSwiped(PosResult posResult)
        {

        }

        /// <summary>
        /// A null result still reports posdata, with Success left as received; otherwise the
        /// response code "00" marks success.
        /// </summary>
        async void PurchaseResultReceived(PosResult posResult)
        {
            if (posResult == null)
            {
                await PosResult(posdata);
                return;
            }

            posdata.Success = posResult.ResponseCode == "00";

            await PosResult(posdata);
        }

        /// <summary>
        /// Returns true to mean abort, when the connection medium could not be set up, and false
        /// when the purchase can go ahead.
        /// </summary>
        bool PurchaseInitialization(PrintModel data)
        {
            if (TransactionMediaInitialization(data))
            {
                return true;
            }

            //Language of Pos Terminal
            //Watting Operation Time
            //Type of Async

            _PcPosFactory.Initialization(ResponseLanguage.Persian, 0, AsyncType.Callback);
            return false;
        }

        /// <summary>
        /// PosType 2 selects LAN with PosIP; any other value selects serial on COM{PosCom}, used
        /// only if Windows lists that port, so PosCom 4 needs COM4 to be present. Returns true when
        /// the medium is missing, and false after configuring and initializing the factory.
        /// </summary>
        bool TransactionMediaInitialization(PrintModel data)
        {
            MediaType mediaType = (data.PosType == 2 ? MediaType.Lan : MediaType.Com);

            if (mediaType == MediaType.Com)
            {
                SerialPort selectedPort = null;
                var cmbPort = "COM" + data.PosCom.ToString();
                if (SerialPort.GetPortNames().Any(p => p == cmbPort))
                {
                    selectedPort = new SerialPort(cmbPort);
                }

                if (selectedPort == null)
                {
                    log("There is no selected Port in configurations.");
                    return true;
                }

                _PcPosFactory.SetCom(selectedPort.PortName);
            }

            if (mediaType == MediaType.Lan)
            {
                if (string.IsNullOrEmpty(data.PosIP))
                {
                    log("There is no value for Pos IP in configurations.");
                    return true;
                }

                _PcPosFactory.SetLan(data.PosIP);
            }

            _PcPosFactory.Initialization(ResponseLanguage.Persian, 0, AsyncType.Callback);

            return false;
        }

        /// <summary>
        /// Starts a starter purchase for data.Amount with no discount or invoice number; the
        /// outcome arrives later through PosResultReceived, not from this call.
        /// </summary>
        private void SendAmountPcStater(PrintModel data)
        {
            if (PurchaseInitialization(data))
            {
                return;
            }

            string amount; //مبلغ مورد نظر

            string discountAmount = null;
            string invoiceNumber = null;

            amount = data.Amount;

            _PcPosFactory.PcStarterPurchase(amount, string.Empty, null, null, discountAmount, invoiceNumber);
        }

        /// <summary>
        /// Same posting scheme as the other result posts, with the SMS token; errors appear on the
        /// admin tab.
        /// </summary>
        private async Task<string> checkResetPassword(string path, Tbl_Reset param)
        {
            try
            {
                var values = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("", JsonConvert.SerializeObject(param))
                });

                var client = new HttpClient();
                client.DefaultRequestHeaders.Add("token", Properties.Settings.Default.token);
                var product = "";

                HttpResponseMessage response = await client.PostAsync(path, values);
                if (response.IsSuccessStatusCode)
                {
                    product = await response.Content.ReadAsStringAsync();
                }

                return product == "OK" ? product : response.StatusCode.ToString();
            }
            catch (HttpRequestException exception)
            {
                log(exception.Message);
                showAdminRequestError();
                return "0";
            }
            catch (Exception exception)
            {
                log(exception.Message);
                showAdminRequestError();
                return "0";
            }
        }

        /// <summary>
        /// GETs with the SMS token and deserializes the body. A failing status returns null without
        /// a message here, while an exception also shows the SMS-tab error.
        /// </summary>
        private async Task<MilavanConfig> getMilavanConfigData(string path)
        {
            try
            {
                var client = new HttpClient();
                client.DefaultRequestHeaders.Add("token", Properties.Settings.Default.token);
                MilavanConfig product = null;

                HttpResponseMessage response = await client.GetAsync(path);
                if (response.IsSuccessStatusCode)
                {
                    product = JsonConvert.DeserializeObject<MilavanConfig>(await response.Content.ReadAsStringAsync());
                }

                return product;
            }
            catch (HttpRequestException exception)
            {
                log(exception.Message);
                showRequestError();
                return null;
            }
            catch (Exception exception)
            {
                log(exception.Message);
                showRequestError();
                return null;
            }
        }

        /// <summary>
        /// Shape of a raw hub message; only A is read, and its first item holds the PrintModel
        /// JSON.
        /// </summary>
        public class ParseReceiveData
        {
            public string H { get; set; }
            public string M { get; set; }
            public List<string> A { get; set; }
        }

        /// <summary>
        /// One job pushed by the service, used for print and card-terminal jobs alike. It is sent
        /// back to posresult with Success filled in, and POS fills its nullable terminal fields
        /// with defaults.
        /// </summary>
        public class PrintModel
        {
            public string Type { get; set; }
            public string Path { get; set; }
            public string PrintType { get; set; }
            public string Name { get; set; }
            public string File { get; set; }
            public int CompID { get; set; }
            public int ShobeID { get; set; }
            public long? UserID { get; set; }
            public int ID { get; set; }
            public string ParamSTr { get; set; }
            public int Pos { get; set; }
            public int PosType { get; set; }
            public int? PosCom { get; set; }
            public string PosIP { get; set; }
            public int? PosPort { get; set; }
            public long? BankID { get; set; }
            public string Amount { get; set; }
            public string FormDate { get; set; }
            public bool Success { get; set; }
        }

        /// <summary>
        /// Panel credentials and display names returned by api/sms/getabanconfig.
        /// </summary>
        public class MilavanConfig
        {
            public string SmsUser { get; set; }
            public string SmsPassword { get; set; }
            public string SmsNumber { get; set; }
            public string CompanyName { get; set; }
            public string ShobeName { get; set; }
        }

        /// <summary>
        /// A message exchanged with api/sms/get and api/sms/receive and persisted as JSON in the
        /// receive setting; RES holds the panel reply after a send.
        /// </summary>
        private class Tbl_SendRecieveSMS
        {
            public Int64 SMSID { get; set; }
            public string SMS_MobileNumber { get; set; }
            public string SMS_Text { get; set; }
            public string SMS_Params { get; set; }
            public int SMS_VerificationId { get; set; }
            public string RES { get; set; }
        }

        private class Tbl_ReciveCall
        {
            public string ReciveNumber { get; set; }
        }

        /// <summary>
        /// Body for the print-data endpoints; downloadData fills only fid and ParamSTr, so CompID
        /// and ShobeID are sent as 0.
        /// </summary>
        public class GetDataParam
        {
            public int CompID { get; set; }
            public int ShobeID { get; set; }
            public int fid { get; set; }
            public string ParamSTr { get; set; }
        }

        private class Tbl_Reset
        {
            public string Password { get; set; }
        }

        private class PNAResult
        {
            public string key { get; set; }
            public string value { get; set; }
        }

        /// <summary>
        /// Fields decoded by Parse from a terminal reply; valid is false unless every field was
        /// read.
        /// </summary>
        public struct Response
        {
            public bool valid;
            public string TerminalId;
            public string RNN;
            public string STAN;
            public string BatchNumber;
            public string pan;
            public int responseType;
            public int responseCode;
            public string Time;
        }

        /// <summary>
        /// Runs a goods-and-services debit through the POS_PC_v3 Transaction over TCP to PosIP and
        /// PosPort, with a socket receive timeout of 180000 ms, or 3 minutes. The call blocks this
        /// pool thread until it returns, and success is a return code equal to RET_OK.
        /// </summary>
        private async void SendAmountPcStaterMelat(PrintModel data)
        {
            string Terminalid = "";
            string TransctionAmount = data.Amount.ToString();
            string transctionId = "";
            string SecurePin = "";
            string password = "";

            POS_PC_v3.Transaction.Connection cnn = new POS_PC_v3.Transaction.Connection();
            cnn.CommunicationType = "tcp/ip";
            // POS has already defaulted PosPort to 9053, so the 1024 fallback applies only when
            // this method is reached without that step.
            cnn.POS_PORTtcp = data.PosPort ?? 1024;
            cnn.POS_IP = data.PosIP;
            cnn.POSPC_TCPCOMMU_SocketRecTimeout = 180000;

            Transaction t = new Transaction(cnn);
            Result r = t.Debits_Goods_And_Service(Terminalid, "1", TransctionAmount, transctionId, SecurePin, password, false);

            data.Success = r.ReturnCode == (int)Result.return_codes.RET_OK;
            await PosResult(data);
        }

        private void SendAmountPcStaterNovin(PrintModel data)
        {
            SendMessage(data);
        }


        private string MakeMessage(PrintModel data)
        {
            string message;
            message = "@@PNA@@" + "01" +                        // version
                      "10" + "0" + data.Amount.Length.ToString("00") + data.Amount + // action | transaction | use cashback | amount
                      "0000020000000230011";
            return message;
        }

        /// <summary>
        /// Sends the framed request over TCP when PosType is 2 and over serial otherwise. The TCP
        /// reply is read synchronously here, while the serial reply arrives through
        /// port_DataReceived; in both cases ParseResp reports the result.
        /// </summary>
        private void SendMessage(PrintModel data)
        {
            string message = MakeMessage(data);

            if (data.PosType == 2)
            {
                try
                {
                    // The previous socket is closed first; the empty catch covers the first call,
                    // when soc is still null.
                    if (soc.Connected)
                    {
                        soc.Disconnect(true);
                        soc.Close();
                    }
                }
                catch { }
                soc = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);

                // IPAddress.Parse needs a literal address, not a host name, and PosPort.Value
                // relies on POS having filled the port.
                IPEndPoint ipEndPoint = new IPEndPoint(IPAddress.Parse(data.PosIP), data.PosPort.Value);
                try
                {
                    if (soc.Connected)
                    {
                        soc.Disconnect(false);
                    }
                    // If the connection fails, the job is only logged and no posresult is sent for
                    // it.
                    soc.Connect(ipEndPoint);
                }
                catch (Exception e)
                {
                    log(e.Message);
                    return;
                }

                soc.Blocking = true;
                // A send times out after 1 s, and each read waits up to 30 s before throwing
                // SocketException.
                soc.SendTimeout = 1000;
                soc.ReceiveTimeout = 30000;

                byte[] _data = System.Text.Encoding.ASCII.GetBytes(message);

                soc.Send(_data);

                byte[] bytes = new byte[1024];

                try
                {
                    // The first read blocks until at least one byte arrives. A 30 s timeout throws
                    // into the catch below, which reports the job through ParseResp(null).
                    int bytesRead = soc.Receive(bytes);
                    // A reply may come in several pieces: read on until it parses or the terminal closes.
                    for (int n = bytesRead; n > 0 && !Parse(System.Text.Encoding.UTF8.GetString(bytes, 0, bytesRead)).valid; bytesRead += n)
                        n = soc.Receive(bytes, bytesRead, bytes.Length - bytesRead, SocketFlags.None);
                    // Decodes only the bytesRead bytes actually received, so the unused end of the
                    // 1024-byte buffer is ignored.
                    Char[] White_spaceChars = new Char[bytesRead];
                    System.Text.Encoding.UTF8.GetDecoder().GetChars(bytes, 0, bytesRead, White_spaceChars, 0);

                    string readStr = new string(White_spaceChars);
                    ParseResp(readStr);

                }
                catch (System.Net.Sockets.SocketException e)
                {
                    log(e.Message);
                    soc.Close();

                    ParseResp(null);
                    return;
                }

                if (soc.Connected)
                {
                    soc.Disconnect(false);
                    soc.Close();
                }
            }
            else
            {
                // Opens COM{PosCom} at 115200 baud with 8 data bits, no parity and one stop bit,
                // subscribes to DataReceived and writes the ASCII request. InputData is cleared
                // before the write, so pieces from an older reply cannot mix in.
                try
                {
                    // The empty catch covers the first use, when port is still null.
                    port.Close();
                }
                catch { }

                try
                {
                    var cmbPort = "COM" + data.PosCom.ToString();

                    port = new SerialPort(cmbPort, 115200, Parity.None, 8, StopBits.One);
                    port.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);
                    if (!port.IsOpen)
                    {
                        port.Open();
                    }
                    byte[] _data = System.Text.Encoding.ASCII.GetBytes(message);
                    InputData = String.Empty;
                    port.Write(_data, 0, _data.Length);
                }
                catch (Exception ex)
                {
                    log(ex.Message);
                }
            }
        }

        /// <summary>
        /// Collects serial reply pieces between DataReceived events; it is reset after each
        /// complete reply and before each new request.
        /// </summary>
        string InputData = String.Empty;
        /// <summary>
        /// Runs on a serial-port thread. A complete reply goes to the UI thread through
        /// BeginInvoke, so this thread does not wait, and the buffer is then cleared.
        /// </summary>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // A reply may come in several pieces: it is gathered until it parses as a whole.
            InputData += port.ReadExisting();
            if (InputData != String.Empty && Parse(InputData).valid)
            {
                this.BeginInvoke(new SetTextCallback(SetText), new object[] { InputData });
                InputData = String.Empty;
            }
        }

        private delegate void SetTextCallback(string text);

        /// <summary>
        /// Target of the BeginInvoke above; runs ParseResp on the UI thread.
        /// </summary>
        private void SetText(string text)
        {
            ParseResp(text);
        }

        private Response Parse(string Resp)
        {
            int length;
            int Start = 0;
            Response r = new Response();
            try
            {

                if (Resp.Substring(0, 7) != "@@PNA@@")
                {
                    r.valid = false;
                    return r;
                }
                Start += 7;
                //بررسی آی دی ترمینال
                length = ushort.Parse(Resp.Substring(Start, 2)); Start += 2;
                r.TerminalId = Resp.Substring(Start, length); Start += length;

                //بررسی شماره پیگیری
                //پیش فرض دهدهی در نظر میگیریم
                length = ushort.Parse(Resp.Substring(Start, 2)); Start += 2;
                r.STAN = Resp.Substring(Start, length); Start += length;


                length = ushort.Parse(Resp.Substring(Start, 2)); Start += 2;
                r.RNN = Resp.Substring(Start, length); Start += length;

                //شماره بچ
                length = ushort.Parse(Resp.Substring(Start, 2)); Start += 2;
                r.BatchNumber = Resp.Substring(Start, length); Start += length;

                //نوع تراکنش
                length = ushort.Parse(Resp.Substring(Start, 2)); Start += 2;
                // A zero-length field leaves the value at its default of 0; the response code
                // below follows the same rule.
                if (length > 0)
                    r.responseType = int.Parse(Resp.Substring(Start, length));
                Start += length;

                //کد نتیجه
                length = ushort.Parse(Resp.Substring(Start, 2)); Start += 2;
                if (length > 0)
                    r.responseCode = int.Parse(Resp.Substring(Start, length));
                Start += length;

                length = ushort.Parse(Resp.Substring(Start, 2)); Start += 2;
                r.pan = Resp.Substring(Start, length); Start += length;

                //زمان
                length = ushort.Parse(Resp.Substring(Start, 2)); Start += 2;
                r.Time = Resp.Substring(Start, length); Start += length;

                // Reached only when every field was present; characters after the time field are
                // ignored.
                r.valid = true;

            }
            catch
            {
                r.valid = false;
            }
            return r;

        }

        /// <summary>
        /// Hides the log panel and the designer button again.
        /// </summary>
        private void close_Click(object sender, EventArgs e)
        {
            buttonDesigner.Visible = false;
            error_panel.Visible = false;
        }

        /// <summary>
        /// Stops all four timers without disposing aTimer. A later done(), showRequestError or hub
        /// failure can start them again.
        /// </summary>
        private void stopAllBtn_Click(object sender, EventArgs e)
        {
            if (sms_timer != null)
            {
                sms_timer.Stop();
            }

            if (call_timer != null)
            {
                call_timer.Stop();
            }

            if (signalr_timer != null)
            {
                signalr_timer.Stop();
            }

            if (aTimer != null)
            {
                aTimer.Stop();
            }
        }
        /// <summary>
        /// Reports the terminal outcome in posdata, with Success true only when the reply parses
        /// and its response code is 0. A null or empty reply, for example after a socket error,
        /// posts posdata with Success unchanged.
        /// </summary>
        async void ParseResp(string Resp)
        {

            if (!String.IsNullOrEmpty(Resp))
            {
                try
                {
                    Response resp = Parse(Resp);
                    posdata.Success = (resp.valid && resp.responseCode == 0);
                    await PosResult(posdata);
                }
                catch
                {
                    await PosResult(posdata);
                }
            } else
            {
                await PosResult(posdata);
            }
        }

        /// <summary>
        /// Ctrl+F12 reveals the log panel and the designer button on any tab, because KeyPreview
        /// lets the form see keys first.
        /// </summary>
        private void Main_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F12 && e.Modifiers == Keys.Control)
            {
                error_panel.Visible = true;
                buttonDesigner.Visible = true;
            }
        }

        /// <summary>
        /// Posts a fixed number through the normal call-report path.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            var call = new Tbl_ReciveCall();
            call.ReciveNumber = "09120000002";

            receive_call(call);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            var call = new Tbl_ReciveCall();
            call.ReciveNumber = "09120000001";

            receive_call(call);
        }

        private void button6_Click(object sender, EventArgs e)
        {
            var call = new Tbl_ReciveCall();
            call.ReciveNumber = "02100000000";

            receive_call(call);
        }

        /// <summary>
        /// Sends a fixed test message through the panel and logs success by the same
        /// more-than-14-characters rule as Send_SMS.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            var res = EmailSms.SendFarapayamakSms(new EmailSmsViewModel
            {
                PanelUsername = "YOUR_SMS_PANEL_USERNAME",
                PanelPassword = "YOUR_SMS_PANEL_PASSWORD",
                PanelVerifacationId = 5116,
                Mobile = Utils.normalizeMobileNumber("09120000002"),
                SmsBody = "1220"
            });

            if (res.Length > 14)
            {
                log("Send_SMS web OK");
            }
        }

        /// <summary>
        /// Reruns startSmsTimer, so a persisted report is retried before polling resumes.
        /// </summary>
        private void errorSmsBtn_Click(object sender, EventArgs e)
        {
            startSmsTimer();
        }

        /// <summary>
        /// The three Forms timers and the tray icon are created in this container, so Dispose(true)
        /// disposes them along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        /// <summary>
        /// These are Windows Forms timers: their Tick runs on the UI thread, so their handlers hand
        /// slow work to Task.Run.
        /// </summary>
        private System.Windows.Forms.Timer signalr_timer;
        private System.Windows.Forms.Timer call_timer;
        private System.Windows.Forms.Timer sms_timer;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Label server_address;
        private System.Windows.Forms.Label company_name;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel error_panel;
        private System.Windows.Forms.Button close;
        private System.Windows.Forms.Label error_panel_label;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button stopAllBtn;
        private System.Windows.Forms.Label admin_error;
        private System.Windows.Forms.TextBox admin_password;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button admin_reset_btn;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button errorPrintBtn;
        private System.Windows.Forms.Label errorPrintLabel;
        private System.Windows.Forms.Button buttonDesigner;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel print_token_panel;
        private System.Windows.Forms.TextBox print_token;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button save_print;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button errorCallBtn;
        private System.Windows.Forms.Label errorCallLabel;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Panel call_token_panel;
        private System.Windows.Forms.TextBox call_token;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button save_call_token_button;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel token_panel;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Panel kylix_panel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox baud_rate;
        private System.Windows.Forms.TextBox com_port;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox modem_type;
        private System.Windows.Forms.TextBox token;
        private System.Windows.Forms.Button save_token;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button errorSmsBtn;
        private System.Windows.Forms.Label errorSmsLabel;
        /// <summary>
        /// The form's only top-level control; it holds all six tabs.
        /// </summary>
        private System.Windows.Forms.TabControl print_tab;
        private System.Windows.Forms.Label version;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox cbUseFilePrinter;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tab control with status, SMS, call, print, POS and admin pages, creates the
        /// timers inside components, and hides the setup panels, error labels and test buttons
        /// until code shows them. It also wires the form and control events, and sets KeyPreview so
        /// Main_KeyDown sees keys first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.signalr_timer = new System.Windows.Forms.Timer(this.components);
            this.call_timer = new System.Windows.Forms.Timer(this.components);
            this.sms_timer = new System.Windows.Forms.Timer(this.components);
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.version = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.server_address = new System.Windows.Forms.Label();
            this.company_name = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.error_panel = new System.Windows.Forms.Panel();
            this.close = new System.Windows.Forms.Button();
            this.error_panel_label = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.stopAllBtn = new System.Windows.Forms.Button();
            this.admin_error = new System.Windows.Forms.Label();
            this.admin_password = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.admin_reset_btn = new System.Windows.Forms.Button();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.errorPrintBtn = new System.Windows.Forms.Button();
            this.errorPrintLabel = new System.Windows.Forms.Label();
            this.buttonDesigner = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.print_token_panel = new System.Windows.Forms.Panel();
            this.print_token = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.save_print = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.errorCallBtn = new System.Windows.Forms.Button();
            this.errorCallLabel = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.call_token_panel = new System.Windows.Forms.Panel();
            this.call_token = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.save_call_token_button = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.token_panel = new System.Windows.Forms.Panel();
            this.button7 = new System.Windows.Forms.Button();
            this.kylix_panel = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.baud_rate = new System.Windows.Forms.TextBox();
            this.com_port = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.modem_type = new System.Windows.Forms.ComboBox();
            this.token = new System.Windows.Forms.TextBox();
            this.save_token = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.errorSmsBtn = new System.Windows.Forms.Button();
            this.errorSmsLabel = new System.Windows.Forms.Label();
            this.print_tab = new System.Windows.Forms.TabControl();
            this.cbUseFilePrinter = new System.Windows.Forms.CheckBox();
            this.tabPage6.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.error_panel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.print_token_panel.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.call_token_panel.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.token_panel.SuspendLayout();
            this.kylix_panel.SuspendLayout();
            this.print_tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.BalloonTipText = "آبان";
            this.notifyIcon1.BalloonTipTitle = "نرم افزار آبان";
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "نرم افزار پیام کوتاه آبان";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.version);
            this.tabPage6.Controls.Add(this.label10);
            this.tabPage6.Controls.Add(this.server_address);
            this.tabPage6.Controls.Add(this.company_name);
            this.tabPage6.Controls.Add(this.label6);
            this.tabPage6.Controls.Add(this.label5);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(397, 397);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "STATUS";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // version
            // 
            this.version.AutoSize = true;
            this.version.Location = new System.Drawing.Point(54, 12);
            this.version.Name = "version";
            this.version.Size = new System.Drawing.Size(16, 13);
            this.version.TabIndex = 5;
            this.version.Text = "...";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Version:";
            // 
            // server_address
            // 
            this.server_address.AutoSize = true;
            this.server_address.Location = new System.Drawing.Point(54, 58);
            this.server_address.Name = "server_address";
            this.server_address.Size = new System.Drawing.Size(16, 13);
            this.server_address.TabIndex = 3;
            this.server_address.Text = "...";
            // 
            // company_name
            // 
            this.company_name.AutoSize = true;
            this.company_name.Location = new System.Drawing.Point(54, 34);
            this.company_name.Name = "company_name";
            this.company_name.Size = new System.Drawing.Size(16, 13);
            this.company_name.TabIndex = 2;
            this.company_name.Text = "...";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Server:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Shobe:";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.error_panel);
            this.tabPage4.Controls.Add(this.panel1);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(397, 397);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "ADMIN";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // error_panel
            // 
            this.error_panel.AutoScroll = true;
            this.error_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.error_panel.Controls.Add(this.close);
            this.error_panel.Controls.Add(this.error_panel_label);
            this.error_panel.Location = new System.Drawing.Point(6, 181);
            this.error_panel.Name = "error_panel";
            this.error_panel.Size = new System.Drawing.Size(385, 210);
            this.error_panel.TabIndex = 20;
            this.error_panel.Visible = false;
            // 
            // close
            // 
            this.close.Location = new System.Drawing.Point(151, 3);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(68, 23);
            this.close.TabIndex = 2;
            this.close.Text = "X";
            this.close.UseVisualStyleBackColor = true;
            this.close.Click += new System.EventHandler(this.close_Click);
            // 
            // error_panel_label
            // 
            this.error_panel_label.AutoSize = true;
            this.error_panel_label.Location = new System.Drawing.Point(4, 9);
            this.error_panel_label.Name = "error_panel_label";
            this.error_panel_label.Size = new System.Drawing.Size(0, 13);
            this.error_panel_label.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.stopAllBtn);
            this.panel1.Controls.Add(this.admin_error);
            this.panel1.Controls.Add(this.admin_password);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.admin_reset_btn);
            this.panel1.Location = new System.Drawing.Point(45, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(274, 151);
            this.panel1.TabIndex = 19;
            // 
            // stopAllBtn
            // 
            this.stopAllBtn.Location = new System.Drawing.Point(68, 87);
            this.stopAllBtn.Name = "stopAllBtn";
            this.stopAllBtn.Size = new System.Drawing.Size(192, 23);
            this.stopAllBtn.TabIndex = 20;
            this.stopAllBtn.Text = "Stop All";
            this.stopAllBtn.UseVisualStyleBackColor = true;
            this.stopAllBtn.Visible = false;
            this.stopAllBtn.Click += new System.EventHandler(this.stopAllBtn_Click);
            // 
            // admin_error
            // 
            this.admin_error.AutoSize = true;
            this.admin_error.ForeColor = System.Drawing.Color.Red;
            this.admin_error.Location = new System.Drawing.Point(130, 121);
            this.admin_error.Name = "admin_error";
            this.admin_error.Size = new System.Drawing.Size(28, 13);
            this.admin_error.TabIndex = 19;
            this.admin_error.Text = "error";
            this.admin_error.Visible = false;
            // 
            // admin_password
            // 
            this.admin_password.Location = new System.Drawing.Point(68, 30);
            this.admin_password.Name = "admin_password";
            this.admin_password.PasswordChar = '*';
            this.admin_password.Size = new System.Drawing.Size(192, 20);
            this.admin_password.TabIndex = 16;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(5, 33);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 13);
            this.label11.TabIndex = 15;
            this.label11.Text = "Password";
            // 
            // admin_reset_btn
            // 
            this.admin_reset_btn.Location = new System.Drawing.Point(68, 58);
            this.admin_reset_btn.Name = "admin_reset_btn";
            this.admin_reset_btn.Size = new System.Drawing.Size(192, 23);
            this.admin_reset_btn.TabIndex = 1;
            this.admin_reset_btn.Text = "Reset";
            this.admin_reset_btn.UseVisualStyleBackColor = true;
            this.admin_reset_btn.Click += new System.EventHandler(this.admin_reset_btn_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(397, 397);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "POS";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.errorPrintBtn);
            this.tabPage3.Controls.Add(this.errorPrintLabel);
            this.tabPage3.Controls.Add(this.buttonDesigner);
            this.tabPage3.Controls.Add(this.button3);
            this.tabPage3.Controls.Add(this.button2);
            this.tabPage3.Controls.Add(this.button1);
            this.tabPage3.Controls.Add(this.print_token_panel);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(397, 397);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "PRINT";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // errorPrintBtn
            // 
            this.errorPrintBtn.BackColor = System.Drawing.Color.LightCoral;
            this.errorPrintBtn.ForeColor = System.Drawing.Color.White;
            this.errorPrintBtn.Location = new System.Drawing.Point(139, 299);
            this.errorPrintBtn.Name = "errorPrintBtn";
            this.errorPrintBtn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.errorPrintBtn.Size = new System.Drawing.Size(116, 37);
            this.errorPrintBtn.TabIndex = 17;
            this.errorPrintBtn.Text = "اجرای مجدد PRINT";
            this.errorPrintBtn.UseVisualStyleBackColor = false;
            this.errorPrintBtn.Visible = false;
            this.errorPrintBtn.Click += new System.EventHandler(this.SignalRTimerEventProcessor);
            // 
            // errorPrintLabel
            // 
            this.errorPrintLabel.AutoSize = true;
            this.errorPrintLabel.ForeColor = System.Drawing.Color.Red;
            this.errorPrintLabel.Location = new System.Drawing.Point(80, 341);
            this.errorPrintLabel.Name = "errorPrintLabel";
            this.errorPrintLabel.Size = new System.Drawing.Size(28, 13);
            this.errorPrintLabel.TabIndex = 18;
            this.errorPrintLabel.Text = "error";
            this.errorPrintLabel.Visible = false;
            // 
            // buttonDesigner
            // 
            this.buttonDesigner.Location = new System.Drawing.Point(8, 240);
            this.buttonDesigner.Name = "buttonDesigner";
            this.buttonDesigner.Size = new System.Drawing.Size(75, 23);
            this.buttonDesigner.TabIndex = 22;
            this.buttonDesigner.Text = "Designer";
            this.buttonDesigner.UseVisualStyleBackColor = true;
            this.buttonDesigner.Visible = false;
            this.buttonDesigner.Click += new System.EventHandler(this.buttonDesigner_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(8, 211);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 19;
            this.button3.Text = "Devexpress";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(266, 260);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(109, 23);
            this.button2.TabIndex = 21;
            this.button2.Text = "Test FastReport";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(271, 223);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(104, 23);
            this.button1.TabIndex = 20;
            this.button1.Text = "Test StimuleSoft";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.UseWaitCursor = true;
            this.button1.Visible = false;
            // 
            // print_token_panel
            // 
            this.print_token_panel.Controls.Add(this.cbUseFilePrinter);
            this.print_token_panel.Controls.Add(this.print_token);
            this.print_token_panel.Controls.Add(this.label8);
            this.print_token_panel.Controls.Add(this.save_print);
            this.print_token_panel.Location = new System.Drawing.Point(47, 38);
            this.print_token_panel.Name = "print_token_panel";
            this.print_token_panel.Size = new System.Drawing.Size(274, 151);
            this.print_token_panel.TabIndex = 18;
            this.print_token_panel.Visible = false;
            // 
            // print_token
            // 
            this.print_token.Location = new System.Drawing.Point(68, 30);
            this.print_token.Name = "print_token";
            this.print_token.PasswordChar = '*';
            this.print_token.Size = new System.Drawing.Size(192, 20);
            this.print_token.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 33);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "Print Token";
            // 
            // save_print
            // 
            this.save_print.Location = new System.Drawing.Point(68, 79);
            this.save_print.Name = "save_print";
            this.save_print.Size = new System.Drawing.Size(192, 23);
            this.save_print.TabIndex = 1;
            this.save_print.Text = "Save and Start";
            this.save_print.UseVisualStyleBackColor = true;
            this.save_print.Click += new System.EventHandler(this.save_print_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.errorCallBtn);
            this.tabPage2.Controls.Add(this.errorCallLabel);
            this.tabPage2.Controls.Add(this.button6);
            this.tabPage2.Controls.Add(this.button5);
            this.tabPage2.Controls.Add(this.button4);
            this.tabPage2.Controls.Add(this.call_token_panel);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(397, 397);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "CALL";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // errorCallBtn
            // 
            this.errorCallBtn.BackColor = System.Drawing.Color.LightCoral;
            this.errorCallBtn.ForeColor = System.Drawing.Color.White;
            this.errorCallBtn.Location = new System.Drawing.Point(166, 149);
            this.errorCallBtn.Name = "errorCallBtn";
            this.errorCallBtn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.errorCallBtn.Size = new System.Drawing.Size(116, 37);
            this.errorCallBtn.TabIndex = 12;
            this.errorCallBtn.Text = "اجرای مجدد CALL";
            this.errorCallBtn.UseVisualStyleBackColor = false;
            this.errorCallBtn.Visible = false;
            // 
            // errorCallLabel
            // 
            this.errorCallLabel.AutoSize = true;
            this.errorCallLabel.ForeColor = System.Drawing.Color.Red;
            this.errorCallLabel.Location = new System.Drawing.Point(107, 191);
            this.errorCallLabel.Name = "errorCallLabel";
            this.errorCallLabel.Size = new System.Drawing.Size(28, 13);
            this.errorCallLabel.TabIndex = 13;
            this.errorCallLabel.Text = "error";
            this.errorCallLabel.Visible = false;
            // 
            // button6
            // 
            this.button6.ForeColor = System.Drawing.Color.Maroon;
            this.button6.Location = new System.Drawing.Point(278, 233);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(75, 23);
            this.button6.TabIndex = 8;
            this.button6.Text = "Test Call";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Visible = false;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(166, 233);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(75, 23);
            this.button5.TabIndex = 7;
            this.button5.Text = "Test Call";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Visible = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(42, 233);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 6;
            this.button4.Text = "Test Call";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // call_token_panel
            // 
            this.call_token_panel.Controls.Add(this.call_token);
            this.call_token_panel.Controls.Add(this.label9);
            this.call_token_panel.Controls.Add(this.save_call_token_button);
            this.call_token_panel.Location = new System.Drawing.Point(42, 18);
            this.call_token_panel.Name = "call_token_panel";
            this.call_token_panel.Size = new System.Drawing.Size(274, 106);
            this.call_token_panel.TabIndex = 5;
            this.call_token_panel.Visible = false;
            // 
            // call_token
            // 
            this.call_token.Location = new System.Drawing.Point(68, 30);
            this.call_token.Name = "call_token";
            this.call_token.PasswordChar = '*';
            this.call_token.Size = new System.Drawing.Size(192, 20);
            this.call_token.TabIndex = 16;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 33);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 13);
            this.label9.TabIndex = 15;
            this.label9.Text = "Call Token";
            // 
            // save_call_token_button
            // 
            this.save_call_token_button.Location = new System.Drawing.Point(68, 67);
            this.save_call_token_button.Name = "save_call_token_button";
            this.save_call_token_button.Size = new System.Drawing.Size(192, 23);
            this.save_call_token_button.TabIndex = 1;
            this.save_call_token_button.Text = "Save and Start";
            this.save_call_token_button.UseVisualStyleBackColor = true;
            this.save_call_token_button.Click += new System.EventHandler(this.save_call_token_button_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.token_panel);
            this.tabPage1.Controls.Add(this.errorSmsBtn);
            this.tabPage1.Controls.Add(this.errorSmsLabel);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(397, 397);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "SMS";
            // 
            // token_panel
            // 
            this.token_panel.Controls.Add(this.button7);
            this.token_panel.Controls.Add(this.kylix_panel);
            this.token_panel.Controls.Add(this.label2);
            this.token_panel.Controls.Add(this.modem_type);
            this.token_panel.Controls.Add(this.token);
            this.token_panel.Controls.Add(this.save_token);
            this.token_panel.Controls.Add(this.label1);
            this.token_panel.Location = new System.Drawing.Point(80, 73);
            this.token_panel.Name = "token_panel";
            this.token_panel.Size = new System.Drawing.Size(274, 199);
            this.token_panel.TabIndex = 4;
            this.token_panel.Visible = false;
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(82, 139);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(101, 23);
            this.button7.TabIndex = 9;
            this.button7.Text = "Send Sms";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Visible = false;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // kylix_panel
            // 
            this.kylix_panel.Controls.Add(this.label4);
            this.kylix_panel.Controls.Add(this.label3);
            this.kylix_panel.Controls.Add(this.baud_rate);
            this.kylix_panel.Controls.Add(this.com_port);
            this.kylix_panel.Location = new System.Drawing.Point(68, 76);
            this.kylix_panel.Name = "kylix_panel";
            this.kylix_panel.Size = new System.Drawing.Size(192, 50);
            this.kylix_panel.TabIndex = 8;
            this.kylix_panel.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(113, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Baud Rate";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Com Port";
            // 
            // baud_rate
            // 
            this.baud_rate.Location = new System.Drawing.Point(96, 23);
            this.baud_rate.Name = "baud_rate";
            this.baud_rate.Size = new System.Drawing.Size(96, 20);
            this.baud_rate.TabIndex = 11;
            this.baud_rate.Text = "115200";
            // 
            // com_port
            // 
            this.com_port.Location = new System.Drawing.Point(0, 23);
            this.com_port.Name = "com_port";
            this.com_port.Size = new System.Drawing.Size(90, 20);
            this.com_port.TabIndex = 10;
            this.com_port.Text = "2";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Modem";
            // 
            // modem_type
            // 
            this.modem_type.FormattingEnabled = true;
            this.modem_type.Items.AddRange(new object[] {
            "Manshor Simin",
            "Kylix Sms",
            "MA",
            "FP"});
            this.modem_type.Location = new System.Drawing.Point(68, 45);
            this.modem_type.Name = "modem_type";
            this.modem_type.Size = new System.Drawing.Size(192, 21);
            this.modem_type.TabIndex = 4;
            this.modem_type.SelectedIndexChanged += new System.EventHandler(this.modem_changed);
            // 
            // token
            // 
            this.token.Location = new System.Drawing.Point(68, 16);
            this.token.Name = "token";
            this.token.PasswordChar = '*';
            this.token.Size = new System.Drawing.Size(192, 20);
            this.token.TabIndex = 3;
            // 
            // save_token
            // 
            this.save_token.Location = new System.Drawing.Point(68, 168);
            this.save_token.Name = "save_token";
            this.save_token.Size = new System.Drawing.Size(192, 23);
            this.save_token.TabIndex = 1;
            this.save_token.Text = "Save and Start";
            this.save_token.UseVisualStyleBackColor = true;
            this.save_token.Click += new System.EventHandler(this.save_token_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Token";
            // 
            // errorSmsBtn
            // 
            this.errorSmsBtn.BackColor = System.Drawing.Color.LightCoral;
            this.errorSmsBtn.ForeColor = System.Drawing.Color.White;
            this.errorSmsBtn.Location = new System.Drawing.Point(147, 314);
            this.errorSmsBtn.Name = "errorSmsBtn";
            this.errorSmsBtn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.errorSmsBtn.Size = new System.Drawing.Size(116, 37);
            this.errorSmsBtn.TabIndex = 10;
            this.errorSmsBtn.Text = "اجرای مجدد SMS";
            this.errorSmsBtn.UseVisualStyleBackColor = false;
            this.errorSmsBtn.Visible = false;
            this.errorSmsBtn.Click += new System.EventHandler(this.errorSmsBtn_Click);
            // 
            // errorSmsLabel
            // 
            this.errorSmsLabel.AutoSize = true;
            this.errorSmsLabel.ForeColor = System.Drawing.Color.Red;
            this.errorSmsLabel.Location = new System.Drawing.Point(88, 356);
            this.errorSmsLabel.Name = "errorSmsLabel";
            this.errorSmsLabel.Size = new System.Drawing.Size(28, 13);
            this.errorSmsLabel.TabIndex = 11;
            this.errorSmsLabel.Text = "error";
            this.errorSmsLabel.Visible = false;
            // 
            // print_tab
            // 
            this.print_tab.Controls.Add(this.tabPage6);
            this.print_tab.Controls.Add(this.tabPage1);
            this.print_tab.Controls.Add(this.tabPage2);
            this.print_tab.Controls.Add(this.tabPage3);
            this.print_tab.Controls.Add(this.tabPage5);
            this.print_tab.Controls.Add(this.tabPage4);
            this.print_tab.Location = new System.Drawing.Point(12, 12);
            this.print_tab.Name = "print_tab";
            this.print_tab.SelectedIndex = 0;
            this.print_tab.Size = new System.Drawing.Size(405, 423);
            this.print_tab.TabIndex = 14;
            // 
            // cbUseFilePrinter
            // 
            this.cbUseFilePrinter.AutoSize = true;
            this.cbUseFilePrinter.Location = new System.Drawing.Point(68, 56);
            this.cbUseFilePrinter.Name = "cbUseFilePrinter";
            this.cbUseFilePrinter.Size = new System.Drawing.Size(100, 17);
            this.cbUseFilePrinter.TabIndex = 17;
            this.cbUseFilePrinter.Text = "User File Printer";
            this.cbUseFilePrinter.UseVisualStyleBackColor = true;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 459);
            this.Controls.Add(this.print_tab);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "Main";
            this.Text = "Milavan";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Main_KeyDown);
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.error_panel.ResumeLayout(false);
            this.error_panel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.print_token_panel.ResumeLayout(false);
            this.print_token_panel.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.call_token_panel.ResumeLayout(false);
            this.call_token_panel.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.token_panel.ResumeLayout(false);
            this.token_panel.PerformLayout();
            this.kylix_panel.ResumeLayout(false);
            this.kylix_panel.PerformLayout();
            this.print_tab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
