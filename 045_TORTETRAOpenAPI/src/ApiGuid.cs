/*
 * Wraps a System.Guid in a COM-visible class so script clients can create, set and read GUIDs,
 * while implicit conversions let C# code use ApiGuid, Guid and string interchangeably. String
 * input is parsed with Guid.Parse, and output uses the default hyphenated format.
 */
using System;
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("23bf799f-acbb-43f2-8253-d51886f4d220")]
    public class ApiGuid
    {
        //only for interlop to JScript/PySript
        public ApiGuid() { }
    
        public static implicit operator Guid(ApiGuid input)
        {
            return input.MyGuid;
        }
        public static implicit operator string(ApiGuid input)
        {
            return input.MyGuid.ToString();
        }
        public static implicit operator ApiGuid(Guid input)
        {
            return new ApiGuid(input);
        }
        public static implicit operator ApiGuid(string input)
        {
            return new ApiGuid(input);
        }

        public static ApiGuid NewGuid()
        {
            return new ApiGuid(Guid.NewGuid());
        }

        //Implicit interop and C# use
        public ApiGuid(string stringGuid)
        {
            // Guid.Parse throws for null or non-GUID text, so the implicit string conversion can
            // throw as well.
            this.MyGuid = Guid.Parse(stringGuid);
        }

        //Implicit C# use only
        public ApiGuid(System.Guid systemGuid)
        {
            this.MyGuid = systemGuid;
        }

        //Explicit interop use only
        public void SetFromString(string stringGuid)
        {
            this.MyGuid = Guid.Parse(stringGuid);
        }

        //Explicit interop use only
        public String ReturnString()
        {
            return this.MyGuid.ToString();
        }

        private Guid MyGuid { get; set; }
    }
}
