/*
 * Gathers messages raised during a model exchange, grouped by information type, and renders them
 * as a text report. AddItem appends each message to the list for its type, creating that list on
 * first use. Concatenate builds a new instance holding the items of both sides without changing
 * either side. GetInformations writes a fixed title and then, for each group, a header from
 * GetHeader and the item text from GetItems. Groups appear in the dictionary's enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;

namespace DataModelConversion.ConversionUtils.AdmChange
{
   public class AdmModelExchangeInformation
   {
       /// <summary>
       /// A list is created only when the first item of its type arrives, so every stored list has
       /// at least one item.
       /// </summary>
       private IDictionary<AdmModelExchangeInformationType, IList<AdmModelExchangeInformationItem>> items = new Dictionary<AdmModelExchangeInformationType, IList<AdmModelExchangeInformationItem>>();
       
       /// <summary>
       /// The item is passed to Guard.IsNotNull before use. Duplicates are not filtered: adding the
       /// same item twice lists it twice.
       /// </summary>
       public void AddItem(AdmModelExchangeInformationItem informationItem)
       {
           Guard.IsNotNull(informationItem, nameof(informationItem));
           
           if (!items.ContainsKey(informationItem.InformationType))
           {
               items.Add(informationItem.InformationType, new List<AdmModelExchangeInformationItem>());
           }
           items[informationItem.InformationType].Add(informationItem);
       }
       /// <summary>
       /// The items themselves are shared by reference, not copied. Within a type, this instance's
       /// items come before the argument's items.
       /// </summary>
       public AdmModelExchangeInformation Concatenate(AdmModelExchangeInformation information)
       {
           AdmModelExchangeInformation result = new AdmModelExchangeInformation();
           foreach (IList<AdmModelExchangeInformationItem> itemsMy in items.Values)
           {
               foreach (AdmModelExchangeInformationItem admModelExchangeInformationItem in itemsMy)
               {
                   result.AddItem(admModelExchangeInformationItem);
               }
               
           }
           foreach (IList<AdmModelExchangeInformationItem> itemsInfo in information.items.Values)
           {
               foreach (AdmModelExchangeInformationItem admModelExchangeInformationItem in itemsInfo)
               {
                   result.AddItem(admModelExchangeInformationItem);
               }   
           }
           
           return result;
       }

       /// <summary>
       /// With no items the result is an empty string; otherwise it is "Model information:"
       /// followed by one header-and-items block per group.
       /// </summary>
       public string GetInformations()
       {
            if (!items.Any())
            {
                return string.Empty;
            }
            string informations = "Model information:";
            informations += Environment.NewLine;
            foreach (KeyValuePair<AdmModelExchangeInformationType, IList<AdmModelExchangeInformationItem>> pair in items)
                 {
                     informations += GetHeader(pair.Key);
                     informations += Environment.NewLine;
                     informations += GetItems(pair.Value);
                 }

                 return informations;
       }

       /// <summary>
       /// Each information type maps to fixed text. Any type without a case throws
       /// ArgumentOutOfRangeException, so a new enum value needs a case here or GetInformations
       /// will fail on it.
       /// </summary>
       private string GetHeader(AdmModelExchangeInformationType informationType)
       {
           switch (informationType)
           {
               case AdmModelExchangeInformationType.NotSupportedLoadGroupType:
                   return "Not supported load group type in Jalvavex !" + Environment.NewLine +
                          $"({LoadGroupType.PermanentNonStructural} or {LoadGroupType.Epsilon} or {LoadGroupType.Footfall}). {Environment.NewLine}"
                          + "Jalvavex default will be taken.";
               case AdmModelExchangeInformationType.NotSupportedCssExport:
                   return "NOT SUPPORTED css export!"+ Environment.NewLine + "Parametric rectangle (300;500) will be created !";
               case AdmModelExchangeInformationType.NotSupportedEccentricityEzImport:
                   return
                       "The custom value of the alignment of the rib - 'Eccentricity ez[mm]' is not supported in JalvaVex. The value of 'Eccentricity ez[mm]' will be ignored.";
               case AdmModelExchangeInformationType.Rib_NotSupportedTypeConnection:
                   return "NOT SUPPORTED property value element StructuralCurveMemberRib!" + Environment.NewLine +
                   "Property: TypeOfConnection has invalid value." + Environment.NewLine +
                   $"Value: {TypeOfConnection.ConnectedToSurface} or {TypeOfConnection.CoupledByContact} or {TypeOfConnection.RigidLink}" +
                   $" is not supported in JalvaVex.{Environment.NewLine}"
                   + $"Value: {TypeOfConnection.SlabTangentialStiffness} will be used.";
               case AdmModelExchangeInformationType.InvalidManufacturedCssNotFindUsedDefaultIPE200Import:
                   return "Used manufactured css that is not in rolled profile library." + Environment.NewLine +
                          " Default IPE 200 is used instead !";
               case AdmModelExchangeInformationType.NotSupportedLoadTypeExport:
                   return "NOT SUPPORTED Load value !"+ Environment.NewLine + $" Default {Load.UnknownLoadType} is used instead !";
               case AdmModelExchangeInformationType.NotSupportedRelConnectsRigidMemberExport:
                   return "NOT SUPPORTED RelConnectsRigidMember for export !"+ Environment.NewLine 
             +"RelConnectsRigidMember can only be connected to slab or slab internal edge !";
               case AdmModelExchangeInformationType.NotSupportedRelConnectsRigidMemberImport:
                   return "NOT SUPPORTED RelConnectsRigidMember for import !"+ Environment.NewLine +
                   "RelConnectsRigidMember can only be connected to slab or slab internal edge and always with node !";
               case AdmModelExchangeInformationType.NotSupportedModelInfoExport:
                   return "NOT SUPPORTED export !";
               case AdmModelExchangeInformationType.NotSupportedModelInfoImport:
                   return "NOT SUPPORTED import(update) !";
               default:
                   throw new ArgumentOutOfRangeException(nameof(informationType), informationType, null);
           }
       }

       /// <summary>
       /// Three layouts, chosen by the group size and the first item's type. Model-info types with
       /// fewer than 10 items write their Information texts back to back, then the total line.
       /// Other types with fewer than 10 items write "In following:", then the names, then the
       /// total line. Any group of 10 or more items writes only the total line. For example, three
       /// rib items named A, B and C give "A |B |C |In total elements: 3 of type …s." after the "In
       /// following:" line.
       /// </summary>
       private string GetItems(IList<AdmModelExchangeInformationItem> items)
       {
           StringBuilder itemsInfo = new StringBuilder();
           if (!items.Any())
           {
               return string.Empty;
           }

           var first = items.First();
           // The type name for the total line comes from the first item only; Item may be null
           // here thanks to the null-conditional.
           string elemType = (first.Item?.GetType()).GetNordevanTypeName();
           if (items.Count < 10)
           {
               if (first.InformationType == AdmModelExchangeInformationType.NotSupportedModelInfoExport ||
                   first.InformationType == AdmModelExchangeInformationType.NotSupportedModelInfoImport)
               {
                   foreach (var infoItem in items)
                   {
                       itemsInfo.Append((infoItem.Information ?? ""));
                   }
               }
               else
               {
                   itemsInfo.AppendLine("In following:");
                   foreach (AdmModelExchangeInformationItem item in items)
                   {
                       // Names stay on one line with no break, so the total line follows straight
                       // after the last " |". Item must be non-null for these types.
                       itemsInfo.Append(item.Item.Name + " |");
                   }

                   itemsInfo.AppendLine($"In total elements: {items.Count} of type {elemType}s.");
                   return itemsInfo.ToString();
               }
               
           }
           // Reached for groups of 10 or more, and after the model-info texts have been written.
           itemsInfo.AppendLine($"In total elements: {items.Count} of type {elemType}s.");
           return itemsInfo.ToString();
       }
       
   }
}
