/*
 * Converts enum values between the managed model and native integer codes, using the tables held
 * by one NordevanEnumConversionsDefinition. One shared instance is created on the first Instance
 * call and keeps that definition for its lifetime. Mapping back checks the target type's own table
 * first. It then sends load case types and loads to named special tables, and otherwise falls back
 * to a plain enum cast or the raw integer.
 */
using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel.Enums;
using System;

namespace DataModelConversion
{
	#region
	/// <summary>
	/// Responsible of map data values from nordevan to managed world
	/// </summary>
	#endregion
	public partial class CNordevanEnumConversions
	{
		private NordevanEnumConversionsDefinition m_definition = null;

		private CNordevanEnumConversions(NordevanEnumConversionsDefinition definition)
		{
			m_definition = definition;
		}

		#region Singleton
		private static CNordevanEnumConversions s_instance = null;

		/// <summary>
		/// Only the first call to either Instance overload builds the object; a definition passed
		/// after that is ignored and the existing instance is returned.
		/// </summary>
		public static CNordevanEnumConversions Instance(NordevanEnumConversionsDefinition definition)
		{
			if (s_instance == null)
			{
				s_instance = new CNordevanEnumConversions(definition);
			}

			return s_instance;
		}

		public static CNordevanEnumConversions Instance()
		{
			if (s_instance == null)
			{
				s_instance = new CNordevanEnumConversions(new NordevanEnumConversionsDefinition());
			}

			return s_instance;
		}
		#endregion

		#region Map to nordevan
		public Int32 MapToNordevanEnum(object enumValue, Int32 value)
		{
		  return MapToNordevanEnum(enumValue, value, null);
		}

		/// <summary>
		/// Takes the integer from the enum itself, so MapToNordevanEnum(x) equals
		/// MapToNordevanEnum(x, Convert.ToInt32(x)); both overloads pass null as the third
		/// argument.
		/// </summary>
		public Int32 MapToNordevanEnum(object enumValue)
		{
			return MapToNordevanEnum(enumValue, Convert.ToInt32(enumValue), null);
		}
		#endregion


		#region Map back to nordevan
		public object MapBackToNordevanEnum(Type type4job, Int32 enumValue, Int32 enumValueDependency)
		{
			// A table registered for the type wins over every branch below; the definition's
			// constructor registers none for LoadCaseType or Load, so those reach their own
			// branches unless added later.
			if (m_definition.EnumConversionData.ContainsKey(type4job))
			{
				return m_definition.EnumConversionData[type4job].ConvertBack(enumValue);
			}
			else if (type4job == typeof(LoadCaseType))
			{
				// The load case code is read within the action type passed as the dependency; the
				// two-argument overload passes -1, so this branch then throws.
				if (enumValue > -1 && enumValueDependency > -1)
				{
					return ConvertLoadCaseTypeBack(enumValueDependency, enumValue);
				}
				else
				{
					throw new NordevanDMException(NordevanErrorCode.DM_ERROR);// data is not availble
				}
			}
			else if (type4job == typeof(Load))
			{
				if (enumValue > -1)
				{
					return ConvertLGLoadBack(enumValue);
				}
				else
				{
					throw new NordevanDMException(NordevanErrorCode.DM_ERROR);// data is not availble
				}
			}
			// none tortetra enum, standard return
			else if (type4job.BaseType == typeof(Enum))
			{
				// Any other enum type gets a direct cast of the integer, and a non-enum type gets
				// the integer back boxed.
				return Enum.ToObject(type4job, enumValue);
			}

			return enumValue;
		}

		public object MapBackToNordevanEnum(Type type4job, Int32 enumValue)
		{
			return MapBackToNordevanEnum(type4job, enumValue, -1);
		}
		#endregion


		#region Special cases
		#region Load Case Type
		public int ConvertLoadCaseType(ActionType actionType, LoadCaseType loadCaseType)
		{
			switch (actionType)
			{
				case ActionType.Permanent:
					return m_definition.GetSpecialData("LoadCaseTypePermanent").Convert(loadCaseType);
				case ActionType.Variable:
					return m_definition.GetSpecialData("LoadCaseTypeVariable").Convert(loadCaseType);
				case ActionType.Accidental:
					return m_definition.GetSpecialData("LoadCaseTypeAccidental").Convert(loadCaseType);
			}

			throw new NordevanDMException(NordevanErrorCode.DM_DATAERROR);
		}

		public LoadCaseType ConvertLoadCaseTypeBack(Int32 actionType, Int32 loadCaseType)
		{
			// Codes 0, 1 and 2 match the ActionType codes registered in the definition; Accidental
			// shares the Variable table, so (2, 1) and (1, 1) both give lctEQMember.
			switch (actionType)
			{
				case 0: return (LoadCaseType)m_definition.GetSpecialData("LoadCaseTypePermanent").ConvertBack(loadCaseType);
				case 1: return (LoadCaseType)m_definition.GetSpecialData("LoadCaseTypeVariable").ConvertBack(loadCaseType);
				case 2: return (LoadCaseType)m_definition.GetSpecialData("LoadCaseTypeAccidental").ConvertBack(loadCaseType);
			}
			
			throw new NordevanDMException(NordevanErrorCode.DM_DATAERROR);
		}
		#endregion

		#region LG Load
		public int ConvertLGLoad(Load load)
		{
			return m_definition.GetSpecialData("LGLoadBuilding").Convert(load);
		}

		public Load ConvertLGLoadBack(Int32 load)
		{
			return (Load)m_definition.GetSpecialData("LGLoadBuilding").ConvertBack(load);
		}
		#endregion
		#endregion
	}
}
