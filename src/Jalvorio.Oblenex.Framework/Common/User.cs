using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// This class represents a record in table avilysusers and the user logged in to the
    /// application. Its commands are the ones stored by the core database updates
    /// (AvilysVersionDbUpdate): select by upper-cased user name, insert, update, and delete
    /// (which first copies the user into avilysuserhistory).
    /// </summary>
    [UsingDbTable("avilysusers")]
    public class User : DataEntityEx, IUser
    {
        // This is a definition of the columns in table avilysusers. Although
        // they are public, they should be treated as read-only. The
        // reason for the columns to be public is to simplify scripting.
        [DatabaseField("ID", AvilysDbType.Int, true, false, false)]
        public Int32 Id;
        [DatabaseField("USERNAME", AvilysDbType.VarChar, false, true, true)]
        public String UserName;
        [DatabaseField("PWD", AvilysDbType.VarChar, false, true, true)]
        public String Pwd;
        [DatabaseField("ISACTIVE", AvilysDbType.Boolean, false, true, true)]
        public Boolean IsActive;
        [DatabaseField("TITLE", AvilysDbType.VarChar, false, true, true)]
        public String Title;
        [DatabaseField("FIRSTNAME", AvilysDbType.VarChar, false, true, true)]
        public String FirstName;
        [DatabaseField("LASTNAME", AvilysDbType.VarChar, false, true, true)]
        public String LastName;
        [DatabaseField("EMAIL", AvilysDbType.VarChar, false, true, true)]
        public String Email;
        [DatabaseField("ISADMIN", AvilysDbType.Boolean, false, true, true)]
        public Boolean IsAdmin;
        [DatabaseField("UTC_REGISTERED", AvilysDbType.DateTime, false, false, false)]
        public DateTime UTC_Registered;
        [DatabaseField("PARTNERID", AvilysDbType.Int, false, true, false)]
        public Int32 PartnerId;
        [DatabaseField("LOCATIONPARTNERID", AvilysDbType.Int, false, true, true)]
        public Int32 LocationPartnerId;
        [DatabaseField("UTC_TEMPPASSEXPIRES", AvilysDbType.DateTime, false, true, true)]
        public DateTime UTC_Temppassexpires;
        [DatabaseField("OLDPASS", AvilysDbType.VarChar, false, true, true)]
        public String Oldpass;
        [DatabaseField("UTC_EXPIRE", AvilysDbType.DateTime, false, true, true)]
        public DateTime UTC_Expire;

        private bool loggedIn;

        public event UserLoggedInEventHandler UserLoggedIn;
        public event UserLoggedOutEventHandler UserLoggedOut;

        /// <summary>
        /// This class is used to read, update and delete records in table avilysusers.
        /// </summary>
        public User(IAvilysDataMgr dataManager) : base(dataManager)
        {
            Clear();

            // Every command is a key into avilysdbcommands. The select takes @UserName, which
            // must be upper-cased because the stored text compares UPPER(USERNAME).
            selectSql.CommandText = "693D9D88-58D7-48A9-A8A8-76E1A8DFF210";
            selectSql.CommandType = DataCommandType.QueryByGuid;
            insertSql.CommandText = "862B45C0-67C8-47B5-B356-66DD7B8573B0";
            insertSql.CommandType = DataCommandType.NonQueryByGuid;
            updateSql.CommandText = "526F39D3-5F46-4E56-9AD5-68B972E0DDCC";
            updateSql.CommandType = DataCommandType.NonQueryByGuid;
            deleteSql.CommandText = "D104C439-4AD6-4C0C-8AE8-84940BACD0EA";
            deleteSql.CommandType = DataCommandType.NonQueryByGuid;
        }

        /// <summary>
        /// Checks the user name and password against avilysusers. The user must be active and
        /// its expiry date, when one is set, must not have passed. On success the record stays
        /// loaded, LoggedIn is true and UserLoggedIn is raised; otherwise the instance is
        /// cleared and false is returned. A failing command throws.
        /// </summary>
        public bool Login(string userName, string password)
        {
            Clear();
            IsNew = true;

            List<AvilysDbParam> paramList = new List<AvilysDbParam>();
            paramList.Add(new AvilysDbParam("UserName", AvilysDbType.VarChar, (userName ?? "").Trim().ToUpper()));
            bool accepted = Load(paramList)
                && IsActive
                && IsValidPassword(password)
                && !(UTC_Expire > SqlDateTime.MinValue && UTC_Expire < DateTime.Now);
            if (!accepted)
            {
                Clear();
                IsNew = true;
                return false;
            }

            loggedIn = true;
            if (UserLoggedIn != null)
            {
                UserLoggedIn(this);
            }
            return true;
        }

        /// <summary>
        /// Logs the user out: UserLoggedOut is raised while the record is still loaded, then the
        /// instance is cleared.
        /// </summary>
        public void Logout()
        {
            if (!loggedIn)
            {
                return;
            }
            loggedIn = false;
            if (UserLoggedOut != null)
            {
                UserLoggedOut();
            }
            Clear();
            IsNew = true;
        }

        /// <summary>
        /// True when the given password matches the stored one.
        /// </summary>
        public bool IsValidPassword(string password)
        {
            return !string.IsNullOrEmpty(Pwd) && Pwd == HashPassword(password ?? "");
        }

        /// <summary>
        /// Sets the password; only its SHA-256 hash (hex) is kept, in Pwd.
        /// </summary>
        public string PasswordString
        {
            set { Pwd = HashPassword(value ?? ""); }
        }

        private static string HashPassword(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        public bool LoggedIn
        {
            get { return loggedIn; }
        }

        /// <summary>
        /// False for the stand-in user that has no record loaded from the database.
        /// </summary>
        public bool RealUser
        {
            get { return Id > 0; }
        }

        #region field properties
        public int Id_Value
        {
            get { return Id; }
            set { Id = value; }
        }

        public string UserName_Value
        {
            get { return UserName; }
            set { UserName = value; }
        }

        public string Pwd_Value
        {
            get { return Pwd; }
            set { Pwd = value; }
        }

        public bool IsActive_Value
        {
            get { return IsActive; }
            set { IsActive = value; }
        }

        public string Title_Value
        {
            get { return Title; }
            set { Title = value; }
        }

        public string FirstName_Value
        {
            get { return FirstName; }
            set { FirstName = value; }
        }

        public string LastName_Value
        {
            get { return LastName; }
            set { LastName = value; }
        }

        public string Email_Value
        {
            get { return Email; }
            set { Email = value; }
        }

        public bool IsAdmin_Value
        {
            get { return IsAdmin; }
            set { IsAdmin = value; }
        }

        public int PartnerId_Value
        {
            get { return PartnerId; }
            set { PartnerId = value; }
        }

        public int LocationPartnerId_Value
        {
            get { return LocationPartnerId; }
            set { LocationPartnerId = value; }
        }
        #endregion
    }
}
