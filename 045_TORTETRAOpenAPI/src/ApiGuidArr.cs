using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI
{
    //! \ingroup GeneralOpenAPI
    //! \brief Array of JalvaVex API Guids.
    //! This definition is made to very simply return an array from .Net to native languages.
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("89F97F20-E2F2-4750-96B6-CCD8FCDB7698")]
    public class ApiGuidArr
    {
        //! \brief Does the IdArray look like an array of System.Guid objects?
        /*!
            \return array of System.Guid objects
            */
        public static implicit operator Guid[](ApiGuidArr input)
        {
            // Returns the internal array itself, not a copy, so writes through the result change
            // this object. It is null when the parameterless constructor was used and Init was
            // never called.
            return input.MyGuidArray;
        }

        //! \brief Does the IdArray look like an array of ApiGuids?
        /*!
            \return array of ApiGuid objects
            */
        public static implicit operator ApiGuid[](ApiGuidArr input)
        {
            // Builds a new array on every call, so replacing its elements does not reach this
            // object.
            ApiGuid[] tmpGuidArray = new ApiGuid[input.MyGuidArray.Length];
            for (int i = 0; i < input.MyGuidArray.Length; i++)
            {
                tmpGuidArray[i] = (ApiGuid)input.MyGuidArray[i];
            }
            return tmpGuidArray;
        }

        //! \brief Array of ApiGuids to ApiGuidArr conversion.
        /*!
            \return new ApiGuidArr from array of ApiGuids
            */
        public static implicit operator ApiGuidArr(ApiGuid[] input)
        {
            return new ApiGuidArr(input);
        }
        public static implicit operator ApiGuidArr(System.Guid[] input)
        {
            return new ApiGuidArr(input);
        }

        //! \brief Get an element of the array.
        /*!
            \return Element at index i.
            */
        public System.Guid this[int i]
        {
            get
            {
                return MyGuidArray[i];
            }
            set
            {
                MyGuidArray[i] = value;
            }
        }

        //! \brief Make an ApiGuid array from a System.Guid array.
        /*!
            \param GuidArray array of System.Guid - all its elements will be copied into the internal storage.
            \return void
            */
        public ApiGuidArr(Guid[] GuidArray)
        {
            // Init replaces any earlier storage and sets Length. Guid is a struct, so each element
            // is copied and later changes to the caller's array are not seen.
            Init(GuidArray.Length);
            for (int i = 0; i < GuidArray.Length; i++)
            {
                this.MyGuidArray[i] = GuidArray[i];
            }
        }

        //! \brief Make an ApiGuid array from an ApiGuid array.
        /*!
            \param ApiGuidArray array of ApiGuid - all its elements will be copied into the internal storage.
            \return void
            */
        public ApiGuidArr(ApiGuid[] ApiGuidArray)
        {
            Init(ApiGuidArray.Length);
            for (int i = 0; i < ApiGuidArray.Length; i++)
            {
                this.MyGuidArray[i] = (Guid)ApiGuidArray[i];
            }
        }

        //! \brief Constructor to set an Intro Guid array from a string of Guid array.
        //! \param stringGuidArray an array of Guid in string format.
        public ApiGuidArr(string[] stringGuidArray)
        {
            Init(stringGuidArray.Length);
            for (int i = 0; i < stringGuidArray.Length; i++)
            {
                // Guid.Parse throws on a null or malformed string. By then Init has run, so
                // earlier elements are set and the rest stay Guid.Empty.
                this.MyGuidArray[i] = Guid.Parse(stringGuidArray[i]);                
            }
        }

        //! \brief Constructor for an undefined instance of ApiGuidArr.
        //! \param none
        public ApiGuidArr()
        {
        }

        //! \brief Initialize an ApiGuid array of specified length.
        /*!
            Apart from its length i, the GUIDs in the array will be initialized (0000-...-0000).
            \param i Length of the internal storage ApiGuid array
            */
        public void Init(int i)
        {
            // Any previous contents are discarded and every new element is Guid.Empty. Length is
            // kept equal to the array length, e.g. Init(3) gives three empty Guids and Length 3.
            MyGuidArray = new Guid[i];
            Length = i;
        }

        //! \brief Set an Intro Guid array from an array of string Guid.
        //! \param stringGuidArray an array of string Guid
        public void SetFromGuidStringArray(string[] stringGuidArray)
        {
            // The same partial-fill rule as the string constructor applies when one string fails
            // to parse.
            Init(stringGuidArray.Length);
            for (int i = 0; i < stringGuidArray.Length; i++)
            {
                this.MyGuidArray[i] = Guid.Parse(stringGuidArray[i]);
            }
        }

        //! \brief Set an element of the internal ApiGuid array from a fixed-format string.
        /*!
            \param i Index of the element
            \param stringGuid String in the format "AD40DCBF-3DE1-45e8-B9CE-120B983EE7AD" where A to F in hex, nothing else. Hyphens in same locations.
            \return void
            */
        public void SetElementFromGuidString(int i, string stringGuid)
        {
            // Guid.Parse also accepts braced, parenthesized and hyphen-free forms, and hex digits
            // of either case. An index outside the array throws IndexOutOfRangeException.
            this.MyGuidArray[i] = Guid.Parse(stringGuid);
        }

        //! \brief Set an element of the internal ApiGuid array from a System.Guid.
        /*!
            \param i Index of the element
            \param systemGuid System.Guid value which is to be set to the i-th element
            \return void
            */
        public void SetElementFromGuid(int i, Guid systemGuid)
        {
            this.MyGuidArray[i] = systemGuid;
        }

        //! \brief Return an array of guids converted to strings
        /*!
            \return array of Guid values converted to strings.
            */
        public string[] ReturnStringArray()
        {
            string[] tmpArray = new string[MyGuidArray.Length];
            for (int i = 0; i < MyGuidArray.Length; i++)
            {
                tmpArray[i] = MyGuidArray[i].ToString();
            }
            return tmpArray;
        }

        //! \brief Return a specified element of internal array.
        /*!
            \param i Index of the element (starts at zero=0).
            \return Element of the array at position i.
            */
        public Guid ReturnGuid(int i)
        {
            return MyGuidArray[i];
        }

        //! \brief Return length of this intro array.
        /*!
            \return Length of this intro array
            */
        public int GetLength()
        {
            // Length changes only through Init, so it is 0 for an instance that has not been
            // initialized.
            return this.Length;
        }

        /// <summary>
        /// Null until Init or one of the filling constructors runs.
        /// </summary>
        private Guid[] MyGuidArray { get; set; }
        private int Length { get; set; }
    }
}
