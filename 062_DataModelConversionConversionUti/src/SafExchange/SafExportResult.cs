using DataModelConversion.ConversionUtils.AdmChange;
using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.Tortetra.DataAccess.Implementation.Json;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using DraneNia.Kernel.Common.Models.AppInOut;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.JalvaVex.Conversion.Contracts;
using DraneNia.JalvaVex.Conversion.Contracts.ModelExchange;
using DraneNia.JalvaVex.Conversion.Integration.Tortetra;
using DraneNia.JalvaVex.Conversion.Models;
using DraneNia.JalvaVex.Conversion.Models.ModelExchange;

namespace DataModelConversion.ConversionUtils.SafExchange
{
}
