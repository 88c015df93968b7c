using System.Windows.Forms;
using System;
using System.Collections.Generic;

namespace Dormebex.Talrinix.Logistics.DbCore.Catalogs
{
  /// <summary>
  /// Elementary catalog item
  /// </summary>
  public interface ICatalogItem
  {
    /// <summary>
    /// Primary key in TIM/CAD environment.
    /// </summary>
    Guid ObjectID { get; }

    /// <summary>
    /// Unlike ObjectID, these properties can be set.
    /// </summary>
    Guid AppID { get; set; }
    Guid UserID { get; set; }
    string Name { get; set; }
    string Description { get; set; }
    Guid ParentID { get; set; }
    Guid Typ { get; set; }
  }

  public interface IInsulationMaterialItem
  {
    string Name { get; }
    string Description { get; }

    Guid FixtureID { get; }
    double Density { get; }
    double Length { get; }
    double Width { get; }
    Guid MandantID { get; }
  }

  public interface IBrickItem
  {
    string Name { get; }
    string Description { get; }

    double Mass { get; }
    double Length { get; }
    double Width { get; }
    double Height { get; }
    /// <summary>
    /// These integer and double fields carry meaning that is not described here.
    /// </summary>
    int BrickUse { get; } /*unknown */
    int BrickType { get; } /*unknown */
    double Value1 { get; } /*unknown */
    double Value2 { get; } /*unknown */
    bool AllowedCut { get; }
    bool SmoothEdge { get; }

    Guid FixtureID { get; }
    Guid MandantID { get; }
  }

  /// <summary>
  /// Catalog entry describing a profile diameter.
  /// </summary>
  public interface IDiamterItem
  {
    string Name { get; }

    /// <summary>
    /// Diameter of profile.
    /// </summary>
    double Diameter { get; }

    /// <summary>
    /// Tolerance of profile.
    /// </summary>
    double Tolerance { get; }

    /// <summary>
    /// Cross-section area of one profile.
    /// </summary>
    double Area { get; }

    /// <summary>
    /// Mass per unit length in kg/m.
    /// </summary>
    double Weight { get; }

    /// <summary>
    /// Armierung einfuegen:
    /// 0 Ja
    /// 1 Nein
    /// 2 Mit aelterem Projekt
    /// 3 Mit jüngerem Projekt
    /// </summary>
    ushort InsertionMode { get; }

    /// <summary>
    /// Identifies the mandant that owns this entry.
    /// </summary>
    Guid MandantID { get; }
  }

  /// <summary>
  /// A catalog scoped to one mandant, adding its ID and display name.
  /// </summary>
  public interface IMandantCatalog : ICatalog
  {
    /// <summary>
    /// Primary key in TIM/CAD environment.
    /// </summary>
    Guid MandantID { get; }

    /// <summary>
    /// Readable name in TIM/CAD environment.
    /// </summary>
    string MandantName { get; }
  }

  /// <summary>
  /// The brick is referenced by ID, and the joint dimensions are given alongside it.
  /// </summary>
  public interface IPlacementPatternItem
  {
    string Name { get; }
    string Description { get; }

    Guid BrickID { get; }
    double JointWidth { get; }
    double JointDepth { get; }
    Guid MandantID { get; }
  }

  /// <summary>DE: Stahlbauteil/Trägerprofil</summary>
  public interface ILatticeGirderItem
  {
    /// <summary>Variantenname</summary>
    string Name { get; }
    /// <summary>Typ der Gitterträger für Platten</summary>
    ushort GirderTypeSlab { get; }
    /// <summary>Typ der Gitterträger für Wannde</summary>
    ushort GirderTypeWall { get; }
    /// <summary>Einfügemodus<br></br>
    /// 0 Ja<br></br>
    /// 1 Nein<br></br>
    /// 2 Mit älterem Projekt<br></br>
    /// 3 Mit jüngerem Projekt</summary>
    ushort InsertionMode { get; }
    /// <summary>Querschnitt je Untergurt</summary>
    double BottomBoomArea { get; }
    /// <summary>Masse je Längeeinheit in kg / m</summary>
    double Weight { get; }
    /// <summary>Verhältnis Schrägstab- / Gurtstabte [%]</summary>
    double Increment { get; }
    /// <summary>Höhe Gitterträger [cm]</summary>
    double Height { get; }
    /// <summary>Breite Gitterträger [cm]</summary>
    double Width { get; }
    /// <summary>Durchmesser Profil Untergurt [mm]</summary>
    double DiameterBottomBoom { get; }
    /// <summary>Durchmesser Profil Obergurt [mm]</summary>
    double DiameterTopBoom { get; }
    /// <summary>Durchmesser Profil Diagonalstab [mm]</summary>
    double DiameterDiagonal { get; }
    /// <summary>ID Mandant</summary>
    Guid MandantID { get; }
  }

