/*
 * Wraps a MemoryStream so that shorts, ints, floats, doubles and Guids can be written and read
 * back as raw bytes through IDbSerialize. Each Write appends the BitConverter or Guid.ToByteArray
 * bytes at the current position, and each Read consumes the same fixed width. Reads must follow
 * the exact order and types of the writes, because no type tags or lengths are stored.
 */
using System;
using System.IO;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CDbSerialize : MemoryStream , IDbSerialize
	{
		#region Constructors
		/// <summary>
		/// With bWritable false the stream refuses writes, which suits read-only decoding of an
		/// existing blob.
		/// </summary>
		public CDbSerialize(byte[] binData , bool bWritable) : base(binData , bWritable)
		{
		}

		public CDbSerialize() : base()
		{
		}
		#endregion
	
		#region IDbSerialize Members

		public void Write(short sData)
		{
			byte[] b = BitConverter.GetBytes(sData);
			this.Write(b , 0, b.Length);
		}

		public void Write(int iData)
		{
			byte[] b = BitConverter.GetBytes(iData);
			this.Write(b , 0, b.Length);
		}

		public void Write(float fData)
		{
			byte[] b = BitConverter.GetBytes(fData);
			this.Write(b , 0, b.Length);
		}

		public void Write(double dData)
		{
			byte[] b = BitConverter.GetBytes(dData);
			this.Write(b , 0, b.Length);
		}

		public void Write(Guid gData)
		{
			byte[] b = gData.ToByteArray();
			this.Write(b , 0, b.Length);
		}

		public void Read(ref short sData)
		{
			// The widths 2, 4, 4, 8 and 16 used by the Read methods match the byte counts that
			// BitConverter and Guid.ToByteArray produce, so each Read pairs with its Write.
			int len = 2;
			byte [] tmp = new byte[len];
			this.Read(tmp , 0 , len);
			sData = BitConverter.ToInt16(tmp , 0);
		}

		public void Read(ref int iData)
		{
			int len = 4;
			byte [] tmp = new byte[len];
			this.Read(tmp , 0 , len);
			iData = BitConverter.ToInt32(tmp , 0);
		}

		public void Read(ref float fData)
		{
			int len = 4;
			byte [] tmp = new byte[len];
			this.Read(tmp , 0 , len);
			fData = BitConverter.ToSingle(tmp , 0);
		}

		public void Read(ref double dData)
		{
			int len = 8;
			byte [] tmp = new byte[len];
			this.Read(tmp , 0 , len);
			dData = BitConverter.ToDouble(tmp , 0);
		}

		public void Read(ref Guid gData)
		{
			int len = 16;
			byte [] tmp = new byte[len];
			this.Read(tmp , 0 , len);
			gData = new Guid(tmp);
		}
		#endregion

        /// <summary>
        /// Returns a new array of exactly Length bytes, so callers never see the unused capacity
        /// that MemoryStream.GetBuffer would include. ToArray already yields Length bytes, and the
        /// loop copies them once more.
        /// </summary>
        public override byte[] GetBuffer()
        {
            byte[] buffer = base.ToArray();
            int count = (int)Length;	// Posibel for overflow exception
            byte[] resBuffer = new byte[count];
            for (int i = 0; i < count; i++)
                resBuffer[i] = buffer[i];
            return resBuffer;
        }
	}
}
