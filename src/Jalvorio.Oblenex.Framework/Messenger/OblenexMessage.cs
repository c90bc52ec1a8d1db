using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Text.RegularExpressions;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Settings;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Messenger
{
    /// <summary>
    /// One outgoing message (e-mail or SMS): a record in avilysmessagequeue, or in
    /// avilysmessagearchive once it was moved there. The commands are the ones stored by the core
    /// database updates for each of the two tables. Recipient fields hold addresses or phone
    /// numbers separated by ";" (or ","). As in all UTC_ fields, times are given in local time;
    /// the data layer stores them as UTC.
    /// </summary>
    public class OblenexMessage : DataEntityEx
    {
        [DatabaseField("ID", AvilysDbType.Int, true, false, false)]
        public Int32 Id;
        [DatabaseField("PARTNERID", AvilysDbType.Int, false, true, false)]
        public Int32 PartnerId;
        [DatabaseField("DELIVERYMETHOD", AvilysDbType.Int, false, true, true)]
        public Int32 DeliveryMethod;
        [DatabaseField("RECIPIENTS", AvilysDbType.Clob, false, true, true)]
        public String Recipients;
        [DatabaseField("CCRECIPIENTS", AvilysDbType.Clob, false, true, true)]
        public String CcRecipients;
        [DatabaseField("BCCRECIPIENTS", AvilysDbType.Clob, false, true, true)]
        public String BccRecipients;
        [DatabaseField("MESSAGESUBJECT", AvilysDbType.Clob, false, true, true)]
        public String MessageSubject;
        [DatabaseField("MESSAGEBODY", AvilysDbType.Clob, false, true, true)]
        public String MessageBody;
        [DatabaseField("UTC_ENTERED", AvilysDbType.DateTime, false, true, false)]
        public DateTime UTC_Entered;
        [DatabaseField("UTC_NOTBEFORE", AvilysDbType.DateTime, false, true, true)]
        public DateTime UTC_NotBefore;
        [DatabaseField("UTC_NOTAFTER", AvilysDbType.DateTime, false, true, true)]
        public DateTime UTC_NotAfter;
        [DatabaseField("PRIORITY", AvilysDbType.Int, false, true, true)]
        public Int32 Priority;
        [DatabaseField("DELIVERYSTATUS", AvilysDbType.Int, false, true, true)]
        public Int32 DeliveryStatus;
        [DatabaseField("FAILUREMESSAGE", AvilysDbType.Clob, false, true, true)]
        public String FailureMessage;
        [DatabaseField("UTC_LASTATTEMPT", AvilysDbType.DateTime, false, false, true)]
        public DateTime UTC_LastAttempt;
        [DatabaseField("UTC_DAYLYFRAMENOTBEFORE", AvilysDbType.DateTime, false, true, true)]
        public DateTime UTC_DaylyFrameNotBefore;
        [DatabaseField("UTC_DAYLYFRAMENOTAFTER", AvilysDbType.DateTime, false, true, true)]
        public DateTime UTC_DaylyFrameNotAfter;

        /// <summary>
        /// User the SMS is sent for; it is not stored.
        /// </summary>
        public Int32 SmsUserId;

        /// <summary>
        /// Mail settings (SMTP server, sender, authentication) of the message's partner.
        /// </summary>
        public AvilysGeneralSettings PartnerSettings;

        private MessageLocation location;

        public OblenexMessage(IAvilysDataMgr dataManager, MessageLocation location) : base(dataManager)
        {
            Clear();
            this.location = location;

            if (location == MessageLocation.Archive)
            {
                selectSql.CommandText = "17AD9FC4-3585-4AE7-8E2A-FF4CCA0F1674";
                insertSql.CommandText = "18C6E925-6E24-4EDF-B877-FAD15A8CB8BF";
                updateSql.CommandText = "F5B8D84D-3044-48F3-BCE3-83D7D73E368B";
                deleteSql.CommandText = "F13EB5BC-36B9-475F-8118-8F590E930A23";
            }
            else
            {
                selectSql.CommandText = "38EFA042-E08D-4E47-9694-D260B3FB9AA2";
                insertSql.CommandText = "8AEBDE38-AC20-4945-8382-B32832EE12A6";
                updateSql.CommandText = "760D8938-7CEA-4E99-9CA6-600136B951DB";
                deleteSql.CommandText = "B5E0A69D-CA92-495F-BB6A-7EC5B1B7D1D8";
            }
            selectSql.CommandType = DataCommandType.QueryByGuid;
            insertSql.CommandType = DataCommandType.NonQueryByGuid;
            updateSql.CommandType = DataCommandType.NonQueryByGuid;
            deleteSql.CommandType = DataCommandType.NonQueryByGuid;
        }

        /// <summary>
        /// Copies the message into avilysmessagearchive and deletes it from the queue.
        /// </summary>
        public void MoveToArchive()
        {
            if (location == MessageLocation.Archive)
            {
                return;
            }

            OblenexMessage archived = new OblenexMessage(dataManager, MessageLocation.Archive);
            archived.PartnerId = PartnerId;
            archived.DeliveryMethod = DeliveryMethod;
            archived.Recipients = Recipients;
            archived.CcRecipients = CcRecipients;
            archived.BccRecipients = BccRecipients;
            archived.MessageSubject = MessageSubject;
            archived.MessageBody = MessageBody;
            archived.UTC_Entered = UTC_Entered;
            archived.UTC_NotBefore = UTC_NotBefore;
            archived.UTC_NotAfter = UTC_NotAfter;
            archived.Priority = Priority;
            archived.DeliveryStatus = DeliveryStatus;
            archived.FailureMessage = FailureMessage;
            archived.UTC_LastAttempt = UTC_LastAttempt;
            archived.UTC_DaylyFrameNotBefore = UTC_DaylyFrameNotBefore;
            archived.UTC_DaylyFrameNotAfter = UTC_DaylyFrameNotAfter;
            archived.Save();
            if (archived.UTC_LastAttempt != DateTime.MinValue)
            {
                // The archive insert has no last-attempt column; the update that follows keeps it.
                archived.Save();
            }

            Delete();
        }

        /// <summary>
        /// Sends the message now: e-mail through the partner's SMTP server, SMS through the SMS
        /// device. The attempt time, the delivery status (Success or Fail) and the failure text
        /// are saved. Returns true when sent.
        /// </summary>
        public bool SendMessage()
        {
            string errMsg = string.Empty;
            bool sent;
            try
            {
                if ((MessageDeliveryMethod)DeliveryMethod == MessageDeliveryMethod.TextSms)
                {
                    List<string> numbers = SplitAddresses(Recipients);
                    sent = new OblenexSMSSender().SendSMS(numbers, MessageBody, ref errMsg);
                    // With no number the sender answers true and sets its error text: nothing went out.
                    sent = sent && numbers.Count > 0;
                    if (!sent && string.IsNullOrEmpty(errMsg))
                    {
                        errMsg = "The SMS was not sent";
                    }
                }
                else
                {
                    SendMail();
                    sent = true;
                }
            }
            catch (Exception ex)
            {
                sent = false;
                errMsg = ex.Message;
            }

            UTC_LastAttempt = DateTime.Now;
            DeliveryStatus = (int)(sent ? MessageDeliveryStatus.Success : MessageDeliveryStatus.Fail);
            // An SMS to several numbers counts as sent when one went out; the others' errors stay.
            FailureMessage = errMsg;
            Save();
            return sent;
        }

        private void SendMail()
        {
            if (PartnerSettings == null || string.IsNullOrWhiteSpace(PartnerSettings.SmtpServer))
            {
                throw new Exception("No outgoing mail server is set for partner " + PartnerId);
            }

            using (MailMessage mail = new MailMessage())
            {
                mail.From = new MailAddress(PartnerSettings.SmtpFromAddress, PartnerSettings.SmtpFromName);
                foreach (string address in SplitAddresses(Recipients))
                {
                    mail.To.Add(address);
                }
                foreach (string address in SplitAddresses(CcRecipients))
                {
                    mail.CC.Add(address);
                }
                foreach (string address in SplitAddresses(BccRecipients))
                {
                    mail.Bcc.Add(address);
                }
                mail.Subject = MessageSubject;

                MessageDeliveryMethod method = (MessageDeliveryMethod)DeliveryMethod;
                if (method == MessageDeliveryMethod.EmailHtmlAndText || method == MessageDeliveryMethod.EmailDirectHtmlAndText)
                {
                    // Plain text first, HTML last: mail readers show the last view they can.
                    mail.Body = Regex.Replace(MessageBody ?? string.Empty, "<[^>]*>", string.Empty);
                    mail.AlternateViews.Add(AlternateView.CreateAlternateViewFromString(MessageBody ?? string.Empty, null, MediaTypeNames.Text.Html));
                }
                else
                {
                    mail.Body = MessageBody;
                    mail.IsBodyHtml = method == MessageDeliveryMethod.EmailHtml || method == MessageDeliveryMethod.EmailDirectHtml;
                }

                using (SmtpClient client = new SmtpClient(PartnerSettings.SmtpServer))
                {
                    if (PartnerSettings.SmtpPort > 0)
                    {
                        client.Port = PartnerSettings.SmtpPort;
                    }
                    if (PartnerSettings.AuthenticationRequired)
                    {
                        NetworkCredential credential = new NetworkCredential(PartnerSettings.SmtpAccount, PartnerSettings.SmtpPassword);
                        if (PartnerSettings.UseSecurePassAuthentication)
                        {
                            // Secure Password Authentication is NTLM.
                            CredentialCache credentials = new CredentialCache();
                            credentials.Add(PartnerSettings.SmtpServer, client.Port, "NTLM", credential);
                            client.Credentials = credentials;
                        }
                        else
                        {
                            client.Credentials = credential;
                        }
                    }
                    client.Send(mail);
                }
            }
        }

        private static List<string> SplitAddresses(string addresses)
        {
            List<string> result = new List<string>();
            if (string.IsNullOrWhiteSpace(addresses))
            {
                return result;
            }
            foreach (string address in addresses.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (address.Trim() != string.Empty)
                {
                    result.Add(address.Trim());
                }
            }
            return result;
        }
    }
}
