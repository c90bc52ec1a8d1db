/*
 * Queues outbound messages as records through a data-manager interface, sends the ones that are
 * due, and archives expired ones; it also drives an SMS modem over TCP with text-mode AT commands.
 * OblenexMessageMgr fills a queued message, saves it, and returns the new row id, which SendNow
 * uses to load and send that row at once. SendMessages and SendNow first rebuild the per-partner
 * settings list, then attach the matching settings to each loaded message before sending it.
 * OblenexSMSSender keeps one TcpClient across calls, connects and initializes the modem on first
 * use, and writes every device exchange to a log file beside the executing assembly.
 */
using System.Text;
using System.Collections.Generic;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common.Settings;
using Jalvorio.Oblenex.Common.Interfaces;
using System;
using System.Linq;
using System.Data;

namespace Jalvorio.Oblenex.Messenger
{
    /// <summary>
    /// Queue front end: every query goes through dataManager by a fixed query key, and a false
    /// dataManager.Result after a query is raised as an Exception carrying dataManager.ErrMsg.
    /// </summary>
    public class OblenexMessageMgr
    {
        IAvilysDataMgr dataManager;
        /// <summary>
        /// Rebuilt by GetPartnerSettings on every SendMessages and SendNow call, so it only holds
        /// settings once one of those has run.
        /// </summary>
        List<AvilysGeneralSettings> partnerSettingsList;

        public OblenexMessageMgr(IAvilysDataMgr dataManager)
        {
            this.dataManager = dataManager;
            this.partnerSettingsList = new List<AvilysGeneralSettings>();

        }

        /// <summary>
        /// Saves a message the caller has already built, with no defaults applied and no id
        /// returned.
        /// </summary>
        public static void AddToQueue(OblenexMessage message)
        {
            message.Save();
        }

        /// <summary>
        /// Joins each list as "item; " with a trailing separator, so ["a","b"] becomes "a; b; ",
        /// and a null list gives an empty string; then it defers to the string overload.
        /// </summary>
        public int AddToQueue(int partnerId, MessageDeliveryMethod deliveryMethod, MailView pmailView,
                                string messageSubject, string messageBody,
                                DateTime notBefore, DateTime notAfter, int priority,
                                List<string> recipientList, List<string> ccRecipientList, List<string> bccRecipientList)
        {
            string recipients = "";
            string ccRecipients = "";
            string bccRecipients = "";

            if (recipientList != null)
            {
                foreach (string recipient in recipientList)
                {
                    recipients += recipient + "; ";
                }
            }

            if (ccRecipientList != null)
            {
                foreach (string recipient in ccRecipientList)
                {
                    ccRecipients += recipient + "; ";
                }
            }

            if (bccRecipientList != null)
            {
                foreach (string recipient in bccRecipientList)
                {
                    bccRecipients += recipient + "; ";
                }
            }

            return AddToQueue(partnerId, deliveryMethod, pmailView, messageSubject, messageBody, notBefore, notAfter, priority, recipients, ccRecipients, bccRecipients);
        }

