using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;

namespace Dormebex.Talrinix.Logistics.DbCore {

	/// <summary>
	/// Class for extended girder attributes of a given order position
	/// </summary>
	public class CAttribGirder : CDbTable {
		/// <summary>
		/// create an empty AttribGirder dataset
		/// </summary>
		public CAttribGirder() : base() {}

		/// <summary>
		/// Erstellen eines AttribGirder Objekts aus einem bestehenden Datensatz.
		/// </summary>
		/// <param name="Database">Database object</param>
		/// <param name="row">DataRow object</param>
		/// <param name="bPopulate">Populate the object</param>
		public CAttribGirder(CDatabase Database,DataRow row, bool bPopulate) : base(Database,row,bPopulate) {}

		/// <summary>
		/// Initialisieren eines AttribGirder Objektes von einem Primaerschluessel aus.
		/// </summary>
		/// <param name="Database">Datenbank</param>
		/// <param name="attribgirder">Attributgirder ID</param>
		public CAttribGirder(CDatabase Database,Guid attribgirder) : base(Database) { 
			// Sets only AttribGirderID. Every other column keeps its default until the row is
			// loaded or assigned.
			GetAttrib("AttribGirderID").Guid=attribgirder; 
		}
		/// <summary>
		/// Full constructor for one girder placement. The parameter order must match the
		/// assignments below. Several parameters are doubles in a row, so swapping two of them
		/// compiles without error.
		/// </summary>
		public CAttribGirder(CDatabase Database,Guid objectid,int positionnumber,
			double girderlength,double girderweight,double girderdistance,
			int numberofpieces,double placementvectordx, double placementvectordy, double placementvectordz,
			Guid girdersteelgrade, Guid girdertype,
			double p1_dx, double p1_dy, double p1_dz,
			double p2_dx, double p2_dy, double p2_dz,
			double ph_dx, double ph_dy, double ph_dz
			) : base(Database) { 
			// A new AttribGirderID is generated on every call, so two placements with identical
			// values still get distinct IDs.
			GetAttrib("AttribGirderID").Guid=Guid.NewGuid(); 
			GetAttrib("ObjectID").Guid=objectid; 
			// PositionNumber is the girder's position in the order. GirderLength and
			// GirderDistance are in mm, and GirderWeight is in kg.
			GetAttrib("PositionNumber").Int=positionnumber; 
			GetAttrib("GirderLength").Double=girderlength; 
			GetAttrib("GirderWeight").Double=girderweight; 
			GetAttrib("GirderDistance").Double=girderdistance; 
			GetAttrib("NumberOfPieces").Int=numberofpieces; 
			// The placement vector, P1, P2 and PH are each stored as three separate Dx, Dy and Dz
			// columns, not as one composite value.
			GetAttrib("PlacementVectorDx").Double=placementvectordx; 
			GetAttrib("PlacementVectorDy").Double=placementvectordy; 
			GetAttrib("PlacementVectorDz").Double=placementvectordz;
			// The steel grade and the girder type are stored as Guid references. No lookup is made
			// here.
			GetAttrib("GirderSteelGradeID").Guid=girdersteelgrade;
			GetAttrib("GirderTypeID").Guid=girdertype; 
			GetAttrib("P1_Dx").Double=p1_dx; 
			GetAttrib("P1_Dy").Double=p1_dy; 
			GetAttrib("P1_Dz").Double=p1_dz; 
			GetAttrib("P2_Dx").Double=p2_dx; 
			GetAttrib("P2_Dy").Double=p2_dy; 
			GetAttrib("P2_Dz").Double=p2_dz; 
			GetAttrib("PH_Dx").Double=ph_dx; 
			GetAttrib("PH_Dy").Double=ph_dy; 
			GetAttrib("PH_Dz").Double=ph_dz; 
		}

