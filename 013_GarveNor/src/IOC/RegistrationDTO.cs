using System;

namespace GarveNor.IOC
{
    /// <summary>
    /// One container registration: a service type and the class that implements it.
    /// </summary>
    public class RegistrationDTO
    {
        public RegistrationDTO(Type interfaceType, Type implementationType)
        {
            InterfaceType = interfaceType;
            ImplementationType = implementationType;
        }

        public Type InterfaceType { get; }

        public Type ImplementationType { get; }
    }
}