        /// <summary>
        /// Queues a message whose daily frame is today 00:00 to 23:59. Returns dataManager.NewId,
        /// read right after Save, as an int; SendNow(id) depends on that being the saved row's id.
        /// </summary>
        public int AddToQueue(int partnerId, MessageDeliveryMethod deliveryMethod, MailView pmailView,
                                string messageSubject, string messageBody,
                                DateTime notBefore, DateTime notAfter, int priority,
                                string recipients, string ccRecipients, string bccRecipients)
        {
            DateTime dailyNotBefore = DateTime.Today;
            // With these bounds SendMessages sees a frame of 00:00 to 23:59. It holds the message
            // back only at exactly midnight or from 23:59 on, because the frame test skips at the
            // bounds themselves.
            DateTime dailyNotAfter = DateTime.Today.AddDays(1).AddMinutes(-1);   // end of the day

            OblenexMessage message = new OblenexMessage(this.dataManager, MessageLocation.Queue);

            message.PartnerId = partnerId;
            message.DeliveryMethod = (int)deliveryMethod;
            message.Recipients = recipients;
            message.CcRecipients = ccRecipients;
            message.BccRecipients = bccRecipients;
            message.MessageSubject = messageSubject;
            message.MessageBody = messageBody;
            message.UTC_Entered = DateTime.Now;
            message.UTC_NotBefore = notBefore;
            message.UTC_NotAfter = notAfter;
            message.Priority = priority;
            message.DeliveryStatus = (int)MessageDeliveryStatus.Ready;
            // This sentinel marks "never attempted", and SendMessages tests for it to send a new
            // message on its first pass.
            message.UTC_LastAttempt = SqlDateTime.MinValue;
            message.UTC_DaylyFrameNotBefore = dailyNotBefore;
            message.UTC_DaylyFrameNotAfter = dailyNotAfter;

            message.Save();

            // NewId comes from the shared data manager, so no other save may run between Save and
            // this read.
            return Convert.ToInt32(this.dataManager.NewId);
        }

        /// <summary>
        /// Same as the 11-argument overload, but the caller sets the daily send window and the SMS
        /// user id instead of using today's default frame.
        /// </summary>
        public int AddToQueue(int partnerId, MessageDeliveryMethod deliveryMethod, MailView pmailView,
                                string messageSubject, string messageBody,
                                DateTime notBefore, DateTime notAfter,
                                DateTime dailyFrameNotBefore, DateTime dailyFrameNotAfter,
                                int priority, 
                                string recipients, string ccRecipients, string bccRecipients,
                                int smsUserId)
        {
            OblenexMessage message = new OblenexMessage(this.dataManager, MessageLocation.Queue);

            message.PartnerId = partnerId;
            message.DeliveryMethod = (int)deliveryMethod;
            message.Recipients = recipients;
            message.CcRecipients = ccRecipients;
            message.BccRecipients = bccRecipients;
            message.MessageSubject = messageSubject;
            message.MessageBody = messageBody;
            message.UTC_Entered = DateTime.Now;
            message.UTC_NotBefore = notBefore;
            message.UTC_NotAfter = notAfter;
            message.Priority = priority;
            message.DeliveryStatus = (int)MessageDeliveryStatus.Ready;
            message.UTC_LastAttempt = SqlDateTime.MinValue;
            message.UTC_DaylyFrameNotBefore = dailyFrameNotBefore;
            message.UTC_DaylyFrameNotAfter = dailyFrameNotAfter;
            message.SmsUserId = smsUserId;

            message.Save();

            return Convert.ToInt32(this.dataManager.NewId);
        }

        /// <summary>
        /// Uses today at 00:00 as the cutoff.
        /// </summary>
        public void MoveExpiredToArchive(int partnerId)
        {
            this.MoveExpiredToArchive(partnerId, DateTime.Today);
        }

        /// <summary>
        /// A partnerId of -1 runs a query across all partners without a PartnerId parameter; any
        /// other value adds the parameter and runs the per-partner query.
        /// </summary>
        public void MoveExpiredToArchive(int partnerId, DateTime notAfter)
        {
            List<OblenexMessage> messageList = new List<OblenexMessage>();

            List<AvilysDbParam> paramList = new List<AvilysDbParam>();
            if (partnerId != -1)
                paramList.Add(new AvilysDbParam("PartnerId", AvilysDbType.Int, partnerId));
            paramList.Add(new AvilysDbParam("UTC_NotAfter", AvilysDbType.DateTime, notAfter));

            DataSet result;
            if (partnerId == -1)
                result = this.dataManager.Execute("66728602-DA05-4188-ACD9-8174DDA98F23", DataCommandType.QueryByGuid, paramList);
            else
                result = this.dataManager.Execute("BE86FC9A-51AA-4847-B024-2CA1AD1E41E8", DataCommandType.QueryByGuid, paramList);

            if (this.dataManager.Result == false)
            {
                throw new Exception(this.dataManager.ErrMsg);
            }

            // Every row is loaded into a message first and archived only in the second loop, so
            // archiving never runs while the result table is still being read.
            for (int i = 0; i < result.Tables[0].Rows.Count; i++)
            {
                OblenexMessage message = new OblenexMessage(this.dataManager, MessageLocation.Queue);
                message.LoadFromDataSet(result, i);
                messageList.Add(message);
            }

            foreach (OblenexMessage message in messageList)
            {
                message.MoveToArchive();
            }
        }


