/*
 * Provides nested helper types for AssemblerDataSet and a check of whether every phase of one
 * phase type is locked. Some helpers plug into phase walks through IPhaseCollector and
 * IPhaseElementCopier. One records reported phase IDs. Another picks phases to lock and descends
 * into parent phases through TracePhasePhases. A third writes a copied phase element straight into
 * the dataset tables. The other two hold per-object data: element colors with a per-type default,
 * and phase values looked up by grid column name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Runtime.Remoting.Messaging;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
	public partial class AssemblerDataSet : CDbSet, IAttributesDataSource, IAttribObjectDataSource, IAttribGeneralDataSource, IAttribPhaseDataSource, IAttribPhaseElementDataSource
	{
		/// <summary>
		/// Counts the tabAttribPhase rows that carry the given PhaseTypeID and compares that count
		/// with the size of lockedPhases. Only the counts are compared: 3 phases of the type and 3
		/// locked entries give true, while 3 and 2 give false.
		/// </summary>
		public bool AreAllPhasesLocked(Guid phaseTypeID)
		{
		    // With no locked phases recorded, the answer is false even when no phase of the type
		    // exists.
		    if (lockedPhases == null || lockedPhases.Count == 0)
		        return false;
			int phases = DataSet.Tables["tabAttribPhase"].AsEnumerable()
				.Where(phase => phase.Field<Guid>("PhaseTypeID") == phaseTypeID)
				.Select(phase => phase.Field<Guid>("ObjectID")).Count();
			return (phases == lockedPhases.Count());
		}

		#region ElementColorCollection
		
		/// <summary>
		/// Holds the colors set for individual elements under one phase type, together with the
		/// color that serves as that type's default.
		/// </summary>
		private class ElementColorCollection
		{
			public Guid PhaseTypeID
			{
				get { return this.phaseTypeID; }
			}

			public Color DefaultColor
			{
				get { return this.defaultPhaseElementColor; }
			}

			public ElementColorCollection(Guid phaseTypeID, Color defaultPhaseElementColor, int capacity)
			{
				this.phaseTypeID = phaseTypeID;
				this.defaultPhaseElementColor = defaultPhaseElementColor;

				// capacity only presizes the dictionary, so more colors than that can still be
				// added.
				this.elementColors = new Dictionary<Guid,Color>(capacity);
			}

			/// <summary>
			/// Dictionary.Add throws ArgumentException when the same objectID is added twice, so
			/// call Clear before refilling.
			/// </summary>
			public void AddColor(Guid objectID, Color color)
			{
				this.elementColors.Add(objectID, color);
			}

			/// <summary>
			/// Returns false and a default Color when the object has no color of its own.
			/// DefaultColor is kept alongside for that case.
			/// </summary>
			public bool TryGetColor(Guid objectID, out Color color)
			{
				return this.elementColors.TryGetValue(objectID, out color);
			}
			
			public void Clear()
			{
				this.elementColors.Clear();
			}

			private Guid phaseTypeID;

			private Color defaultPhaseElementColor;

			private Dictionary<Guid, Color> elementColors;
		}
		
		#endregion

		#region TracePhaseCollector

		/// <summary>
		/// Keeps only the IDs of the phases reported to it, in report order. The name, date and
		/// lock image are dropped.
		/// </summary>
		private class TracePhaseCollector : IPhaseCollector
		{
			public List<Guid> phases = new List<Guid>();

			public void AddPhase(Guid phaseID, string phaseName, DateTime phaseDate, int isLockedImage)
			{
				phases.Add(phaseID);
			}
		}

		#endregion

		#region TracePhaseElementsCopy
		
		/// <summary>
		/// Turns a copied phase element into new rows in the in-memory dataset, attached to the
		/// phase given at construction.
		/// </summary>
		private class TracePhaseElementsCopy : IPhaseElementCopier
		{
			public List<Guid> phaseElements = new List<Guid>();
			
			public TracePhaseElementsCopy(DataSet dataSet, Guid phaseID)
			{
				// An empty phase ID is rejected just like a null dataset, because every copied
				// element is linked to this phase.
				if (Guid.Empty.Equals(phaseID) || dataSet == null)
				{
					throw new ArgumentNullException();
				}

				this.phaseID = phaseID;
				this.DataSet = dataSet;
			}

			/// <summary>
			/// Creates a fresh object ID and adds the tabObject row under it. It then adds
			/// relations to the phase and to elementID, general attributes copied from rowGeneral,
			/// and phase-element attributes copied from rowPhaseElement, and returns the new ID.
			/// The object arrays fill columns by position, so they must follow each table's column
			/// order.
			/// </summary>
			public Guid CopyPhaseElement(Guid ID, Guid elementID, DataRow rowGeneral, DataRow rowPhaseElement)
			{
				Guid tmpID = Guid.NewGuid();

				DataSet.Tables["tabObject"].Rows.Add(
                new object[]
                {
					tmpID, "PhaseElement"
				});

				DataSet.Tables["tabRelation"].Rows.Add(
                new object[]
                {
					Guid.NewGuid(), tmpID, phaseID, "PhaseElement-Phase"
				});
				
				DataSet.Tables["tabRelation"].Rows.Add(
                new object[]
                {
					Guid.NewGuid(), tmpID, elementID, "PhaseElement-Element"
				});
				
				DataSet.Tables["tabAttribGeneral"].Rows.Add(
                new object[]
                {
					Guid.NewGuid(), tmpID, rowGeneral["Name"], rowGeneral["Description"]
                });
				
				DataSet.Tables["tabAttribPhaseElement"].Rows.Add(
                new object[]
                {
					Guid.NewGuid(), tmpID, rowPhaseElement["Progress"], rowPhaseElement["Date"]
				});
				
				return tmpID;
			}

			private DataSet DataSet;
			
			private Guid phaseID;
		}

		#endregion
		
		#region ObjectListItemData
		
		/// <summary>
		/// Gathers the assembly, delivery, production and contract rule values of one list item and
		/// hands them out by column name. Each Set method marks its phase as present.
		/// </summary>
		private class ObjectListItemData
		{
			public ObjectListItemData()
			{
				;
			}
			
			public void SetAssemblyPhase(object name, object date, object progress)
			{
				this.assembly = true;
				this.assemblyName = name;
				this.assemblyDate = date;
				this.assemblyProgress = progress;
			}
			
			public void SetDeliveryPhase(object name, object date, object progress)
			{
				this.delivery = true;
				this.deliveryName = name;
				this.deliveryDate = date;
				this.deliveryProgress = progress;
			}
			
			public void SetProductionPhase(object name, object date, object progress)
			{
				this.production = true;
				this.productionName = name;
				this.productionDate = date;
				this.productionProgress = progress;
			}
			
			public void SetContractRulePhase(object name, object date)
			{
				this.contractRule = true;
				this.contractRuleName = name;
				this.contractRuleDate = date;
			}
			
			/// <summary>
			/// Maps a column name to a stored value and never returns false. A phase that was never
			/// set yields DBNull.Value with true. For example, after only SetAssemblyPhase,
			/// AssemblyDate gives the stored date and DeliveryDate gives DBNull. Column names not
			/// listed throw ArgumentException.
			/// </summary>
			public bool TryGetValue(string columnName, out object value)
			{
				switch(columnName)
				{
					case "AssemblyDate":
						if (this.assembly)
						{
							value = this.assemblyDate;
							return true;
						}
						break;
					case "DeliveryDate":
						if (this.delivery)
						{
							value = this.deliveryDate;
							return true;
						}
						break;
					case "ProductionDate":
						if (this.production)
						{
							value = this.productionDate;
							return true;
						}
						break;
					case "AssemblyPhase":
						if (this.assembly)
						{
							value = this.assemblyName;
							return true;
						}
						break;
					case "DeliveryPhase":
						if (this.delivery)
						{
							value = this.deliveryName;
							return true;
						}
						break;
					case "ProductionPhase":
						if (this.production)
						{
							value = this.productionName;
							return true;
						}
						break;
					case "ContractRulePhase":
						if (this.contractRule)
						{
							value = this.contractRuleName;
							return true;
						}
						break;
					// The OrderNumber columns return the progress value passed to the matching Set
					// method.
					case "AssemblyOrderNumber":
						if (this.assembly)
						{
							value = this.assemblyProgress;
							return true;
						}
						break;
					case "DeliveryOrderNumber":
						if (this.delivery)
						{
							value = this.deliveryProgress;
							return true;
						}
						break;
					case "ProductionOrderNumber":
						if (this.production)
						{
							value = this.productionProgress;
							return true;
						}
						break;
					default:
						throw new ArgumentException("Not supported column?");
				}

				value = DBNull.Value;
				return true;
			}			
			
			private bool assembly = false;
			
			private object assemblyName = null;
			
			private object assemblyDate = null;

			private object assemblyProgress = null;

			private bool delivery = false;
			
			private object deliveryName = null;
			
			private object deliveryDate = null;
			
			private object deliveryProgress = null;

			private bool production = false;
			
			private object productionName = null;
			
			private object productionDate = null;

			private object productionProgress = null;

			private bool contractRule = false;			
			
			private object contractRuleName = null;
			
			private object contractRuleDate = null;			
		}
		
		#endregion
		
		/// <summary>
		/// Gathers the IDs of phases to lock for one phase type, judged against the given locked
		/// element IDs.
		/// </summary>
		private class LockedPhaseCollector : IPhaseCollector
		{
			public List<Guid> toLockPhases = new List<Guid>();

			public LockedPhaseCollector(AssemblerDataSet assemblerDataSet, Guid phaseTypeID, List<Guid> lockedElements)
			{
				this.assemblerDataSet = assemblerDataSet;
				this.phaseTypeID = phaseTypeID;
				this.lockedElements = lockedElements;
			}

			/// <summary>
			/// Parent phases are always collected, and their child phases are walked with this same
			/// collector, so nested phases also end up in toLockPhases. Other phases are collected
			/// only when IsEnabledPhaseLock accepts them for lockedElements. As an explicit
			/// interface member, this method is reachable only through IPhaseCollector.
			/// </summary>
			void IPhaseCollector.AddPhase(Guid phaseID, string phaseName, DateTime phaseDate, int isLockedImage)
			{
				if (assemblerDataSet.IsPhaseParentPhase(phaseID))
				{
					toLockPhases.Add(phaseID);
					assemblerDataSet.TracePhasePhases(phaseID, phaseTypeID, this);
					return;
				}

				if (assemblerDataSet.IsEnabledPhaseLock(phaseID, lockedElements))
					toLockPhases.Add(phaseID);
			}

			private AssemblerDataSet assemblerDataSet;
			private Guid phaseTypeID;
			private List<Guid> lockedElements;
		}
	}
}
