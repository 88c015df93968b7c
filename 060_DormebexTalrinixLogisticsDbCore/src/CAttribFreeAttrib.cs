/*
 * Maps one row of the tabAttribFreeAttrib table, a typed free attribute attached to an object by
 * ObjectID, onto the CDbTable attribute store. Init registers every column, and each property
 * reads or writes its column through GetAttrib by name. The limits and the default live in
 * varbinary columns, so GetMinValue, GetMaxValue and GetDefaultValue branch on FreeAttribTyp and
 * decode the bytes through the nested explicit-layout unions. The value-type constructor encodes
 * them the same way. Encoding and decoding must agree for each type: int as four bytes of
 * Int32Union, double as eight bytes of DoubleUnion, DateTime as its Ticks in
 * DoubleUnion.LongValue, and string as two bytes per character.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    [System.Diagnostics.DebuggerDisplay("{Database.FreeAttribTypeMediator.GetFreeAttribTypeName(FreeAttribTyp)} ObjectID={ObjectID}")]
    public class CAttribFreeAttrib : CDbTable
    {
        public Guid AttribFreeAttribID
        {
            get { return this.GetAttrib("AttribFreeAttribID").Guid; }
            set { this.GetAttrib("AttribFreeAttribID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return this.GetAttrib("ObjectID").Guid; }
            set { this.GetAttrib("ObjectID").Guid = value; }
        }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>The unit ID.</value>
        [System.Diagnostics.DebuggerDisplay("{Database.GetAttribGeneral(Unit).Name} ID={Unit}")]
        public Guid Unit
        {
            // Unit is backed by the AttribUnitNameID column, not by a column called Unit, so the
            // constructors and Init use that name.
            get { return this.GetAttrib("AttribUnitNameID").Guid; }
            set { this.GetAttrib("AttribUnitNameID").Guid = value; }
        }

        public short Decimal
        {
            get { return this.GetAttrib("Decimal").Short; }
            set { this.GetAttrib("Decimal").Short = value; }
        }

        /// <summary>
        /// Raw encoded bytes; GetMinValue turns them into the typed value, so whoever writes them
        /// must encode with the same union the reader picks for FreeAttribTyp.
        /// </summary>
        public byte[] MinValue
        {
            get { return this.GetAttrib("MinValue").Binary; }
            set { this.GetAttrib("MinValue").Binary = value; }
        }

        public byte[] MaxValue
        {
            get { return this.GetAttrib("MaxValue").Binary; }
            set { this.GetAttrib("MaxValue").Binary = value; }
        }

        /// <summary>
        /// Unlike the limits, the default is also decoded for the Guid and Binary types; the
        /// five-argument constructor does not set it.
        /// </summary>
        public byte[] DefaultValue
        {
            get { return this.GetAttrib("DefaultValue").Binary; }
            set { this.GetAttrib("DefaultValue").Binary = value; }
        }

        /// <summary>
        /// Gets or sets the type of the free attrib.
        /// </summary>
        /// <value>The free attrib type.</value>
        
        public Guid FreeAttribTyp
        {
            // Compared against the FreeAttribMediator type GUIDs to choose the byte decoding in
            // the Get*Value methods; a GUID that matches none of the branches makes them return
            // null.
            get { return this.GetAttrib("FreeAttribTyp").Guid; }
            set { this.GetAttrib("FreeAttribTyp").Guid = value; }
        }

        public String ObjectFlag
        {
            get { return this.GetAttrib("ObjectFlag").String; }
            set { this.GetAttrib("ObjectFlag").String = value; }
        }

        public String StandardFlag
        {
            get { return this.GetAttrib("StandardFlag").String; }
            set { this.GetAttrib("StandardFlag").String = value; }
        }

        /// <summary>
        /// Gets the min value.
        /// </summary>
        /// <returns>System.Object.</returns>
        public Object GetMinValue()
        {
            // The branches test FreeAttribTyp in order; String, Int, Double and DateTime are
            // decoded, and any other type, Guid and Binary included, falls through to null.
            if (this.FreeAttribTyp == FreeAttribMediator.TypeString)
            {
                return ConvertToString(MinValue);
            }
            else if (this.FreeAttribTyp == FreeAttribMediator.TypeInt)
            {
                // Missing bytes stay zero and bytes after the fourth are ignored, so a null or
                // empty MinValue yields 0 rather than an exception.
                Int32Union iu = new Int32Union(MinValue);
                return iu.IntValue;
            }
            else if (this.FreeAttribTyp == FreeAttribMediator.TypeDouble)
            {
                DoubleUnion du = new DoubleUnion(MinValue);
                return du.FloatValue;
            }
            else if (this.FreeAttribTyp == FreeAttribMediator.TypeDateTime)
            {
                // DateTime limits are stored as Ticks in the same eight bytes a double would use,
                // so LongValue is read instead of FloatValue; the constructor's date bounds
                // round-trip this way.
                DoubleUnion du = new DoubleUnion(MinValue);
                return new DateTime(du.LongValue);
            }

            return null;
        }

        /// <summary>
        /// Gets the max value.
        /// </summary>
        /// <returns>System.Object.</returns>
        public Object GetMaxValue()
        {
            // Same decoding as GetMinValue, applied to MaxValue.
            if (this.FreeAttribTyp == FreeAttribMediator.TypeString)
            {
                return ConvertToString(MaxValue);
            }
            else if (this.FreeAttribTyp == FreeAttribMediator.TypeInt)
            {
                Int32Union iu = new Int32Union(MaxValue);
                return iu.IntValue;
            }
            else if (this.FreeAttribTyp == FreeAttribMediator.TypeDouble)
            {
                DoubleUnion du = new DoubleUnion(MaxValue);
                return du.FloatValue;
            }
            else if (this.FreeAttribTyp == FreeAttribMediator.TypeDateTime)
            {
                DoubleUnion du = new DoubleUnion(MaxValue);
                return new DateTime(du.LongValue);
            }
            return null;
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <returns>System.Object.</returns>
        public Object GetDefaultValue()
        {
            // Handles two more types than the limit getters: Guid and Binary.
            if (this.FreeAttribTyp == FreeAttribMediator.TypeString)
            {
                return ConvertToString(DefaultValue);
            }
            else if (this.FreeAttribTyp == FreeAttribMediator.TypeInt)
            {
                Int32Union iu = new Int32Union(DefaultValue);
                return iu.IntValue;
            }
            else if (this.FreeAttribTyp == FreeAttribMediator.TypeDouble)
            {
                DoubleUnion du = new DoubleUnion(DefaultValue);
                return du.FloatValue;
            }
            else if (this.FreeAttribTyp == FreeAttribMediator.TypeDateTime)
            {
                DoubleUnion du = new DoubleUnion(DefaultValue);
                return new DateTime(du.LongValue);
            }
            else if (this.FreeAttribTyp == FreeAttribMediator.TypeGuid)
            {
                // Only an array of exactly 16 bytes, the length of Guid.ToByteArray, becomes a
                // Guid; null or any other length gives Guid.Empty instead of letting the Guid
                // constructor throw.
                if (DefaultValue != null && DefaultValue.Length == Guid.Empty.ToByteArray().Length)
                {
                    return new Guid(DefaultValue);
                }
                else
                    return Guid.Empty;
            }
            else if (this.FreeAttribTyp == FreeAttribMediator.TypeBinary)
            {
                // Binary defaults come back as the stored array, without decoding.
                return DefaultValue;
            }


            return null;
        }

        public string Symbol
        {
            get { return this.GetAttrib("Symbol").String; }
            set { this.GetAttrib("Symbol").String = value; }
        }
       

        public string DataType
        {
            get { return this.GetAttrib("DataType").String; }
            set { this.GetAttrib("DataType").String = value; }
        }

        public int Revision
        {
            get { return this.GetAttrib("Revision").Int; }
            set { this.GetAttrib("Revision").Int = value; }
        }

        public CAttribFreeAttrib()
            : base()
        {
        }

        /// <summary>
        /// Wraps an existing DataRow; bPopulate is passed straight to CDbTable.
        /// </summary>
        public CAttribFreeAttrib(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Sets only the ID column; every other attribute keeps what base(Database) and Init leave.
        /// </summary>
        public CAttribFreeAttrib(CDatabase Database, Guid AttribFreeAttribID)
            : base(Database)
        {
            GetAttrib("AttribFreeAttribID").Guid = AttribFreeAttribID;
        }

        /// <summary>
        /// Konstruktor zur Erzeugung wichtiger Default Values
        /// </summary>
        public CAttribFreeAttrib(
            CDatabase Database,
            Guid ObjectID,
            Guid AttribUnitNameID,
            short Decimal,
            Guid FreeAttribTyp )
            : base(Database)
        {
            // A fresh GUID is generated for each instance, so two calls with the same arguments
            // describe two distinct rows.
            GetAttrib("AttribFreeAttribID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("AttribUnitNameID").Guid = AttribUnitNameID;
            GetAttrib("Decimal").Short = Decimal;
            GetAttrib("FreeAttribTyp").Guid = FreeAttribTyp;

            // Only Int, Double and DateTime get limits here; for other types MinValue and MaxValue
            // stay unset, and DefaultValue is not set for any type.
            if (FreeAttribTyp == FreeAttribMediator.TypeInt)
            {
                // The limits are the full Int32 range, each stored as the four bytes of the union.
                Int32Union iu = new Int32Union();
                iu.IntValue = Int32.MinValue;
                GetAttrib("MinValue").Binary = iu.Bytes;
                iu.IntValue = Int32.MaxValue;
                GetAttrib("MaxValue").Binary = iu.Bytes;
            }
            else if (FreeAttribTyp == FreeAttribMediator.TypeDouble)
            {
                // Double limits span Double.MinValue to Double.MaxValue, each stored as eight
                // bytes.
                DoubleUnion du = new DoubleUnion();
                du.FloatValue = Double.MinValue;
                GetAttrib("MinValue").Binary = du.Bytes;
                du.FloatValue = Double.MaxValue;
                GetAttrib("MaxValue").Binary = du.Bytes;
            }
            else if (FreeAttribTyp == FreeAttribMediator.TypeDateTime)
            {
                // Dates use a fixed window written as Ticks through LongValue, which GetMinValue
                // and GetMaxValue read back. Reusing one union is fine because assigning LongValue
                // rewrites all eight bytes before Bytes is read.
                DoubleUnion du = new DoubleUnion();
                DateTime min = new DateTime(1900, 1, 1);
                DateTime max = new DateTime(2020, 12, 31);
                du.LongValue = min.Ticks;
                GetAttrib("MinValue").Binary = du.Bytes;
                du.LongValue = max.Ticks;
                GetAttrib("MaxValue").Binary = du.Bytes;
            }
        }

        public CAttribFreeAttrib(CDatabase Database,
            Guid ObjectID,
            Guid AttribUnitNameID,
            short Decimal,
            byte[] MinValue,
            byte[] MaxValue,
            byte[] DefaultValue,
            Guid FreeAttribTyp,
            String ObjectFlag,
            String StandardFlag,
            String Symbol,
            String DataTye)
            : base(Database)
        {
            // Stores every value as given under a new ID. The byte arrays are not checked against
            // FreeAttribTyp, so callers must encode them as the Get*Value methods expect, and
            // Revision is not set.
            GetAttrib("AttribFreeAttribID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("AttribUnitNameID").Guid = AttribUnitNameID;
            GetAttrib("Decimal").Short = Decimal;


            GetAttrib("MinValue").Binary = MinValue;
            GetAttrib("MaxValue").Binary = MaxValue;
            GetAttrib("DefaultValue").Binary = DefaultValue;
            GetAttrib("FreeAttribTyp").Guid = FreeAttribTyp;
            GetAttrib("ObjectFlag").String = ObjectFlag;
            GetAttrib("StandardFlag").String = StandardFlag;

            GetAttrib("Symbol").String = Symbol;
            // The DataTye parameter feeds the DataType column.
            GetAttrib("DataType").String = DataTye;
        }

        /// <summary>
        /// Initialisiert die Attribute des DbObjektes
        /// </summary>
        protected override void Init()
        {
            // Each column name the properties pass to GetAttrib is registered below with its SQL
            // type, so a new property needs a matching AddAttrib line.
            base.Init();

            TableName = "tabAttribFreeAttrib";

            // public fields:

            AddAttrib(new CDbAttrib("AttribFreeAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("AttribUnitNameID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Decimal", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            // The three value columns are VarBinary because how their content is read depends on
            // FreeAttribTyp.
            AddAttrib(new CDbAttrib("MinValue", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MaxValue", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DefaultValue", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("FreeAttribTyp", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ObjectFlag", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StandardFlag", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Symbol", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DataType", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }


    

        private string ConvertToString(byte[] Bytes)
        {
            // A null array decodes to an empty string.
            if (Bytes == null)
            {
                return String.Empty;
            }

            // Die Bytes stellen ein Array von 2 Byte - Unicode Characters dar.

            Int16Union ucu = new Int16Union();

            StringBuilder sb = new System.Text.StringBuilder();

            // Each pair of bytes becomes one UTF-16 code unit, with Byte0 at the lower address; on
            // a little-endian machine the bytes 65, 0 give 'A'.
            for (int i = 0; i < Bytes.Length; i += 2)
            {
                ucu.Byte0 = Bytes[i];
                ucu.Byte1 = Bytes[i + 1];
                sb.Append(Convert.ToChar(ucu.UIntValue));
            }

            return sb.ToString();
        }

        #region Unions
        /// <summary>
        /// Byte0, Byte1 and the two 16-bit fields share the same two bytes, so writing the bytes
        /// and reading UIntValue reinterprets them as one number without arithmetic; the byte order
        /// follows the running platform.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct Int16Union
        {
            [FieldOffset(0)]
            public Int16 IntValue;

            [FieldOffset(0)]
            public UInt16 UIntValue;

            [FieldOffset(0)]
            public byte Byte0;

            [FieldOffset(1)]
            public byte Byte1;

            public byte[] Bytes
            {
                get { return new byte[] { Byte0, Byte1 }; }
                set
                {
                    // Zeroing IntValue clears both bytes first, so a one-byte input leaves Byte1
                    // at zero.
                    IntValue = 0;
                    if (value == null || value.Length == 0)
                    {
                        return;
                    }

                    if (value.Length > 0)
                    {
                        Byte0 = value[0];
                    }
                    if (value.Length > 1)
                    {
                        Byte1 = value[1];
                    }
                }
            }
        }

        /// <summary>
        /// Overlays a 32-bit integer on four bytes, so int limits and defaults can be stored as a
        /// four-byte varbinary.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct Int32Union
        {
            [FieldOffset(0)]
            public Int32 IntValue;

            [FieldOffset(0)]
            public byte Byte0;

            [FieldOffset(1)]
            public byte Byte1;

            [FieldOffset(2)]
            public byte Byte2;

            [FieldOffset(3)]
            public byte Byte3;

            public Int32Union(byte[] ByteArray)
            {
                // A struct constructor must assign every field before it returns, hence the
                // zeroing of each field even though they all overlap.
                IntValue = 0;
                Byte0 = 0;
                Byte1 = 0;
                Byte2 = 0;
                Byte3 = 0;

                // Null or empty input leaves the value 0; a shorter array fills only the low
                // offsets, and bytes after the fourth are ignored.
                if (ByteArray == null || ByteArray.Length == 0)
                {
                    return;
                }

                if (ByteArray.Length > 0)
                {
                    Byte0 = ByteArray[0];
                }

                if (ByteArray.Length > 1)
                {
                    Byte1 = ByteArray[1];
                }

                if (ByteArray.Length > 2)
                {
                    Byte2 = ByteArray[2];
                }

                if (ByteArray.Length > 3)
                {
                    Byte3 = ByteArray[3];
                }
            }


            public byte[] Bytes
            {
                // Each read builds a new four-byte array.
                get { return new byte[] { Byte0, Byte1, Byte2, Byte3 }; }
                set
                {
                    IntValue = 0;
                    if (value == null || value.Length == 0)
                    {
                        return;
                    }

                    if (value.Length > 0)
                    {
                        Byte0 = value[0];
                    }
                    if (value.Length > 1)
                    {
                        Byte1 = value[1];
                    }

                    if (value.Length > 2)
                    {
                        Byte2 = value[2];
                    }

                    if (value.Length > 3)
                    {
                        Byte3 = value[3];
                    }
                }
            }
        }


        /// <summary>
        /// Overlays a double and a 64-bit integer on eight bytes, so the same stored bytes can be
        /// read as FloatValue for doubles or as LongValue for DateTime ticks. The bytes are private
        /// and reached only through the constructor and Bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct DoubleUnion
        {
            [FieldOffset(0)]
            public Double FloatValue;

            [FieldOffset(0)]
            public Int64 LongValue;


            [FieldOffset(0)]
            private byte Byte0;

            [FieldOffset(1)]
            private byte Byte1;

            [FieldOffset(2)]
            private byte Byte2;

            [FieldOffset(3)]
            private byte Byte3;

            [FieldOffset(4)]
            private byte Byte4;

            [FieldOffset(5)]
            private byte Byte5;

            [FieldOffset(6)]
            private byte Byte6;

            [FieldOffset(7)]
            private byte Byte7;

            public DoubleUnion(byte[] ByteArray)
            {
                // Every field is assigned, as a struct constructor requires, although all of them
                // share the same eight bytes.
                FloatValue = 0;
                LongValue = 0;
                Byte0 = 0;
                Byte1 = 0;
                Byte2 = 0;
                Byte3 = 0;
                Byte4 = 0;
                Byte5 = 0;
                Byte6 = 0;
                Byte7 = 0;

                if (ByteArray == null || ByteArray.Length == 0)
                {
                    return;
                }

                if (ByteArray.Length > 0)
                {
                    Byte0 = ByteArray[0];
                }

                if (ByteArray.Length > 1)
                {
                    Byte1 = ByteArray[1];
                }

                if (ByteArray.Length > 2)
                {
                    Byte2 = ByteArray[2];
                }

                if (ByteArray.Length > 3)
                {
                    Byte3 = ByteArray[3];
                }

                if (ByteArray.Length > 4)
                {
                    Byte4 = ByteArray[4];
                }

                if (ByteArray.Length > 5)
                {
                    Byte5 = ByteArray[5];
                }

                if (ByteArray.Length > 6)
                {
                    Byte6 = ByteArray[6];
                }

                if (ByteArray.Length > 7)
                {
                    Byte7 = ByteArray[7];
                }
            }
                


            public byte[] Bytes
            {
                get
                {
                    // A new eight-byte array on each read, so the caller's copy does not change
                    // when the union does.
                    return new byte[]
                    {
                        Byte0,
                        Byte1,
                        Byte2,
                        Byte3,
                        Byte4,
                        Byte5,
                        Byte6,
                        Byte7
                    };
                }
                set
                {
                    // Setting FloatValue to 0 clears all eight bytes, so input shorter than eight
                    // leaves the remaining high offsets zero.
                    FloatValue = 0;
                    if (value == null || value.Length == 0)
                    {
                        return;
                    }

                    if (value.Length > 0)
                    {
                        Byte0 = value[0];
                    }
                    if (value.Length > 1)
                    {
                        Byte1 = value[1];
                    }
                    if (value.Length > 2)
                    {
                        Byte2 = value[2];
                    }
                    if (value.Length > 3)
                    {
                        Byte3 = value[3];
                    }
                    if (value.Length > 4)
                    {
                        Byte4 = value[4];
                    }
                    if (value.Length > 5)
                    {
                        Byte5 = value[5];
                    }
                    if (value.Length > 6)
                    {
                        Byte6 = value[6];
                    }
                    if (value.Length > 7)
                    {
                        Byte7 = value[7];
                    }
                }
            }
        } 
        #endregion
    }
}