        /// <summary>
        /// Loads settings for id 0, labelled administrator settings, then for each ID returned by
        /// the partner query, in that order. A repeated ID gets a second entry, and Find later
        /// returns the first one.
        /// </summary>
        private void GetPartnerSettings()
        {
            // Clearing first keeps repeated calls from piling up duplicate entries.
            partnerSettingsList.Clear();

            List<int> idsList = new List<int>();

            DataSet result = this.dataManager.Execute("7055F929-498E-459A-9392-338FDD527BC9", DataCommandType.QueryByGuid);

            if (this.dataManager.Result == false)
            {
                throw new Exception(this.dataManager.ErrMsg);
            }

            idsList.Add(0);    // ADMINISTRATOR SETTINGS
            for (int i = 0; i < result.Tables[0].Rows.Count; i++)
            {
                idsList.Add(Convert.ToInt32(result.Tables[0].Rows[i].Field<object>("ID")));
            }

            foreach (int partnerId in idsList)
            {
                AvilysGeneralSettings partnerSettings = new AvilysGeneralSettings();
                partnerSettings.PartnerId = partnerId;
                partnerSettings.LoadValues(this.dataManager);

                this.partnerSettingsList.Add(partnerSettings);
            }
        }

        /// <summary>
        /// Selects queued messages with the given status using the current time for both bounds. It
        /// filters them by daily frame and retry spacing, then sends each one and swallows send
        /// exceptions, so one failure never stops the rest.
        /// </summary>
        public void SendMessages(MessageDeliveryStatus deliveryStatus)
        {
            this.GetPartnerSettings();

            List<OblenexMessage> messageList = new List<OblenexMessage>();

            List<AvilysDbParam> paramList = new List<AvilysDbParam>();
            paramList.Add(new AvilysDbParam("DeliveryStatus", AvilysDbType.Int, deliveryStatus));
            // Each query parameter reads DateTime.Now separately, so the two values can differ
            // slightly.
            paramList.Add(new AvilysDbParam("UTC_NotBefore", AvilysDbType.DateTime, DateTime.Now));
            paramList.Add(new AvilysDbParam("UTC_NotAfter", AvilysDbType.DateTime, DateTime.Now));

            DataSet result = this.dataManager.Execute("D8EB426D-234F-4377-B548-0E1E55B0D319", DataCommandType.QueryByGuid, paramList);

            if (this.dataManager.Result == false)
            {
                throw new Exception(this.dataManager.ErrMsg);
            }

            // Read once, so every message in this pass is checked against the same time of day.
            TimeSpan currentDayTime = DateTime.Now.TimeOfDay;
            for (int i = 0; i < result.Tables[0].Rows.Count; i++)
            {
                OblenexMessage message = new OblenexMessage(this.dataManager, MessageLocation.Queue);
                message.LoadFromDataSet(result, i);

                TimeSpan messageDailyFrameBeginHour = message.UTC_DaylyFrameNotBefore.TimeOfDay;
                TimeSpan messageDailyFrameEndHour = message.UTC_DaylyFrameNotAfter.TimeOfDay;

                // A daily frame counts as set when either bound has a non-zero time of day; both
                // at midnight means send at any hour. The data layer hands UTC_ fields back in
                // local time, so the local time of day is compared with the stored times' TimeOfDay.
                if ((messageDailyFrameBeginHour != TimeSpan.Zero) ||
                    (messageDailyFrameEndHour != TimeSpan.Zero))
                {
                    // should execute only within the daily frame where it must send
                    if (messageDailyFrameBeginHour < messageDailyFrameEndHour)
                    {
                        // Normal frame, e.g. 08:00 to 20:00: at 07:00 or 20:00 the message is
                        // skipped, and at 12:00 it goes on to the retry test.
                        if((currentDayTime <= messageDailyFrameBeginHour) || (currentDayTime >= messageDailyFrameEndHour))
                        {
                            continue;
                        }
                    }else if(messageDailyFrameEndHour < messageDailyFrameBeginHour){
                        // Wrapping frame, e.g. 22:00 to 06:00: at 12:00 the time is <= 22:00 and
                        // >= 06:00, so it is skipped; at 23:00 or 03:00 it is kept. Equal non-zero
                        // bounds match neither branch and never block.
                        if ((currentDayTime <= messageDailyFrameBeginHour) && (currentDayTime >= messageDailyFrameEndHour))
                        {
                            continue;
                        }
                    }
                }

                // Backoff gap: the wait needed before the next attempt equals the time the message
                // had already spent in the queue before its last attempt.
                TimeSpan messagePreviousTimeSpan = message.UTC_LastAttempt - message.UTC_Entered;
                TimeSpan timeSinceLastTry = DateTime.Now - message.UTC_LastAttempt;
                TimeSpan timeUntilExpiration = message.UTC_NotAfter - DateTime.Now;
                // Sent if never tried, if under 5 hours remain before expiry, or if the backoff
                // gap has passed. Entered 10:00, last tried 10:30: the gap is 30 minutes, so it is
                // eligible from 11:00.
                if ((message.UTC_LastAttempt <= SqlDateTime.MinValue) || (timeUntilExpiration.TotalHours < 5) || (timeSinceLastTry >= messagePreviousTimeSpan))
                {
                    // Find returns null when no settings entry has this PartnerId.
                    message.PartnerSettings = this.partnerSettingsList.Find(ps => ps.PartnerId == message.PartnerId);
                    messageList.Add(message);
                }
            }

            foreach (OblenexMessage message in messageList)
            {
                try
                {
                    message.SendMessage();
                }
                catch
                {
                    // do nothing
                    // such messages are to be retried periodically
                }
            }
        }

