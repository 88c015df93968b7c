/*
 * Holds one database column value as a boxed object, together with its name, SQL type, key role
 * and change tracking. Values come in two ways. Typed setters go through SetVal, which saves the
 * pre-change value and null flag on the first change. The Value setter converts raw input by
 * SqlDbType and stores typed defaults for null input. IsNull is a stored flag except for foreign
 * keys, where it is derived from the value itself. The == operator compares values by the left
 * operand's type, while Equals stays reference-based.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Types;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    ///<summary>
    ///This Class handles a general data valu of undefined type, including states like NULL.
    ///It also contains all important descriptors like the name and some status flags.
    ///</summary>
    public class CDbAttrib
    {
        #region Init

        ///<summary>
        ///Default construcotr
        ///</summary>
        protected CDbAttrib()
        {
        }

        ///<summary>
        ///Copy constructor
        ///</summary>
        internal CDbAttrib(CDbAttrib Attrib)
        {
            // Type fields are copied before Value because the Value setter picks its conversion
            // branch by dbDataType. The Value getter hands over a cloned array for binary types,
            // so the new attribute does not share the source's byte array.
            csName = Attrib.csName;
            dbDataType = Attrib.DataType;
            dbDataTypeEx = Attrib.DataTypeEx;
            nAttribType = Attrib.nAttribType;
            Value = Attrib.Value;
            // The Value setter just set IsChanged and the null flag, so both are overwritten here
            // with the source's state; for a foreign key, IsNull reads the source's derived value.
            // ValueOld, WasNull and LfdNr are not copied and keep their defaults.
            IsChanged = Attrib.IsChanged;
            IsNull = Attrib.IsNull;
            bPropertyIgnore = Attrib.bPropertyIgnore;
        }

        ///<summary>
        ///Standard constructor for the CDbAttrib class.
        ///</summary>
        public CDbAttrib(string csName, SqlDbType DataType, byte nAttribType = 0x04 /* ATTRIB */, bool propertyIgnore = false)
        {
            this.csName = csName;

            dbDataType = DataType;
            // Undefined means no extended type applies; == consults DataTypeEx only for Udt
            // columns, where HierarchyId is the one handled case.
            dbDataTypeEx = SqlDbTypeEx.Undefined;

            this.nAttribType = nAttribType;

            // Value = null runs the Value setter with the type just assigned, and that setter sets
            // IsChanged; the next line resets it so a new attribute starts unchanged.
            Value = null;
            IsChanged = false;
            bPropertyIgnore = propertyIgnore;
        }

        ///<summary>
        ///Extended constructor for the CDbAttrib class.
        ///</summary>
        public CDbAttrib(string csName, SqlDbType DataType, byte nAttribType, SqlDbTypeEx DataTypeEx, bool propertyIgnore = false)
        {
            this.csName = csName;

            dbDataType = DataType;
            dbDataTypeEx = DataTypeEx;

            this.nAttribType = nAttribType;
            Value = null;
            IsChanged = false;
            bPropertyIgnore = propertyIgnore;
        }

        #endregion

        #region direct access for speed
        /// <summary>
        /// Stores a typed value without the conversions of the Value setter. The old value and null
        /// flag are saved only on the first change since IsChanged was last false, so ValueOld
        /// keeps the loaded value: loaded 3, then Int = 5 and Int = 7 leaves ValueOld at 3. It
        /// always clears the null flag, and setters that treat some values as null overwrite it
        /// afterwards.
        /// </summary>
        internal void SetVal(object value)
        {
            if (!IsChanged)
            {
                objectValueOld = objectValue;
                bWasNull = bIsNull;
            }
            objectValue = value;
            bIsNull = false;
            IsChanged = true;
        }
        #endregion

        #region Attribute Descriptors

        private string csName = string.Empty;

        public bool IsNull
        {
            get
            {
                // For foreign keys the stored flag is ignored and nullness comes from the value:
                // no value, an Int of 0, or an empty Guid for any other type. A key set to 0
                // therefore counts as null. The setter only writes the flag, which foreign keys
                // never read.
                if (IsFk)
                {
                    if (objectValue == null)
                    {
                        return true;
                    }
                    if (DataType == SqlDbType.Int)
                    {
                        return Int == 0;
                    }
                    else
                    {
                        return Guid == Guid.Empty;
                    }
                }
                else
                {
                    return bIsNull;
                }
            }
            set
            {
                bIsNull = value;
            }
        }

        /// <summary>
        /// Null flag saved by SetVal before the first change; starts true.
        /// </summary>
        public bool WasNull
        {
            get
            {
                return bWasNull;
            }
            set
            {
                bWasNull = value;
            }
        }

        public bool IsChanged
        {
            get
            {
                return bIsChanged;
            }
            set
            {
                bIsChanged = value;
            }
        }

        /// <summary>
        /// Filled by SetVal; the Value and HierarchyId setters leave it untouched.
        /// </summary>
        public object ValueOld
        {
            get { return objectValueOld; }
            set { objectValueOld = value; }
        }

        // data type and attribute type
        private SqlDbTypeEx dbDataTypeEx = SqlDbTypeEx.Undefined;

        public byte AttribType
        {
            get { return nAttribType; }
            set { nAttribType = value; }
        }

        /// <summary>
        /// Role codes are compared with == by IsPk, IsFunction and IsFk, not used as bit masks, so
        /// a role of 0x03 matches none of them. They are static fields rather than constants, so an
        /// assignment to one changes every later check.
        /// </summary>
        public static byte PKEY = 0x01;
        public static byte FKEY = 0x02;
        public static byte ATTRIB = 0x04;
        public static byte FUNCTION = 0x08;

        public bool IsPk
        {
            get { return nAttribType == PKEY; }
        }

        public bool IsFunction
        {
            get { return nAttribType == FUNCTION; }
        }

        public bool IsFk
        {
            get { return nAttribType == FKEY; }
        }

        public bool PropertyIgnore
        {
            get
            {
                return bPropertyIgnore;
            }
        }
        #endregion

        #region Properties
        public string Name
        {
            get
            {
                return csName;
            }
        }

        /// <summary>
        /// These defaults matter only for the protected constructor; the public constructors
        /// overwrite the role. A fresh attribute counts as null before any value is set.
        /// </summary>
        private byte nAttribType = ATTRIB;
        private bool bIsNull = true;
        private bool bWasNull = true;

        public SqlDbType DataType
        {
            get
            {
                return dbDataType;
            }
            set
            {
                dbDataType = value;
            }
        }
        private object objectValue = null;
        private object objectValueOld = null;
        private bool bPropertyIgnore;

        public SqlDbTypeEx DataTypeEx
        {
            get
            {
                return dbDataTypeEx;
            }
            set
            {
                dbDataTypeEx = value;
            }
        }

        public ushort LfdNr
        {
            get
            {
                return ilfdnr;
            }
            set
            {
                ilfdnr = value;
            }
        }
        #endregion

        #region Attribute Techniques
        public int Int
        {
            // Typed getters unbox directly, so the stored box must be exactly that type: reading
            // Int from a stored long throws InvalidCastException.
            get { return (int)objectValue; }
            set { SetVal(value); }
        }

        public long Long
        {
            get { return (long)objectValue; }
            set { SetVal(value); }
        }

        public double Double
        {
            get { return Convert.ToDouble(objectValue); }
            set { SetVal(value); }
        }

        public string String
        {
            get { return (string)objectValue; }
            set
            {
                SetVal(value);
                // SetVal cleared the null flag; it is set again only when the string is null, so
                // an empty string still counts as a value.
                bIsNull = (value == null);
            }
        }

        public DateTime DateTime
        {
            get { return (DateTime)objectValue; }
            set
            {
                SetVal(value);
                // DateTime.MinValue is the null marker, the same default the Value setter stores
                // for a null DateTime.
                bIsNull = ((DateTime)objectValue == DateTime.MinValue);
            }
        }

        /// <summary>
        /// A 3D point in the binary form of a SQL Server geometry: a value read as geometry is serialized, a byte
        /// array is kept as it is.
        /// </summary>
        public byte[] GeoPointAs3DBinary
        {
            get
            {
                Microsoft.SqlServer.Types.SqlGeometry geometry = objectValue as Microsoft.SqlServer.Types.SqlGeometry;
                return geometry != null ? geometry.Serialize().Value : (byte[])objectValue;
            }
            // Goes through Binary, so the change is tracked and a null array marks the attribute
            // null.
            set { Binary = value; }
        }

        public byte[] Binary
        {
            get { return (byte[])objectValue; }
            set
            {
                SetVal(value);
                bIsNull = (value == null);
            }
        }

        public bool Bit
        {
            get { return (bool)objectValue; }
            set { SetVal(value); }
        }

        public byte Byte
        {
            get { return (byte)objectValue; }
            set { SetVal(value); }
        }

        public Int16 Short
        {
            get { return (Int16)objectValue; }
            set { SetVal(value); }
        }

        public Guid Guid
        {
            get { return (Guid)objectValue; }
            set
            {
                SetVal(value);
                // Guid.Empty counts as null, the same marker the foreign-key IsNull check and the
                // Value setter use.
                bIsNull = (value == Guid.Empty);
            }
        }

        public SqlHierarchyId HierarchyId
        {
            get { return (SqlHierarchyId)objectValue; }
            // Bypasses SetVal, so ValueOld and WasNull are not recorded; the null flag comes from
            // the SqlHierarchyId itself.
            set { objectValue = value; bIsNull = value.IsNull; IsChanged = true; }
        }

        public object Value
        {
            get
            {
                // String and binary types are handed out as copies, so callers cannot change the
                // stored byte array: strings are rebuilt from their characters and byte arrays are
                // cloned. Other types return the stored box as it is.
                switch (dbDataType)
                {
                    case SqlDbType.Bit:
                        // A missing Bit value reads as false rather than null.
                        if (objectValue != null)
                            return Convert.ToBoolean(objectValue);
                        else
                            return false;

                    case SqlDbType.Text:
                    case SqlDbType.Char:
                    case SqlDbType.VarChar:
                    case SqlDbType.NVarChar:
                        if (objectValue != null)
                            return new string(((string)objectValue).ToCharArray());
                        else
                            return null;

                    case SqlDbType.DateTime:// DateTime is immutable
                        // Rebuilt from Ticks alone, so the returned value has
                        // DateTimeKind.Unspecified whatever Kind was stored.
                        return new DateTime(((DateTime)objectValue).Ticks);

                    case SqlDbType.Binary:
                    case SqlDbType.Image:
                    case SqlDbType.VarBinary:
                        if (objectValue != null)
                            return ((byte[])objectValue).Clone();
                        else
                            return null;

                    default:
                        return objectValue;
                }
            }
            set
            {
                // Null input, as CDbTools.IsNull judges it, marks the attribute null but stores a
                // typed default so typed getters can still unbox: Int gets 0, NVarChar an empty
                // string, DateTime MinValue. Types without a case, such as VarBinary, Image or
                // Udt, keep their previous value behind the null flag.
                if (CDbTools.IsNull(value))
                {
                    bIsNull = true;
                    switch (dbDataType)
                    {
                        case SqlDbType.Int:
                            objectValue = (int)0;
                            break;
                        case SqlDbType.BigInt:
                            objectValue = (long)0;
                            break;
                        case SqlDbType.SmallInt:
                            objectValue = (short)0;
                            break;
                        case SqlDbType.TinyInt:
                            objectValue = (byte)0;
                            break;
                        case SqlDbType.Float:
                            objectValue = (double)0;
                            break;
                        case SqlDbType.Text:
                        case SqlDbType.Char:
                        case SqlDbType.VarChar:
                        case SqlDbType.NVarChar:
                            objectValue = string.Empty;
                            break;
                        case SqlDbType.DateTime:
                            objectValue = DateTime.MinValue;
                            break;
                        case SqlDbType.Binary:
                            objectValue = null;
                            break;
                        case SqlDbType.Bit:
                            objectValue = (bool)false;
                            break;
                        case SqlDbType.UniqueIdentifier:
                            objectValue = Guid.Empty;
                            break;
                    }
                }
                else
                {
                    bIsNull = false;
                    switch (dbDataType)
                    {
                        case SqlDbType.Text:
                        case SqlDbType.Char:
                        case SqlDbType.VarChar:
                        case SqlDbType.NVarChar:
                            // Only trailing spaces are cut, so AB followed by two spaces becomes
                            // AB; leading spaces and tabs stay.
                            objectValue = CDbTools.GetSafeString(value).TrimEnd(trimEnd);
                            break;
                        case SqlDbType.DateTime:
                            objectValue = CDbTools.GetSafeDateTime(value);
                            // A conversion that yields DateTime.MinValue is treated as null, so
                            // non-null input can still leave IsNull true.
                            if ((DateTime)objectValue == DateTime.MinValue)
                            {
                                bIsNull = true;
                            }
                            else
                            {
                                bIsNull = false;
                            }
                            break;
                        case SqlDbType.Binary:
                        case SqlDbType.Image:
                        case SqlDbType.VarBinary:
                            objectValue = CDbTools.GetSafeBinary(value);
                            break;
                        case SqlDbType.UniqueIdentifier:
                            objectValue = CDbTools.GetSafeGuid(value);
                            break;
                        // Other types, numeric ones included, are stored as given without
                        // conversion. The typed getters then need the box to match exactly: a long
                        // passed for an Int column makes Int throw.
                        default:
                            objectValue = value;
                            break;
                    }
                }

                // Set on both branches, even when the value did not change. Unlike SetVal, this
                // setter does not save ValueOld or WasNull.
                IsChanged = true;
            }
        }
        #endregion

        #region Utility

        /// <summary>
        /// Formats by SqlDbType. DateTime uses the sortable pattern yyyy-MM-ddTHH:mm:ss in single
        /// quotes. Binary becomes Base64, or null when there is no array. Bit becomes TRUE or
        /// FALSE, and everything else uses the value's own ToString. VarBinary and Image are not in
        /// the Binary case and fall to the default.
        /// </summary>
        public override string ToString()
        {
            string value = null;

            switch (dbDataType)
            {
                case SqlDbType.VarChar:
                case SqlDbType.Text:
                case SqlDbType.Char:
                case SqlDbType.NVarChar:
                    value = objectValue.ToString();
                    break;

                case SqlDbType.DateTime:
                    value = "'" + ((DateTime)objectValue).ToString("s") + "'";
                    break;

                case SqlDbType.Binary:
                    if (this.Binary != null)
                        value = Convert.ToBase64String(this.Binary, 0, this.Binary.Length);
                    break;

                case SqlDbType.Bit:
                    if ((bool)objectValue)
                        value = "TRUE";
                    else
                        value = "FALSE";
                    break;

                default:
                    value = objectValue.ToString();
                    break;
            }

            return value;
        }

        #endregion

        #region Comparation

        /// <summary>
        /// Compares by the left operand's data type only and casts both values to it. A null
        /// operand is equal only to another null operand; a null unboxed value throws. Types with
        /// an empty case return false even for equal values.
        /// </summary>
        public static bool operator ==(CDbAttrib left, CDbAttrib right)
        {
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return ReferenceEquals(left, right);

            bool bIsEqual = false;

            switch (left.dbDataType)
            {
                case SqlDbType.Int:
                    bIsEqual = ((int)left.objectValue) == ((int)right.objectValue);
                    break;

                case SqlDbType.BigInt:
                    bIsEqual = ((long)left.objectValue) == ((long)right.objectValue);
                    break;

                case SqlDbType.Float:
                    bIsEqual = (Convert.ToDouble(left.objectValue) == Convert.ToDouble(right.objectValue));
                    break;

                case SqlDbType.Char:
                case SqlDbType.NVarChar:
                case SqlDbType.Text:
                case SqlDbType.VarChar:
                    bIsEqual = ((string)left.objectValue) == ((string)right.objectValue);
                    break;

                case SqlDbType.DateTime:
                    DateTime leftValue = (DateTime)left.objectValue;
                    bIsEqual = (leftValue.Ticks == ((DateTime)right.objectValue).Ticks);
                    break;

                case SqlDbType.Binary:
                case SqlDbType.VarBinary:
                    // Arrays are equal when both are null, or when they have the same length and
                    // the same bytes in order; different lengths keep the false default.
                    if (left.Binary == null && right.Binary == null)
                    {
                        bIsEqual = true;
                    }
                    else if (left.Binary == null || right.Binary == null)
                    {
                        bIsEqual = false;
                    }
                    else if (left.Binary.Length == right.Binary.Length)
                    {
                        bIsEqual = true;
                        for (int i = 0; i < left.Binary.Length; i++)
                        {
                            if (left.Binary[i] != right.Binary[i])
                            {
                                bIsEqual = false;
                                break;
                            }
                        }
                    }
                    break;

                case SqlDbType.Bit:
                    bIsEqual = (left.Bit == right.Bit);
                    break;

                case SqlDbType.TinyInt:
                    bIsEqual = ((byte)left.objectValue) == ((byte)right.objectValue);
                    break;

                case SqlDbType.SmallInt:
                    bIsEqual = ((short)left.objectValue) == ((short)right.objectValue);
                    break;

                case SqlDbType.UniqueIdentifier:
                    bIsEqual = ((Guid)left.objectValue) == ((Guid)right.objectValue);
                    break;

                case SqlDbType.Udt:
                    switch (left.dbDataTypeEx)
                    {
                        case SqlDbTypeEx.HierarchyId:
                            // SqlHierarchyId equality yields a SqlBoolean, whose Value supplies
                            // the bool result.
                            SqlBoolean result = (SqlHierarchyId)left.objectValue == (SqlHierarchyId)right.objectValue;
                            bIsEqual = result.Value;
                            break;
                        default:
                            break;
                    }
                    break;

                case SqlDbType.Decimal:
                    break;
                case SqlDbType.Image:
                    break;
                case SqlDbType.Money:
                    break;
                case SqlDbType.NChar:
                    break;
                case SqlDbType.NText:
                    break;
                case SqlDbType.Real:
                    break;
                case SqlDbType.SmallDateTime:
                    break;
                case SqlDbType.SmallMoney:
                    break;
                case SqlDbType.Timestamp:
                    break;
            }

            return (bIsEqual);
        }

        public static bool operator !=(CDbAttrib left, CDbAttrib right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Equals and GetHashCode keep object's reference identity, so two attributes that are ==
        /// still count as distinct for Equals and in hash-based collections.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Private

        /// <summary>
        /// Shared by the Value setter and CutString; holds only the space character.
        /// </summary>
        private static char[] trimEnd = new[] { ' ' };

        private ushort ilfdnr=0;

        /// <summary>
        /// Int until a constructor assigns the type; only the protected constructor leaves this
        /// default.
        /// </summary>
        private SqlDbType dbDataType = SqlDbType.Int;

        private bool bIsChanged=false;

        private static string CutString(string csText)
        {
            return csText.TrimEnd(trimEnd);
        }
        #endregion

    }
}
