/*
 * Represents one row of the viewUser view as a read-only user whose fields live in named
 * attributes that Init registers and the properties reach through GetAttrib. The password is kept
 * Base64-encoded as UTF-16 bytes while the Encrypt attribute is set, and plain otherwise.
 * AttribUser links the object to a CAttribUser fetched through Database or built from the current
 * values, and copies values in either direction. Update and Delete throw NotSupportedException,
 * and the equality operators compare accounts without regard to case.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    #region USER

    public class CUser:CDbTableEx
    {
        #region Members

        /// <summary>
        /// Cache for the AttribUser getter; it stays null until the first read, and the setter
        /// never replaces it.
        /// </summary>
        private CAttribUser attribUser = null;

        #endregion

        #region Properties

        public string Account
        {
            get { return GetAttrib("Account").String; }
            set { GetAttrib("Account").String = value; }
        }
        
        public short Authentication
        {
            get { return GetAttrib("Authentication").Short; }
            set { GetAttrib("Authentication").Short = value; }
        }

        /// <summary>
        /// The getter extracts the password decoded from the database encoded in base 64.
        /// The encoding is performed in the setter.
        /// </summary>
        public string Password
        {
            // Decoding follows the Encrypt flag as it is now: a stored "YQBiAA==" with Encrypt set
            // gives the bytes 61 00 62 00 and so "ab", while stored text that is not valid Base64
            // makes Convert.FromBase64String throw FormatException.
            get 
            { 
                string pass = GetAttrib("Password").String;

                if (Encrypt)
                {
                    return Encoding.Unicode.GetString(Convert.FromBase64String(pass));
                }
                else
                {
                    return pass;
                }
            }
            // Encrypt is read at the moment of assignment, so it must be set before Password; the
            // new-user constructor and the AttribUser setter both set it first.
            set 
            {
                string pass = value;

                if (Encrypt)
                {
                    pass = Convert.ToBase64String(Encoding.Unicode.GetBytes(pass));
                }

                GetAttrib("Password").String = pass;
            }
        }

        public string FirstName
        {
            get { return GetAttrib("FirstName").String; }
            set { GetAttrib("FirstName").String = value; }
        }

        public string MiddleName
        {
            get { return GetAttrib("MiddleName").String; }
            set { GetAttrib("MiddleName").String = value; }
        }

        public string LastName
        {
            get { return GetAttrib("LastName").String; }
            set { GetAttrib("LastName").String = value; }
        }

        public int EmployeeNr
        {
            get { return GetAttrib("EmployeeNr").Int; }
            set { GetAttrib("EmployeeNr").Int = value; }
        }

        public Guid UserRoleID
        {
            get { return GetAttrib("UserRoleID").Guid; }
            set { GetAttrib("UserRoleID").Guid = value; }
        }

        public Boolean Encrypt
        {
            get { return GetAttrib("Encrypt").Bit; }
            set { GetAttrib("Encrypt").Bit = value; }
        }

        #endregion

        #region Attribute Methods

        public CUser(CDatabase Database, DataRow row, Boolean bPopulate) : 
            base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Sets only ObjectID; every other attribute keeps whatever the base constructor leaves.
        /// </summary>
        public CUser(CDatabase Database, Guid ObjectID) : 
            base (Database)
        {
            GetAttrib("ObjectID").Guid = ObjectID;
        }

        /// <summary>
        /// Both write methods throw, so values changed through the setters are not saved by this
        /// class.
        /// </summary>
        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        #endregion

        /// <summary>
        /// Builds a user outside any database with a fresh ObjectID; Encrypt is set to true before
        /// Password is assigned, so the password is stored Base64-encoded.
        /// </summary>
        public CUser(String Account, String Password, short Authentication, Guid UserRoleID)
            : base()
        {
            GetAttrib("ObjectID").Guid = Guid.NewGuid();
            GetAttrib("Account").String = Account;
            GetAttrib("Authentication").Short = Authentication;
            GetAttrib("UserRoleID").Guid = UserRoleID;
            GetAttrib("Encrypt").Bit = true;

            this.Password = Password;
        }

        #region Initialization

        /// <summary>
        /// Registers the nine attributes that GetAttrib looks up; each name string here must match
        /// the one its property uses.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            TableName = "viewUser";

            AddAttrib(new CDbAttrib("Account", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Authentication", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Password", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("FirstName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MiddleName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("LastName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("EmployeeNr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("UserRoleID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Encrypt", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
        }

        #endregion

        /// <summary>
        /// The first read asks Database.GetAttribUser for ObjectID and builds a CAttribUser from
        /// the current values only when that gives null; a fetched object is returned as the
        /// database gave it. Later reads copy the current values onto the cached object, setting
        /// Encrypt to true before the decoded Password.
        /// </summary>
        public override CAttribUser AttribUser
        {
            get
            {
                if (attribUser == null)
                {
                    attribUser = Database.GetAttribUser(ObjectID);

                    if (attribUser == null)
                    {
                        attribUser = new CAttribUser(Database, ObjectID, Account, Password,
                            Authentication, FirstName, MiddleName, LastName, EmployeeNr, 
                            UserRoleID);
                    }
                }
                else
                {
                    attribUser.Account = Account;
                    attribUser.Authentication = Authentication;
                    attribUser.FirstName = FirstName;
                    attribUser.MiddleName = MiddleName;
                    attribUser.LastName = LastName;
                    attribUser.EmployeeNr = EmployeeNr;
                    attribUser.UserRoleID = UserRoleID;
                    attribUser.Encrypt = true;
                    attribUser.Password = Password;

                }
                return attribUser;

            }
            // A null value is ignored; otherwise the values are copied in, with Encrypt before
            // Password so the Password setter encodes according to the incoming flag.
            set
            {
                if (value != null)
                {
                    Account = value.Account;
                    Authentication = value.Authentication;
                    FirstName = value.FirstName;
                    MiddleName = value.MiddleName;
                    LastName = value.LastName;
                    EmployeeNr = value.EmployeeNr;
                    UserRoleID = value.UserRoleID;
                    Encrypt = value.Encrypt;
                    Password = value.Password;
                }
            }
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal; otherwise the accounts are lower-cased and
        /// compared, so "Admin" equals "admin", and a null Account throws NullReferenceException.
        /// </summary>
        public static Boolean operator == (CUser left, CUser right)
        {
            if ((Object)left == null)
            {
                return (Object)right == null;
            }

            if ((Object)right == null)
            {
                return false;
            }

            return left.Account.ToLower() == right.Account.ToLower();
        }

        /// <summary>
        /// Mirrors operator == case by case, returning its negation.
        /// </summary>
        public static Boolean operator != (CUser left, CUser right)
        {
            if ((Object)left == null)
            {
                return (Object)right != null;
            }

            if ((Object)right == null)
            {
                return true;
            }

            return left.Account.ToLower() != right.Account.ToLower();
        }

        /// <summary>
        /// Equals and GetHashCode keep the base behaviour and do not use the account comparison of
        /// the operators.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    #endregion
}