		/// <summary>
		/// Liefert/Setzt eindeutige ID des AttribGirder
		/// </summary>
		public Guid AttribGirderID { get { return GetAttrib("AttribGirderID").Guid; } set { GetAttrib("AttribGirderID").Guid=value; } }
		/// <summary>
		/// Liefert/Setzt die zugehörie Objekt-ID
		/// </summary>
		public Guid ObjectID { get { return GetAttrib("ObjectID").Guid; } set { GetAttrib("ObjectID").Guid=value; } }
		/// <summary>
		/// Positionsnummer des Traegers in der Bestellung
		/// </summary>
		public int PositionNumber { get { return GetAttrib("PositionNumber").Int; } set { GetAttrib("PositionNumber").Int=value; } }
		/// <summary>
		/// Länge des Trägers in mm
		/// </summary>
		public double GirderLength { get { return GetAttrib("GirderLength").Double; } set { GetAttrib("GirderLength").Double=value; } }
		/// <summary>
		/// Der TRaegerdistance in mm
		/// </summary>
		public double GirderDistance { get { return GetAttrib("GirderDistance").Double; } set { GetAttrib("GirderDistance").Double=value; } }
		/// <summary>
		/// Das Gewicht des Trägers in kg
		/// </summary>
		public double GirderWeight { get { return GetAttrib("GirderWeight").Double; } set { GetAttrib("GirderWeight").Double=value; } }
		/// <summary>
		/// Anzahl der Träger
		/// </summary>
		public int NumberOfPieces { get { return GetAttrib("NumberOfPieces").Int; } set { GetAttrib("NumberOfPieces").Int=value; } }
		/// <summary>
		/// Der Platzierungsvektor des Träger ist dx,entlang der x-Achse
		/// </summary>
		public double PlacementVectorDx { get { return GetAttrib("PlacementVectorDx").Double; } set { GetAttrib("PlacementVectorDx").Double=value; } }
		/// <summary>
		/// Der Platzierungsvektor des Träger ist dy,entlang der y-Achse
		/// </summary>
		public double PlacementVectorDy { get { return GetAttrib("PlacementVectorDy").Double; } set { GetAttrib("PlacementVectorDy").Double=value; } }
		/// <summary>
		/// Der Platzierungsvektor des Träger ist dz,entlang der z-Achse
		/// </summary>
		public double PlacementVectorDz { get { return GetAttrib("PlacementVectorDz").Double; } set { GetAttrib("PlacementVectorDz").Double=value; } }
		/// <summary>
		/// Der SteelGrade-Type des Trägers
		/// </summary>
		public Guid GirderSteelGradeID { get { return GetAttrib("GirderSteelGradeID").Guid; } set { GetAttrib("GirderSteelGradeID").Guid=value; } }
		/// <summary>
		/// Der Typ des Trägers
		/// </summary>
		public Guid GirderTypeID { get { return GetAttrib("GirderTypeID").Guid; } set { GetAttrib("GirderTypeID").Guid=value; } }
		/// <summary>
		/// P1
		/// </summary>
		public double P1_Dx { get { return GetAttrib("P1_Dx").Double; } set { GetAttrib("P1_Dx").Double=value; } }
		/// <summary>
		/// P1
		/// </summary>
		public double P1_Dy { get { return GetAttrib("P1_Dy").Double; } set { GetAttrib("P1_Dy").Double=value; } }
		/// <summary>
		/// P1
		/// </summary>
		public double P1_Dz { get { return GetAttrib("P1_Dz").Double; } set { GetAttrib("P1_Dz").Double=value; } }
		/// <summary>
		/// P2
		/// </summary>
		public double P2_Dx { get { return GetAttrib("P2_Dx").Double; } set { GetAttrib("P2_Dx").Double=value; } }
		/// <summary>
		/// P2
		/// </summary>
		public double P2_Dy { get { return GetAttrib("P2_Dy").Double; } set { GetAttrib("P2_Dy").Double=value; } }
		/// <summary>
		/// P2
		/// </summary>
		public double P2_Dz { get { return GetAttrib("P2_Dz").Double; } set { GetAttrib("P2_Dz").Double=value; } }
		/// <summary>
		/// PH
		/// </summary>
		public double PH_Dx { get { return GetAttrib("PH_Dx").Double; } set { GetAttrib("PH_Dx").Double=value; } }
		/// <summary>
		/// PH
		/// </summary>
		public double PH_Dy { get { return GetAttrib("PH_Dy").Double; } set { GetAttrib("PH_Dy").Double=value; } }
		/// <summary>
		/// PH
		/// </summary>
		public double PH_Dz { get { return GetAttrib("PH_Dz").Double; } set { GetAttrib("PH_Dz").Double=value; } }
		/// <summary>
		/// Revision-Nummer dieses Trägers
		/// </summary>
		public int Revision { get { return GetAttrib("Revision").Int; } set { GetAttrib("Revision").Int=value; } }

		/// <summary>
		/// Schema for tabAttribGirder. Each column name must match the GetAttrib string in its
		/// property and constructor.
		/// </summary>
		protected override void Init() {
			base.Init();
			TableName				= "tabAttribGirder";
			// In this table AttribGirderID is registered with FKEY and ObjectID with PKEY.
			AddAttrib(new CDbAttrib("AttribGirderID",SqlDbType.UniqueIdentifier,CDbAttrib.FKEY,false));
			AddAttrib(new CDbAttrib("ObjectID",SqlDbType.UniqueIdentifier,CDbAttrib.PKEY,false));
			AddAttrib(new CDbAttrib("PositionNumber",SqlDbType.Int,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("GirderLength",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("GirderWeight",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("GirderDistance",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("NumberOfPieces",SqlDbType.Int,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("PlacementVectorDx",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("PlacementVectorDy",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("PlacementVectorDz",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("GirderSteelGradeID",SqlDbType.UniqueIdentifier,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("GirderTypeID",SqlDbType.UniqueIdentifier,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("P1_Dx",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("P1_Dy",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("P1_Dz",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("P2_Dx",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("P2_Dy",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("P2_Dz",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("PH_Dx",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("PH_Dy",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("PH_Dz",SqlDbType.Float,CDbAttrib.ATTRIB,false));
			// Revision is registered here but is not assigned by any constructor.
			AddAttrib(new CDbAttrib("Revision",SqlDbType.Int,CDbAttrib.ATTRIB,false));
		}
	}	// class AttribGirder
}	// namespace
