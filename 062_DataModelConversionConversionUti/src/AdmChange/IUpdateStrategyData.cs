using System;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Interface to declare Update Strategy
    /// </summary>
    public interface IUpdateStrategyData
    {
        /// <summary>
        /// Gets whether IsElementForDeletedDuringUpdate
        /// <para> True: model exporter used GUID to check if the element is already existent.</para>
        /// <para> False: the element will be referenced with its type and properties</para>
        /// </summary>
        bool IsElementForDeleteDuringUpdate { get; }

        /// <summary>
        /// Gets the IUpdateStrategyType
        /// </summary>
        UpdateStrategyType UpdateStrategyType { get; }

        /// <summary>
        /// Gets the UpdateGuid
        /// <para> If IsElementForDeleteDuringUpdate is false, then the UpdateGuid is used to properly define the GUID element</para>
        /// </summary>
        /// <param name="containerGuid"></param>
        /// <returns></returns>
        System.Guid GetUpdateGuid(System.Guid containerGuid);
    }
}
