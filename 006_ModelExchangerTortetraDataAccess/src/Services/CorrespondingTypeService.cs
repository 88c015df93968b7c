using System;
using System.Linq;
using System.Reflection;
using GarveNor.Attributes;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.Tortetra.Conversion.Contracts.Services;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Services
{
	public class CorrespondingTypeService : ICorrespondingTypeService
	{
		#region Implementation of ICorrespondingTypeService

		public Type CorrespondingAdmTypeForNordevanType(Type nordevanType)
		{
			if (nordevanType == null)
			{
				return null;
			}

			ResemblesAttribute types = nordevanType.GetCustomAttribute<ResemblesAttribute>();

			if (types != null)
			{
				return types.Resembles;
			}

			// Without the attribute, the "Nordevan" prefix of the type name is dropped and
			// the rest is matched by exact name among the exported types of the analysis data
			// model assembly.
			var coreTypeName = nordevanType.Name.Substring("Nordevan".Length);

			// SingleOrDefault gives null when nothing matches and throws when more than one
			// exported type has that name.
			return typeof(IAnalysisObject).Assembly.ExportedTypes.SingleOrDefault(adm => adm.Name == coreTypeName);
		}

		#endregion
	}
}
