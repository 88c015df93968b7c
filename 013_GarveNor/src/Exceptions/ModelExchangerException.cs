using System;

namespace GarveNor.Exceptions
{
    /// <summary>
    /// A failure of the model exchange itself, such as a value that cannot be read or converted.
    /// </summary>
    public class ModelExchangerException : Exception
    {
        public ModelExchangerException(string message) : base(message)
        {
        }

        public ModelExchangerException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
