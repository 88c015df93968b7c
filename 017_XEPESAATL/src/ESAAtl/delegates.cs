using System;

namespace ESAAtl
{
    /// <summary>
    /// Delegate which is used to create objects 
    /// </summary>
    /// <param name="Type_rclsid">Rclsid delegate</param>
    /// <returns>Returns dynamically created object.</returns>
    public delegate object TNewESA(System.Type Type_rclsid);
}
