/*
 * Holds plain data carriers for reinforcement input, plus a stirrup-zone preparator that drives
 * two preparation-data objects in step. The data classes are property bags with no logic. Their
 * list properties have no initializer and stay null until assigned. XEP_StirrupZonePreparator gets
 * one data object for stirrup positions and one for stirrup shapes from XEP_EmdFactory. It
 * forwards each set, get and prepare call to both, positions first.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics.CodeAnalysis;

using Tortetra.Win32.IO;

using PrideLor.Exceptions;

using JalteRex.EmdData.Inputs;
using JalteRex.Infrastructure;
using JalteRex.General.Interface;
using JalteRex.General.Impl;
using JalteRex.EmdFiles.Interface;
using JalteRex.ResTrans;

namespace JalteRex.EmdFiles.Impl
{
/*---------------------------------------------------------------------------------XEP_BasicReinfIO_*/
	internal class XEP_BasicReinfIO : IXEP_BasicReinfIO
	{
	#region ATTRIBUTES

		public string ID { get; set; }
		public string Name { get; set; }
		public int MemberType { get; set; }
		public int CssType { get; set; }
		public int Mode { get; set; }
		public int Layout { get; set; }
		public double DiamDetailing { get; set; }
		public List<IXEP_EdgeReinfIO> Edges { get; set; }
		public IXEP_ShearReinfIO ShearReinf { get; set; }

	#endregion ATTRIBUTES
	}

/*----------------------------------------------------------------------------------XEP_EdgeReinfIO_*/
	internal class XEP_EdgeReinfIO : IXEP_EdgeReinfIO
	{
	#region ATTRIBUTES

		public int Type { get; set; }
		public int AdditionalType { get; set; }
		public int BasicType { get; set; }
		public int CornerState { get; set; }
		public int Layers { get; set; }
		public int SortBy { get; set; }
		public List<IXEP_BasicBarIO> BasicBars { get; set; }
		public List<IXEP_AdditionalBarIO> AdditionalBars { get; set; }

	#endregion ATTRIBUTES
	}

/*-----------------------------------------------------------------------------------XEP_BasicBarIO_*/
	internal class XEP_BasicBarIO : IXEP_BasicBarIO
	{
	#region ATTRIBUTES

		public double Diam { get; set; }
		public int Number { get; set; }
		public int NumberOtherLayers { get; set; }
		public double Area { get; set; }

	#endregion ATTRIBUTES
	}

/*--------------------------------------------------------------------------------XEP_AdditionalBarIO_*/
	internal class XEP_AdditionalBarIO : IXEP_AdditionalBarIO
	{
	#region ATTRIBUTES

		public double Diam { get; set; }
		public int Number { get; set; }
		public double Area { get; set; }

	#endregion ATTRIBUTES
	}

/*------------------------------------------------------------------------------------XEP_ShearReinfIO_*/
	internal class XEP_ShearReinfIO : IXEP_ShearReinfIO
	{
	#region ATTRIBUTES

		public int Layout { get; set; }
		public int NZone { get; set; }
		public int NumOfCuts { get; set; }
		public double Diam { get; set; }
		public int Type { get; set; }
		public bool Symmetrical { get; set; }
		public bool IsMainDirectionY { get; set; }
		public List<double> Spacings { get; set; }

	#endregion ATTRIBUTES
	}

/*-------------------------------------------------------------------------------XEP_StirrupZonePreparator_*/
	internal class XEP_StirrupZonePreparator : IXEP_StirrupZonePreparator
	{
	#region ATTRIBUTES

		/// <summary>
		/// Created once in the constructor and never replaced, so every call works on the same pair
		/// and state built by PrepareZones or SetStirrupZoneIO carries over to later calls.
		/// </summary>
		readonly IXEP_StirrupZonePreparationData m_data4StirrupPositions;
		readonly IXEP_StirrupZonePreparationData m_data4StirrupShapes;

	#endregion ATTRIBUTES

	#region METHODS

		public XEP_StirrupZonePreparator()
		{
			m_data4StirrupPositions = XEP_EmdFactory.CreateStirrupZonePreparationData();
			m_data4StirrupShapes = XEP_EmdFactory.CreateStirrupZonePreparationData4Shapes();
		}
		public void SetStirrupZoneIO(IXEP_StirrupZoneIO zoneIO)
		{
			// The null test runs before either object is updated, so a missing object is reported
			// before the other one receives the zone.
			if (m_data4StirrupPositions == null || m_data4StirrupShapes == null)
			{
				XEP_Exceptions.Throw<InvalidOperationException>(Resources.ZONE_NOT_CREATED);
			}
			// The same zoneIO instance is handed to both objects, each time with the flag set to
			// true.
			m_data4StirrupPositions.SetStirrupZoneIO(zoneIO, true);
			m_data4StirrupShapes.SetStirrupZoneIO(zoneIO, true);
		}
		/// <summary>
		/// Builds a fresh zone from the factory and lets both objects write into it. The shapes
		/// object writes last, so any value both set ends up as the shapes value.
		/// </summary>
		public IXEP_StirrupZoneIO GetStirrupZoneIO()
		{
			IXEP_StirrupZoneIO zoneIO = XEP_EmdFactory.CreateStirrupZoneIO();
			m_data4StirrupPositions.UpdateZoneIO(zoneIO);
			m_data4StirrupShapes.UpdateZoneIO(zoneIO);
			return zoneIO;
		}
		/// <summary>
		/// Like GetStirrupZoneIO, but both objects fill a list that starts empty; each call returns
		/// a new list.
		/// </summary>
		public List<IXEP_StirrupZoneIO> GetStirrupZoneIOList()
		{
			List<IXEP_StirrupZoneIO> zoneIO = new List<IXEP_StirrupZoneIO>();
			m_data4StirrupPositions.UpdateZoneIO(zoneIO);
			m_data4StirrupShapes.UpdateZoneIO(zoneIO);
			return zoneIO;
		}
		/// <summary>
		/// Both objects receive the same section position, type, base material, zone bounds and
		/// modification flag. Only the element differs: reinf4StirrupsPosition goes to the
		/// positions object and reinf4StirrupsShape to the shapes object.
		/// </summary>
		public void PrepareZones(IXEP_EmdElement reinf4StirrupsPosition, IXEP_EmdElement reinf4StirrupsShape, double sectionPos, eSectionType sectionType,
			string baseMat,
			double zoneBeg, double zoneEnd, bool enableFileModification)
		{

			m_data4StirrupPositions.PrepareZones(reinf4StirrupsPosition, sectionPos, sectionType, baseMat, zoneBeg, zoneEnd, enableFileModification);
			m_data4StirrupShapes.PrepareZones(reinf4StirrupsShape, sectionPos, sectionType, baseMat, zoneBeg, zoneEnd, enableFileModification);
				
		}
		public List<String> GetFreebarsStirrupsList()
		{
			List<String> shapescopy= new List<String>();
			return shapescopy;
		}

	#endregion METHODS
	}
};
