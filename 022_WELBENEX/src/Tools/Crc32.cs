using System;

namespace WELBENEX.Tools
{
    /// <summary>
    /// Classe du control CRC 32
    /// </summary>
    class Crc32
    {
        /// <summary>
        /// This is the standard CRC-32 generator polynomial in normal, non-reflected form. The
        /// table is built reflected, so the result matches the common reflected CRC-32.
        /// </summary>
        private const UInt32 CRC32_STANDARD_POLYNOMIAL_1 = 0x04C11DB7;

        /// <summary>
        /// There is one table entry per possible byte value, so the table always has 256 entries.
        /// </summary>
        private const UInt32 CRC32_TABLE_LEN = 256;

        /// <summary>
        /// This field holds the running CRC with all bits inverted. init applies the inversion and
        /// getValue undoes it.
        /// </summary>
        private UInt32 m_value; // crc inverse value

        // configuration
        private UInt32 m_polynomial;
        // internal buffer

        private UInt32[] m_table = new UInt32[CRC32_TABLE_LEN];     // byte array

        /// <summary>
        /// Construit un objet CRC en standard 1
        /// </summary>
        public Crc32()
        {
            setPolynomial(CRC32_STANDARD_POLYNOMIAL_1);
        }

        /// <summary>
        /// Construit un objet CRC avec pour parametre le polynome (-- pas encore compris)
        /// </summary>
        public Crc32(UInt32 _polynomial)
        {
            setPolynomial(_polynomial);
        }

        // **********************************************
        // getters and setters
        // **********************************************

        /// <summary>
        /// Accesseur du polynôme en cours
        /// </summary>
        public UInt32 getPolynomial()
        {
            return m_polynomial;
        }

        /// <summary>
        /// Donne la valeur default au polynome
        /// </summary>
        public void setPolynomial(UInt32 _polynomial)
        {
            m_polynomial = _polynomial;

            // The table is rebuilt for the new polynomial. Because of this, any CRC in progress is
            // reset afterwards.
            for (UInt32 i = 0; i <= 0xFF; ++i)
            {
                // Each byte is reflected and moved into the top byte, so the MSB-first shift loop
                // works on reflected input.
                m_table[i] = reflect(i, 8) << 24;

                for (UInt32 j = 0; j < 8; ++j)
                {
                    // After eight shifts the byte is fully divided. The top bit decides whether
                    // the polynomial is XORed in.
                    m_table[i] = (UInt32)((m_table[i] << 1) ^ ((m_table[i] & (1 << 31)) != 0 ? m_polynomial : 0));
                }
                // Reflecting the whole 32-bit entry gives the LSB-first table that process uses.
                m_table[i] = reflect(m_table[i], 32);
            }

            // The CRC starts from 0, so getValue returns 0 until bytes are processed.
            init(0);
        }

        // -----------------------------------------
        // initialize value
        // -----------------------------------------

        /// <summary>
        /// Methode pour donner une valeur de depart au CRC
        /// </summary>
        public void init(UInt32 _value)
        {
            // Example: init(0) stores 0xFFFFFFFF, which is the usual CRC-32 starting register.
            m_value = (_value ^ 0xFFFFFFFF);
        }

        /// <summary>
        /// Donne la valeur current du CRC
        /// </summary>
        public UInt32 getValue()
        {
            // The final XOR undoes the inversion done in init.
            return (UInt32)(m_value ^ 0xFFFFFFFF);
        }

        // ------------------------------------------
        // processing buffer
        // ------------------------------------------

        /// <summary>
        /// Methode pour traiter le CRC sur un buffer
        /// </summary>
        public void process(ref byte[] _buffer, int _len)
        {
            int byteOffset = 0;
            
            // Exactly _len bytes are read from the start of _buffer. _len must not exceed the
            // buffer length, or indexing throws.
            while (_len-- != 0)
            {
                // The low register byte XORed with the input byte selects the table entry. The
                // register then shifts right by one byte.
                m_value = (UInt32)((m_value >> 8) ^ m_table[((byte)(m_value & 0xFF)) ^ _buffer[byteOffset++]]);
            }
        }

        // -------------------------------------------
        // internal
        // -------------------------------------------

        /// <summary>
        /// Methode inversant l'ordre des bits
        /// </summary>
        private UInt32 reflect(UInt32 _ref, byte _ch)
        {
            int value = 0;

            // The low _ch bits of _ref are written in reverse order. Example: reflect(0x01, 8)
            // gives 0x80.
            for (int i = 1; i < _ch + 1; i++)
            {
                if ((_ref & 1) != 0)
                {
                    value |= 1 << (_ch - i);
                }
                _ref >>= 1;
            }

            return (UInt32)value;
        }
    };
}
