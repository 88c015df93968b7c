/*
 * Packs a list of doubles into a byte buffer through CDbSerialize and reads it back, in two
 * layouts. The fixed layout holds only the values, so the reader must be given the count. The
 * variable layout appends the list count after the values; its reader stops at the first slot too
 * short for a double and then reads that trailing count.
 */
namespace Dormebex.Talrinix.Logistics.DbCore.Converters
{
    public sealed class Converter_DoubleList

    {
        /// <summary>
        /// Writes each value in list order; the result carries no count, so BinaryConvertTo needs
        /// it passed in.
        /// </summary>
        public static byte [] BinaryConvertFrom (System.Collections.Generic.List<double> collection)
        {
            CDbSerialize db = new CDbSerialize();

            for (int i = 0; i < collection.Count; i++)
            {
                db.Write (collection [i]);
            }

            return db.GetBuffer();
        }//BinaryConvertFrom ()
        /// <summary>
        /// count sets the list capacity and the minimum buffer size, not how many values come back:
        /// reading runs to the end of the buffer in 8-byte steps, so a longer buffer yields more
        /// than count values.
        /// </summary>
        public static System.Collections.Generic.List<double> BinaryConvertTo (byte [] collection, int count)
        {
            System.Collections.Generic.List<double> list = new System.Collections.Generic.List<double> (count);

            if ((collection != null) && (count > 0))
            {
                // A short buffer is grown to count * 8 zero-filled bytes, so for count 3 and 20
                // bytes the last value is read from 4 stored bytes plus 4 zero bytes; after one
                // pass the length meets the condition, so the loop runs at most once.
                while (collection.Length < count * 8)
                {
                    byte [] dummy = new byte [count * 8];

                    System.Array.Copy (collection, dummy, collection.Length);

                    collection = dummy;
                }

                double value = 0;

                CDbSerialize db = new CDbSerialize (collection, false);

                while ((db.Position + 8) <= db.Length)
                {
                    db.Read (ref value);
                    list.Add (value);
                }

                db = null;
            }

            return list;
        }//BinaryConvertTo ()

        public static byte [] VarBinaryConvertFrom (System.Collections.Generic.List<double> collection)
        {
            CDbSerialize db = new CDbSerialize();

            for (int i = 0; i < collection.Count; i++)
            {
                db.Write (collection [i]);
            }

            //### store list length 
            db.Write (collection.Count);

            return db.GetBuffer ();
        }//VarBinaryConvertFrom ()
        public static System.Collections.Generic.List<double> VarBinaryConvertTo (byte [] collection)
        {
            System.Collections.Generic.List<double> list = new System.Collections.Generic.List<double> ();

            if (collection != null)
            {
                double value = 0;

                CDbSerialize db = new CDbSerialize (collection, false);

                while ((db.Position + 8) <= db.Length)
                {
                    db.Read (ref value);
                    list.Add (value);
                }

                // The list length comes from the number of full 8-byte slots, so a buffer holding
                // n values followed by the 4-byte count yields n values.
                if ((db.Position + 4) <= db.Length)
                {
                    int length = 0;

                    db.Read (ref length);
                }

                db = null;
            }

            return list;
        }//VarBinaryConvertTo ()
    }//Converter_DoubleList
}
