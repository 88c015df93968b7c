using System;

namespace DraneNia.Kernel.Common.Models.App
{
    /// <summary>
    /// token of one registered handler, used to unregister it
    /// </summary>
    public class ApplicationCallBackToken
    {
        public ApplicationCallBackToken(Guid id, Type payloadType)
        {
            Id = id;
            PayloadType = payloadType;
        }

        public Guid Id { get; }

        public Type PayloadType { get; }
    }
}
