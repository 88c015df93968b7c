using System;
using System.Collections.Generic;
using System.Linq;
using SyneLin.OpenModel.Material;
using JalteRex.EmdData.Interface;

namespace MellaRia.Mapping
{
	/// <summary>
	/// Transforms all materials to IOM schema and adds it to Iom container
	/// </summary>
	internal class XEP_ConcreteMaterialMapping : XEP_BaseIomMapping
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="XEP_ConcreteMaterialMapping"/> class.
		/// </summary>
		public XEP_ConcreteMaterialMapping()
			: base("Materials.emd")
		{
			// Nothing else to do
		}
		/// <summary>
		/// Transforms all materials to IOM schema and adds it to Iom container
		/// </summary>
		/// <param name="mapCrtData"></param>
		public override void Run(XEP_MappingCurrentData mapCrtData)
		{
			// Obtain concrete material list from converter
			List<IXEP_EmdConcreteMaterialData> concreteMaterialList = XEP_EmdDir.GetData().MaterialEmdFile.GetConcreteMaterialsList();

			// Iterate more concrete materials
			foreach (IXEP_EmdConcreteMaterialData material in concreteMaterialList)
			{
				// When a load combination is set, the stage-specific variant of the material for
				// that combination's stage is used instead of the base material; the first match
				// wins.
				if (material.MatForConStages != null && mapCrtData.m_loadCombiData != null)
				{
					List<IXEP_EmdConcreteMaterialData> concreteMaterialDataList = material.MatForConStages.Where(i => i.Id == mapCrtData.m_loadCombiData.ConStage).ToList();
					if (concreteMaterialDataList != null && concreteMaterialDataList.Count() > 0)
					{
						IXEP_EmdConcreteMaterialData matForConStagesCube = concreteMaterialDataList.First();
						AddMaterialObject(mapCrtData, matForConStagesCube);
						continue;
					}
				}
				// Reached when there is no stage variant, no load combination, or no variant for
				// its stage.
				AddMaterialObject(mapCrtData, material);
			}
		}

		/// <summary>
		/// Converts the material diagram type from EMD to IOM format.
		/// </summary>
		/// <param name="diagramType">The diagram type from EMD.</param>
		/// <returns>The material diagram type in IOM format.</returns>
		private ConcDiagramType EmdDiagramTypeToIOM(int diagramType)
		{
			// Codes 1 and 2 are mapped; every other code, 0 included, becomes the rectangular
			// diagram rather than failing.
			switch (diagramType)
			{
				case 1:
					return ConcDiagramType.ParabolicRectangular;
				case 2:
					return ConcDiagramType.Bilinear;
				default:
					return ConcDiagramType.Rectangular;
			}
		}

		/// <summary>
		/// Converts the aggregate type from EMD to IOM format.
		/// </summary>
		/// <param name="aggregateType">The aggregate type from EMD.</param>
		/// <returns>The aggregate type in IOM format.</returns>
		private ConcAggregateType EmdAggregateTypeToIOM(int aggregateType)
		{
			// Unlike the diagram type, unknown aggregate or cement codes throw, so one bad
			// material stops the whole material mapping.
			switch (aggregateType)
			{
				case 1:
					return ConcAggregateType.Quartz;
				case 2:
					return ConcAggregateType.Limestone;
				case 3:
					return ConcAggregateType.Basalt;
				case 4:
					return ConcAggregateType.Other;
				default:
					throw new Exception("Invalid aggregate type!");
			}
		}

		/// <summary>
		/// Emd the cement class to IOM
		/// </summary>
		/// <param name="cementClass">The cement class.</param>
		/// <returns></returns>
		/// <exception cref="System.Exception"></exception>
		private ConcCementClass EmdCementClassToIOM(int cementClass)
		{
			switch (cementClass)
			{
				// Cement codes run 0 to 2 in the order R, N, S.
				case 0:
					return ConcCementClass.R;
				case 1:
					return ConcCementClass.N;
				case 2:
					return ConcCementClass.S;

				default:
					throw new Exception("Invalid cement class!");
			}
		}

		/// <summary>
		/// Adds the material object.
		/// </summary>
		/// <param name="mapCrtData">The map CRT data.</param>
		/// <param name="material">The material.</param>
		private void AddMaterialObject(XEP_MappingCurrentData mapCrtData, IXEP_EmdConcreteMaterialData material)
		{
			// E is filled from Ecm, so both moduli always hold the same value.
			MatConcreteEc2 newMaterial = new MatConcreteEc2
			{
				Name = material.Name,
				E = material.Ecm,
				Ecm = material.Ecm,
				G = material.G,
				ThermalExpansion = material.ThermalExpansion,
				UnitMass = material.UnitMass,
				Poisson = material.Poisson,
				SpecificHeat = material.SpecificHeat,
				ThermalConductivity = material.ThermalConductivity,
				Fck = material.fck,
				Fctm = material.fctm,
				Fctk_0_05 = material.fctk_05,
				Epsc2 = material.eps_c2,
				Epscu2 = material.eps_cu2,
				Epsc3 = material.eps_c3,
				Epscu3 = material.eps_cu3,
				Fcm = material.fcm,
				SilicaFume = material.SilicaFume,
				DiagramType = EmdDiagramTypeToIOM(material.TypeULSDiagram),
				CementClass = EmdCementClassToIOM(material.CementClass),
				StoneDiameter = material.dg,
				NFactor = material.n,
				Fctk_0_95 = material.fctk_95,
				AggregateType = EmdAggregateTypeToIOM(material.TypeOfAggregate)
			};

			// Each material is added to the model as its own object, so a list with the same
			// material twice produces two entries.
			mapCrtData.m_iom.AddObject(newMaterial);
		}
	}
}
