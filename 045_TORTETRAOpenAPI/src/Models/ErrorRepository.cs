using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.Models
{
    //! \brief The errors that occurred while talking to the application, in their order.
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("4A5C0E2B-6B0F-4B43-9A0E-7E31C6F2A1D4")]
    public class ErrorRepository
    {
        private readonly List<string> errors = new List<string>();

        public IReadOnlyList<string> Errors => errors;

        public int Count => errors.Count;

        //! The error at the index (0 is the first).
        public string GetError(int index) => errors[index];

        public void AddError(string message)
        {
            errors.Add(message);
        }

        //! The message, then the exception's message.
        public void AddError(Exception ex, string message)
        {
            errors.Add(message + " " + ex.Message);
        }
    }
}
