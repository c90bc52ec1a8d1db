/*
 * Wraps strings with a UTC timestamp prefix and encrypts them through the AES type, and reverses
 * this on receipt. HeaderOk decrypts the three header fields. It compares the second and third
 * with the stored credentials and requires every embedded timestamp to lie within DeltaTime
 * minutes of the current time.
 */
using System;
using Jalvorio.Security;
using Jalvorio.Oblenex.Net;

namespace Jalvorio.Oblenex.Security
{
    public class OblenexWSCommHelper
    {
        public const string utcFormat = "yyyy-MM-dd HH:mm:ss ";
        public static int DeltaTime = 5; //分钟

        //加密
        public static byte[] Encrypt(string data)
        {
            // The prefix is always utcFormat.Length (20) characters, which Decrypt relies on to
            // split the timestamp from the payload.
            string enCData = DateTime.UtcNow.ToString(utcFormat) + data;
            var aes = new AES(null);
            aes.CreateInit();
            return aes.Encrypt(enCData, true);
        }

        //解密
        public static string Decrypt(byte[] data, ref DateTime utc)
        {
            var aes = new AES(null);
            try
            {
                string result = aes.Decrypt(data, true);

                DateTime.TryParse(result.Substring(0, utcFormat.Length), out utc);

                return result.Substring(utcFormat.Length);
            }
            catch
            {
                // Any exception, such as a decrypted text shorter than 20 characters, yields an
                // empty string and leaves utc unchanged.
                return "";
            }
        }

        //私钥
        private static string userName = "<WS_USERNAME>";
        private static string password = "<WS_PASSWORD>";

        public static byte[] WSLogonUserName
        {
            get { return Encrypt(userName); }
        }

        public static byte[] WSLogonPassword
        {
            get { return Encrypt(password); }
        }

        public static bool MessageValid(params DateTime[] utcs)
        {
            bool ok = true;
            foreach (var utc in utcs)
            {
                // The window is strict: with DeltaTime 5 and a stamp of 12:00:00, only times after
                // 11:55 and before 12:05 pass. No arguments yields true.
                ok &= DateTime.UtcNow < utc.AddMinutes(DeltaTime) &&
                    DateTime.UtcNow > utc.AddMinutes(-1 * DeltaTime);
            }

            return ok;
        }

        public static bool HeaderOk(OblenexWSHeader header, ref string field1, ref string field4)
        {
            // If a field's decryption throws, its timestamp stays at the current time and passes
            // the time check.
            DateTime utc1 = DateTime.UtcNow;
            DateTime utc2 = DateTime.UtcNow;
            DateTime utc3 = DateTime.UtcNow;

            field1 = Decrypt(header.Field1, ref utc1);

            //1.验证consumerName
            string fieldName = Decrypt(header.Field2, ref utc2);
            //2.验证consumerPWD
            string fieldPassword = Decrypt(header.Field3, ref utc3);

            if (fieldName == userName && fieldPassword == password &&
                MessageValid(utc1, utc2, utc3))
            {
                return true;
            }
            return false;
        }
    }

}
