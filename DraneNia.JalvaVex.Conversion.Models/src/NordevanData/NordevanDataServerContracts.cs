using System;
using System.Collections.Generic;

namespace DraneNia.JalvaVex.Conversion.Models.NordevanData
{
    /// <summary>
    /// What an item of the data server image knows of its Nordevan type.
    /// </summary>
    public interface INordevanDataServerItemSpecificData
    {
        Type NordevanElemType { get; set; }
    }

    /// <summary>
    /// One element of the main program's data server: its class, id, unique id and name.
    /// </summary>
    public interface INordevanDataServerItem
    {
        Guid DsType { get; }

        int DsId { get; }

        Guid UniqueId { get; }

        string Name { get; }

        bool IsValid { get; set; }

        INordevanDataServerItemSpecificData SpecificData { get; set; }

        bool IsDsTypeAndDsIdValid();
    }

    /// <summary>
    /// The items of one data server class.
    /// </summary>
    public interface INordevanDataServerContainer
    {
        Type NordevanType { get; }

        Guid DsType { get; }

        bool IsEmpty();

        int CountElements();

        IList<INordevanDataServerItem> GetAll();

        bool AddItem(INordevanDataServerItem dsItem);

        INordevanDataServerItem GetItem(Guid uniqueId);
    }
}