  /// <summary>
  /// DE: Stahlbauteil/Bewehrungstabellen
  /// </summary>
  public interface ICADFactoryItem
  {
    /// <summary>
    /// The flags that follow select which reinforcement kinds are inserted.
    /// </summary>
    string Name { get; }

    /// <summary>Einfügeoption für Längslage</summary>
    bool LongitudinalBars { get; }
    bool CrossBars { get; }
    bool SecondaryBars { get; }
    bool StirrupGroups { get; }
    bool BentUpMeshes { get; }
    bool Meshes { get; }
    bool LatticeGirders { get; }

    /// <summary>Mindestabstand benachbarte Bewehrung</summary>
    double OffsetAdjoiningReinforcement { get; }

    Guid MandantID { get; }
  }

  /// <summary>
  /// Simple interface for tuning CatalogItem-Operations.
  /// </summary>
  public interface ICINameValidator
  {
    /// <summary>
    /// determine whether name is valid new name or not
    /// </summary>
    /// <param name="name">new name which may be available</param>
    /// <returns>true, if name is valid</returns>
    bool IsValidNewName(string name);
  }

  /// <summary>
  /// Some general catalog interfaces
  /// </summary>
  public interface ICatalog
  {
    /// <summary>
    /// Returns the catalog items already sorted.
    /// </summary>
    List<ICatalogItem> GetSortedItems();
  }

  /// <summary>
  /// A single method persists the catalog and returns a numeric status code.
  /// </summary>
  public interface ICatalogSave
  {
    /// <summary>
    /// Save the catalog changes to database. Use a common connection string.
    /// </summary>
    /// <param name="releaseTIMLock">If this value is set, then all held TIM locks will be released. Its recommendend for the last SaveCatalog call.</param>
    /// <returns>0: success, 1: no connection, 2: err dataset, 3: err datatable, 4: provider error.</returns>
    int SaveCatalog( bool releaseTIMLock );
  }

  /// <summary>
  /// Fixture catalog entry; the meaning of its many integer fields is not defined here.
  /// </summary>
  public interface IFixtureItem
  {
    string Name { get; set; }
    int IDNumber { get; set; }
    int FixtureType { get; set; }
    int Assignment { get; set; }
    int Job { get; set; }
    int DeliveryTime { get; set; }
    string Street { get; set; }
    string Address { get; set; }
    string ZIPCode { get; set; }
    string ListText { get; set; }
    string MaterialNr { get; set; }
    int AddText { get; set; }
    int LoggingTo { get; set; }
    string LoggingFormula { get; set; }
    string Unit { get; set; }
    double SpecialWeight { get; set; }
    string WeightFormula { get; set; }
    int IndexSum { get; set; }
    int CreateData { get; set; }  //TIM3
    bool CompressGeoData { get; set; }
    double SymbolWidth { get; set; }
    double SymbolLength { get; set; }
    bool CalculateExtents { get; set; }
    int ConsiderOverlap { get; set; }
    double BarOverlap { get; set; }
    int TypeCode { get; set; }
    string Info1 { get; set; }
    string Info2 { get; set; }
    int SubstSymbol { get; set; }
    int RemoveCutout { get; set; }
    int SetContour { get; set; }
    int SetCutout { get; set; }
    int FormworkContour { get; set; }
    int FormworkCutout { get; set; }
    int PathOnly { get; set; }
    /// <summary>
    /// Unlike the other properties, the mandant cannot be changed after creation.
    /// </summary>
    Guid MandantID { get; }
  }
}