        // Much better SendNow
        public MessageDeliveryStatus SendNow(int id, ref string errMsg)
        {
            // Sends one queued row at once, skipping the daily frame and retry checks. errMsg is
            // only written on failure, and the return value is the status the message holds after
            // the attempt.
            this.GetPartnerSettings();

            OblenexMessage message = new OblenexMessage(this.dataManager, MessageLocation.Queue);
            List<AvilysDbParam> paramList = new List<AvilysDbParam>();

            paramList.Add(new AvilysDbParam("Id", AvilysDbType.Int, id ));
            message.Load(paramList);
            // Null when the partner has no settings entry, as in SendMessages.
            message.PartnerSettings = this.partnerSettingsList.Find(pl => pl.PartnerId == message.PartnerId);

            try
            {
                bool result = message.SendMessage();
                if (result == false)
                {
                    errMsg = message.FailureMessage;
                }

                // When SendMessage returns false, errMsg holds FailureMessage; the stored status
                // is returned either way.
                return (MessageDeliveryStatus)message.DeliveryStatus;
            }
            catch (Exception e)
            {
                // A thrown exception reports Fail no matter what DeliveryStatus holds.
                errMsg = e.Message;
                return MessageDeliveryStatus.Fail;
            }

        }

        // Much worse SendNow
        public MessageDeliveryStatus SendNow(int partnerId, MessageDeliveryMethod deliveryMethod, MailView pmailView,
                                string recipients, string ccRecipients, string bccRecipients,
                                string messageSubject, string messageBody,
                                DateTime notBefore, DateTime notAfter, int priority, ref string errMsg)
        {
            // Queues with today's daily frame and then sends by the returned id, so the message is
            // saved in the queue even if the send fails.
            int messageId = AddToQueue(partnerId, deliveryMethod, pmailView, messageSubject, messageBody, notBefore, notAfter, priority, recipients, ccRecipients, bccRecipients);

            return SendNow(messageId, ref errMsg);

        }

