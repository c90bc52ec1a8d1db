using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Jalvorio.Oblenex;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Settings;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Messenger;
using Xunit;

namespace Avilys.Tests
{
    /// <summary>
    /// The mail and SMS queue on a fresh database. Mail goes to an SMTP sink started here
    /// (Debian's python3-aiosmtpd keeping what it receives in a Maildir), SMS to the modem stand-in
    /// (stubs/SmsModem) on 127.0.0.1:767, reached under the name the code uses, sms-device.example,
    /// which a hosts entry points at 127.0.0.1.
    /// </summary>
    public class MessengerTests : IDisposable
    {
        private readonly TestDatabase db = new TestDatabase();
        private readonly string work = Path.Combine(Path.GetTempPath(), "avilys-messenger-" + Guid.NewGuid().ToString("N"));
        private readonly IAvilysDataMgr dm;
        private readonly OblenexMessageMgr messenger;
        private readonly List<Process> processes = new List<Process>();

        public MessengerTests()
        {
            Directory.CreateDirectory(work);
            var manager = new AvilysManager(null, null, db.AppFolder, "", Path.Combine(db.AppFolder, "Languages"),
                () => false, () => false, msg => { });
            manager.SelectDatabase(0);
            dm = manager.AvilysDataManager;
            messenger = new OblenexMessageMgr(dm);
        }

