/*
 * Holds a 4x4 matrix as 16 doubles, starting as the identity, and converts it to and from a
 * 128-byte blob through CDbSerialize. The BinData setter decodes a blob, and the getter encodes
 * the current values anew on each read. == compares the 16 values exactly, while Equals and
 * GetHashCode delegate to object and so stay reference-based.
 */
using System;
using Newtonsoft.Json;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CMatrix
    {
        /// <summary>
        /// Excluded from JSON, so the matrix is serialized through Values. Assigning null resets
        /// the matrix to the identity.
        /// </summary>
        [JsonIgnore]
        public byte[] BinData
        {
            set
            {
                if (value != null)
                {
                    Deserialize(new CDbSerialize(value, false));
                }
                else
                {
                    Clear();
                }
            }
            get
            {
                return Update();
            }
        }

        private double[] values = new double[16];
        /// <summary>
        /// Clear, Serialize and Deserialize index positions 0 to 15, so a replacement array needs
        /// at least 16 elements. The array is stored as given.
        /// </summary>
        public double[] Values
        {
            get
            {
                return this.values;
            }
            set
            {
                this.values = value;
            }
        }
        
        /// <summary>
        /// Identity template copied by Clear, with ones at positions 0, 5, 10 and 15.
        /// </summary>
        static double[] emptyvalues = new double[16] 
        { 1.0, 0.0, 0.0, 0.0, 
        0.0, 1.0, 0.0, 0.0, 
        0.0, 0.0, 1.0, 0.0,
        0.0, 0.0, 0.0, 1.0, };

        public CMatrix()
        {
            Clear();
        }

        public void Clear() 
        {
            for (int i = 0; i < 16; i++)
            {
                values[i] = emptyvalues[i];
            }
        }
        
        /// <summary>
        /// The field initializer allocates values before this setter runs, so Clear and Deserialize
        /// have an array to fill.
        /// </summary>
        public CMatrix(byte[] binData) 
        {
            this.BinData = binData;
        }

        private byte[] Update() 
        {
            CDbSerialize sr = new CDbSerialize();
            this.Serialize(sr);
            byte[] matrix = sr.GetBuffer();
            return matrix;
        }

        internal virtual void Serialize(IDbSerialize iSr)
        {
            for (int i = 0; i < 16; i++)
            {
                iSr.Write(this.values[i]);
            }
        }

        internal virtual void Deserialize(IDbSerialize iSr)
        {
            Clear();
            // Each Read consumes 8 bytes, so a 128-byte blob fills the 16 values in order.
            for (int i = 0; i < 16; i++)
            {
                iSr.Read(ref this.values[i]);
            }
        }        

        public static bool operator ==(CMatrix left, CMatrix right)
        {
            // Two null operands are equal and one null operand is not. Otherwise every value must
            // match exactly, with no tolerance.
            bool bNull = (Object)left == null || (Object)right == null;
            if (bNull)
                return (Object)left == (Object)right;
            for (int i = 0; i < 16; ++i)
                if (left.values[i] != right.values[i])
                    return false;

            return true;            
        }

        public static bool operator !=(CMatrix left, CMatrix right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            string ret = string.Empty;
            for (int i = 0; i < 16; ++i)
            {
                // Each value is rounded to 4 places, formatted in the current culture and followed
                // by ';', giving 16 entries with a trailing separator.
                ret += Math.Round(values[i],4).ToString() +';';
            }
            return ret;
        }
        

        /// <summary>
        /// The same reference, including both null, is equal, and one null is unequal. Otherwise
        /// the lengths and every byte must match.
        /// </summary>
        public static bool Equals(Byte[] bytes1, Byte[] bytes2)
        {
            if (bytes1 == bytes2)
            {
                return true;
            }
            if (bytes1 != null && bytes2 != null)
            {
                if (bytes1.Length != bytes2.Length)
                {
                    return false;
                }
                for (int i = 0; i < bytes1.Length; i++)
                {
                    if (bytes1[i] != bytes2[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