        /// <summary>
        /// Same flow as the string SendNow, but the recipients come as lists joined by the list
        /// AddToQueue overload.
        /// </summary>
        MessageDeliveryStatus SendNow_deprecate(int partnerId, MessageDeliveryMethod deliveryMethod, MailView pmailView,
                                List<string> recipientList, List<string> ccRecipientList, List<string> bccRecipientList,
                                string messageSubject, string messageBody,
                                DateTime notBefore, DateTime notAfter, int priority, ref string errMsg)
        {
            int messageId = AddToQueue(partnerId, deliveryMethod, pmailView, messageSubject, messageBody, notBefore, notAfter, priority, recipientList, ccRecipientList, bccRecipientList);

            return SendNow(messageId, ref errMsg);

        }

    }

    /// <summary>
    /// Talks to an SMS modem over TCP: it sets text mode with AT+CMGF=1, sends AT+CMGS with the
    /// number, waits for the '&gt;' prompt, then sends the text ended by Ctrl-Z, waiting about 1.5
    /// s for the reply at each step.
    /// </summary>
    public class OblenexSMSSender
    {

        DateTime StartTime;
        /// <summary>
        /// idx, totalCount and StartTime are set by SendMultipleSMS.
        /// </summary>
        int idx = 0;
        int totalCount = 0;
        bool isModemInitialized;
        /// <summary>
        /// Shared connection; it is passed by ref so that a client created during connect is stored
        /// back here and reused by later sends.
        /// </summary>
        System.Net.Sockets.TcpClient myClient;

        public OblenexSMSSender()
        {
            isModemInitialized = false;
            myClient = null;
        }

        /// <summary>
        /// An empty list sets errMsg but still returns true. One number returns that send's result,
        /// and several return true if at least one was sent.
        /// </summary>
        public bool SendSMS(List<string> toNumber, string textBody, ref string errMsg)
        {
            errMsg = string.Empty;
            bool result = true;

            if (toNumber.Count == 0)
            {
                errMsg = "No number to send message to";
                return result;
            }

            if (toNumber.Count == 1)
            {
                result = this.SendSMS(ref myClient, toNumber[0], textBody, ref errMsg);
            }
            else
            {
                result = this.SendMultipleSMS(ref myClient, toNumber, textBody, ref errMsg) > 0;
            }

            return result;
        }

        /// <summary>
        /// Creates the client on first use with a 100 ms receive timeout and connects only if it is
        /// not connected. A failed connect is caught and returns false; otherwise the result is
        /// that of modem initialization.
        /// </summary>
        private bool InitializeAndConnectTCP(ref System.Net.Sockets.TcpClient myClient, string myHost = "sms-device.example", int myPort = 767)
        {
            bool result = true;

            if (myClient == null)
            {
                myClient = new System.Net.Sockets.TcpClient();
                myClient.ReceiveTimeout = 100;
            }
            if (!myClient.Connected)
            {
                try
                {
                    myClient.Connect(myHost, myPort);
                }
                catch
                {
                    result = false;
                }
            }

            if (result)
            {
                result = this.InitializeModem(myClient);
            }

            return result;
        }

        /// <summary>
        /// Reads only the bytes already waiting and does not block for more, so callers sleep
        /// before calling. Each byte becomes one char, and nothing waiting yields an empty string.
        /// </summary>
        private string GetNewMessageFromDevice(System.Net.Sockets.TcpClient myClient)
        {
            string result = string.Empty;
            if (!myClient.Connected) return result;

            if (myClient.Available > 0)
            {
                System.IO.Stream myStream = myClient.GetStream();
                byte[] incomingBytes = new byte[myClient.Available];
                int byteCount = myStream.Read(incomingBytes, 0, incomingBytes.Length);
                if (byteCount > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < byteCount; i++) sb.Append(Convert.ToChar(incomingBytes[i]));
                    result = sb.ToString();
                }
            }
            if(!string.IsNullOrWhiteSpace(result))
            {
                this.WriteLog("Message got from device: '" + result + "'");
            }