        public void Dispose()
        {
            foreach (Process process in processes)
            {
                try { process.Kill(); process.WaitForExit(5000); } catch { }
            }
            db.Dispose();
            try { Directory.Delete(work, true); } catch { }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private void Start(string program, string arguments, int port)
        {
            var info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            Process process = Process.Start(info);
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            processes.Add(process);
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (var probe = new TcpClient())
                    {
                        probe.Connect(IPAddress.Loopback, port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Assert.False(process.HasExited, program + " " + arguments + " ended");
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException(program + " does not listen on " + port);
        }

        /// <summary>Starts an SMTP sink on a port of its own and points partner 0's mail settings at it.</summary>
        private string StartMailSink()
        {
            int port = FreePort();
            string maildir = Path.Combine(work, "mail");
            Start("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox \"" + maildir + "\"", port);
            SetMailServer(port);
            return maildir;
        }

        /// <summary>Starts the SMS modem stand-in on 767; returns the file it writes each SMS to.</summary>
        private string StartModem()
        {
            string received = Path.Combine(work, "sms.txt");
            string modem = Path.Combine(TestPaths.AppFolder, "..", "stubs", "SmsModem", "SmsModem.exe");
            Start("mono", "\"" + modem + "\" 767 \"" + received + "\"", 767);
            return received;
        }

        private void SetMailServer(int port)
        {
            var settings = new AvilysGeneralSettings();
            settings.PartnerId = 0;
            settings.SmtpServer = "127.0.0.1";
            settings.SmtpPort = port;
            settings.SmtpFromAddress = "office@example.com";
            settings.SmtpFromName = "Office";
            settings.IsModified = true;
            Assert.True(settings.SaveValues(dm), dm.ErrMsg);
        }

        private static string[] Mails(string maildir)
        {
            string folder = Path.Combine(maildir, "new");
            return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(File.ReadAllText).ToArray() : new string[0];
        }

        private DataRow Row(string table, int id)
        {
            DataSet ds = dm.Execute("SELECT * FROM " + table + " WHERE ID = @Id", DataCommandType.Query,
                new List<AvilysDbParam> { new AvilysDbParam("Id", AvilysDbType.Int, id) });
            Assert.True(dm.Result, dm.ErrMsg);
            return ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0];
        }

        private void AssertSent(int id)
        {
            DataRow row = Row("avilysmessagequeue", id);
            Assert.True(Convert.ToInt64(row["DELIVERYSTATUS"]) == (long)MessageDeliveryStatus.Success, row["FAILUREMESSAGE"] as string);
        }

        private int Queue(string subject, DateTime notAfter, string recipients = "anna@example.com", int partnerId = 0)
        {
            return messenger.AddToQueue(partnerId, MessageDeliveryMethod.Email, MailView.Text, subject, subject + " body",
                DateTime.Now.AddMinutes(-1), notAfter, 0, recipients, "", "");
        }

        [Fact]
        public void QueuedMailReachesTheSinkAndIsMarkedSent()
        {
            string maildir = StartMailSink();
            int id = messenger.AddToQueue(0, MessageDeliveryMethod.Email, MailView.Text, "Invoice 42", "Your invoice is ready.",
                DateTime.Now.AddMinutes(-1), DateTime.Now.AddDays(1), 0, new List<string> { "anna@example.com" }, null, null);

            messenger.SendMessages(MessageDeliveryStatus.Ready);

            AssertSent(id);
            string mail = Assert.Single(Mails(maildir));
            Assert.Contains("Subject: Invoice 42", mail);
            Assert.Contains("To: anna@example.com", mail);
            Assert.Contains("Your invoice is ready.", mail);
        }

        [Fact]
        public void QueuedSmsReachesTheModem()
        {
            string received = StartModem();
            int id = messenger.AddToQueue(0, MessageDeliveryMethod.TextSms, MailView.Text, "", "Your parcel is here",
                DateTime.Now.AddMinutes(-1), DateTime.Now.AddDays(1), 0, "+37060000001", "", "");

            messenger.SendMessages(MessageDeliveryStatus.Ready);

            AssertSent(id);
            Assert.Equal("+37060000001\tYour parcel is here", File.ReadAllText(received).Trim());
        }

        [Fact]
        public void AnSmsToTwoNumbersReachesTheModemOverOneConnection()
        {
            string received = StartModem();
            int id = messenger.AddToQueue(0, MessageDeliveryMethod.TextSms, MailView.Text, "", "Meeting at six",
                DateTime.Now.AddMinutes(-1), DateTime.Now.AddDays(1), 0, "+37060000001;+37060000002", "", "");

            messenger.SendMessages(MessageDeliveryStatus.Ready);

            AssertSent(id);
            Assert.Equal(2, File.ReadAllLines(received).Length);
            Assert.Single(System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections(),
                c => c.RemoteEndPoint.Port == 767 && c.State == System.Net.NetworkInformation.TcpState.Established);
        }

        [Fact]
        public void ExpiredMessagesMoveToTheArchivePerPartnerOrAll()
        {
            int expired = Queue("Old news", DateTime.Now.AddDays(-2));
            int otherPartners = Queue("Old news elsewhere", DateTime.Now.AddDays(-2), partnerId: 7);
            int current = Queue("Fresh news", DateTime.Now.AddDays(1));

            messenger.MoveExpiredToArchive(0);

            Assert.Null(Row("avilysmessagequeue", expired));
            Assert.NotNull(Row("avilysmessagequeue", otherPartners));
            DataSet archive = dm.Execute("SELECT MESSAGESUBJECT FROM avilysmessagearchive", DataCommandType.Query);
            Assert.Equal("Old news", Assert.Single(archive.Tables[0].AsEnumerable()).Field<string>(0));

            messenger.MoveExpiredToArchive(-1);

            Assert.Null(Row("avilysmessagequeue", otherPartners));
            Assert.NotNull(Row("avilysmessagequeue", current));
            Assert.Equal(2L, Convert.ToInt64(dm.Execute("SELECT COUNT(*) FROM avilysmessagearchive", DataCommandType.Query).Tables[0].Rows[0][0]));
        }

        [Fact]
        public void OutsideItsDailyFrameNothingIsSent()
        {
            string maildir = StartMailSink();
            DateTime now = DateTime.Now;
            Func<string, DateTime, DateTime, int> queue = (subject, from, to) => messenger.AddToQueue(0, MessageDeliveryMethod.Email,
                MailView.Text, subject, subject, now.AddMinutes(-1), now.AddDays(1), from, to, 0, "anna@example.com", "", "", 0);
            int later = queue("Later today", now.AddHours(1), now.AddHours(2));
            int overnight = queue("Overnight", now.AddHours(2), now.AddHours(-1));
            queue("Now", now.AddHours(-1), now.AddHours(1));

            messenger.SendMessages(MessageDeliveryStatus.Ready);

            Assert.Contains("Subject: Now", Assert.Single(Mails(maildir)));
            foreach (int id in new[] { later, overnight })
            {
                Assert.Equal((long)MessageDeliveryStatus.Ready, Convert.ToInt64(Row("avilysmessagequeue", id)["DELIVERYSTATUS"]));
                Assert.Equal(DBNull.Value, Row("avilysmessagequeue", id)["UTC_LASTATTEMPT"]);
            }
        }

        [Fact]
        public void FailedSendStaysQueuedWithItsFailureText()
        {
            SetMailServer(FreePort());
            int id = Queue("Reminder", DateTime.Now.AddDays(1));

            messenger.SendMessages(MessageDeliveryStatus.Ready);

            DataRow row = Row("avilysmessagequeue", id);
            Assert.Equal((long)MessageDeliveryStatus.Fail, Convert.ToInt64(row["DELIVERYSTATUS"]));
            Assert.False(string.IsNullOrWhiteSpace(row["FAILUREMESSAGE"] as string));
            Assert.NotEqual(DBNull.Value, row["UTC_LASTATTEMPT"]);
        }

        [Fact]
        public void FailedMessagesAreRetriedOnceTheirSpacingHasPassedOrExpiryIsNear()
        {
            string maildir = StartMailSink();
            DateTime now = DateTime.Now;
            Action<string, DateTime, DateTime> failed = (subject, lastAttempt, notAfter) =>
            {
                var message = new OblenexMessage(dm, MessageLocation.Queue)
                {
                    PartnerId = 0, DeliveryMethod = (int)MessageDeliveryMethod.Email, Recipients = "anna@example.com",
                    MessageSubject = subject, MessageBody = subject, UTC_Entered = now.AddHours(-2), UTC_NotBefore = now.AddHours(-2),
                    UTC_NotAfter = notAfter, DeliveryStatus = (int)MessageDeliveryStatus.Fail, FailureMessage = "Failure sending mail."
                };
                OblenexMessageMgr.AddToQueue(message);
                message.UTC_LastAttempt = lastAttempt;
                message.Save();
            };
            failed("Due", now.AddHours(-1), now.AddDays(1));
            failed("Waiting", now.AddMinutes(-30), now.AddDays(1));
            failed("Expiring", now.AddMinutes(-30), now.AddHours(1));

            messenger.SendMessages(MessageDeliveryStatus.Fail);

            string[] subjects = Mails(maildir).Select(m => m.Split('\n').First(l => l.StartsWith("Subject: ")).Trim()).OrderBy(s => s).ToArray();
            Assert.Equal(new[] { "Subject: Due", "Subject: Expiring" }, subjects);
        }
    }
}