            return result;
        }

        /// <summary>
        /// ASCII-encodes the command, appends a newline, and writes it. The result stays true; a
        /// failed write surfaces as an exception from the stream instead.
        /// </summary>
        private bool SendCommandByTcp(System.Net.Sockets.TcpClient myClient, string myCommand)
        {
            bool result = true;

            System.Net.Sockets.TcpClient vClient = myClient;
            System.Text.ASCIIEncoding asen = new System.Text.ASCIIEncoding();
            byte[] byteCommand = asen.GetBytes(myCommand + System.Environment.NewLine);
            System.IO.Stream myStream = vClient.GetStream();
            myStream.Write(byteCommand, 0, byteCommand.Length);
            this.WriteLog("Message sent to device: '" + myCommand + "'");

            return result;
        }

        /// <summary>
        /// Connects on demand, then runs the two-step AT+CMGS exchange. Any step that fails returns
        /// false with errorMsg set, and the message counts as sent unless the final reply contains
        /// "ERROR".
        /// </summary>
        private bool SendSMS(ref System.Net.Sockets.TcpClient myClient, string destination, string message, ref string errorMsg)
        {
            bool result = true;

            if (myClient == null || !myClient.Connected)
            {
                if (!this.InitializeAndConnectTCP(ref myClient, "sms-device.example", 767))
                {
                    errorMsg = "Cannot connect to the SMS device";
                    result = false;
                    return result;
                }
            }

            // set To number
            string safeDestination = (destination ?? string.Empty).Replace("\"", "").Replace("\r", "").Replace("\n", "");
            // Quotes and CR/LF were stripped from the number so it cannot close the quoted
            // argument or start another command line.
            string myCommand = "AT+CMGS=\"" + safeDestination + "\"";
            result = this.SendCommandByTcp(myClient, myCommand);

            if (!result)
            {
                errorMsg = "Could not send message '" + myCommand + "', exiting";
                return result;
            }

            // 75 sleeps of 20 ms give the modem about 1.5 s to answer.
            for (int i = 0; i < 75; i++)
            {
                System.Threading.Thread.Sleep(20);
            }

            string myResponse = this.GetNewMessageFromDevice(myClient);
            // The '>' prompt means the modem is ready for the message text.
            if (!myResponse.Contains(">"))
            {
                errorMsg = "'>' not found in device response, exiting";
                result = false;
                return result;
            }

            // set Message text ending with an <ctrl>Z
            myCommand = message + System.Convert.ToChar(26);
            result = this.SendCommandByTcp(myClient, myCommand);

            if (!result)
            {
                errorMsg = "Could not send message '" + myCommand + "', exiting";
                return result;
            }

            for (int i = 0; i < 75; i++)
            {
                System.Threading.Thread.Sleep(20);
            }

            myResponse = this.GetNewMessageFromDevice(myClient);
            // Only an explicit "ERROR" fails here, so an empty or partial reply still counts as
            // sent.
            if (myResponse.Contains("ERROR"))
            {
                errorMsg = "'ERROR' found in device response, exiting";
                result = false;
                return result;
            }

            return result;
        }

        /// <summary>
        /// Switches the modem to text mode with AT+CMGF=1 and succeeds only if the reply read about
        /// 1.5 s later contains "OK".
        /// </summary>
        private bool InitializeModem(System.Net.Sockets.TcpClient myClient)
        {
            bool result = true;

            if (myClient == null || !myClient.Connected)
            {
                if (!this.InitializeAndConnectTCP(ref myClient, "sms-device.example", 767))
                {
                    result = false;
                    return result;
                }
            }

            string myCommand = "AT+CMGF=1";
            result = this.SendCommandByTcp(myClient, myCommand);
            if (!result)
            {
                return result;
            }

            for (int i = 0; i < 75; i++)
            {
                System.Threading.Thread.Sleep(20);
            }

            string myResponse = this.GetNewMessageFromDevice(myClient);
            if (!myResponse.Contains("OK"))
            {
                return false;
            }

            return result;
        }

        /// <summary>
        /// Sends an SMS message to multiple recipients
        /// </summary>
        /// <param name="destination">Phone numbers of the recipients</param>
        /// <param name="message">Message to send</param>
        int SendMultipleSMS(ref System.Net.Sockets.TcpClient myClient, List<string> destination, string message, ref string errorMsg)
        {
            // Returns the number of messages sent. errorMsg is cleared here, then built up from
            // per-number errors separated by ';'.
            errorMsg = string.Empty;
            string localErrorMsg = string.Empty;

            // With one pass, each number gets one message that carries the fixed suffix below.
            int mySendCount = 1;

            this.StartTime = DateTime.Now;

            int messageSentCount = 0;

            if (destination.Count == 0)
            {
                this.WriteLog("No numbers available to send message to");
                return messageSentCount;
            }

            if (mySendCount < 1)
            {
                this.WriteLog("No correct count set to send messages");
                return messageSentCount;
            }

            // totalCount is number count times passes, e.g. 3 numbers and 1 pass give 3.
            this.totalCount = destination.Count * mySendCount;
            this.idx = 0;

            for (int i = 0; i < mySendCount; i++)
            {
                string ourMessage;
                // With more than one pass, each pass is prefixed with its number, such as "2
                // text", so recipients can tell the copies apart.
                if (mySendCount > 1)
                {
                    ourMessage = (i + 1).ToString() + ' ' + message;
                }
                else
                {
                    ourMessage = message + " Pwrd by ErpSMS";
                }

                foreach (string toNumber in destination)
                {
                    int tryIndex = 0;
                    if (this.SendSMS(ref myClient, toNumber, ourMessage, ref localErrorMsg))
                    {
                        messageSentCount++;
                        this.WriteLog("Message " + messageSentCount + " of " + (mySendCount * destination.Count) + " sent to '" + toNumber + "' (message '" + ourMessage + "')");
                    }
                    else
                    {
                        bool sent = false;
                        // Up to 10 retries after the first failure, with waits of 40 × (tryIndex +
                        // 1) × 50 ms: 2 s, 4 s, up to 20 s, or 110 s in all if every retry fails.
                        for (tryIndex = 0; tryIndex < 10 && !sent; tryIndex++)
                        {
                            for (int j = 0; j < 40 * (tryIndex + 1); j++)
                            {
                                System.Threading.Thread.Sleep(50);
                            }

                            if (this.SendSMS(ref myClient, toNumber, ourMessage, ref errorMsg))
                            {
                                messageSentCount++;
                                sent = true;
                                this.WriteLog("Message " + messageSentCount + " of " + mySendCount * destination.Count + " sent on '" + Convert.ToString(tryIndex + 1) + "' retry to '" + toNumber + "' (message '" + ourMessage + "')");
                                break;
                            }
                        }

                        if (!sent)
                        {
                            this.WriteLog("Message failed to be sent to '" + toNumber + "' (message '" + ourMessage + "')");
                        }
                    }

                    // Adds the first attempt's error text, followed by ';', to errorMsg.
                    if (!string.IsNullOrWhiteSpace(localErrorMsg))
                    {
                        errorMsg += localErrorMsg + ";";
                    }
                    // A 3 s pause (60 × 50 ms) after every number, whether it succeeded or not.
                    for (int j = 0; j < 60; j++)
                    {
                        System.Threading.Thread.Sleep(50);
                    }
                }
            }

            return messageSentCount;
        }

        /// <summary>
        /// Appends a timestamped line to a .log file named after the executing assembly, opening
        /// and closing the file on each call.
        /// </summary>
        void WriteLog(string msg)
        {
            System.IO.StreamWriter file = new System.IO.StreamWriter(System.IO.Path.ChangeExtension(System.Reflection.Assembly.GetExecutingAssembly().Location, ".log"), true);
            file.WriteLine(System.DateTime.Now.ToString() + " - " + msg);
            file.Close();
        }
    }
}
