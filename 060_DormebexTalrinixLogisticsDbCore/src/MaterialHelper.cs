/*
 * Holds fixed Guid identifiers in three groups: material families, material types and material
 * list kinds. None of the structs has instance data or methods; they only hold static fields. Code
 * compares stored Guids against these values by equality. Each value is built once, when its
 * struct's static fields are first used.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
  using System;
  using System.Drawing.Imaging;

  using Microsoft.SqlServer.Types;

  #region MaterialHelper
  /// <summary>
  /// Each field identifies one material family. The fields after the Steelproduction comment and
  /// the imported families at the end belong to this same struct and are told apart only by their
  /// values.
  /// </summary>
  public struct MaterialFamily
  {
    public static readonly Guid SteelGrades = new Guid("9E6B45E6-C767-4A06-BF8D-9446C223BD0B");
    public static readonly Guid ConcreteGrades = new Guid("20AC4B25-DDE1-4C49-95BA-3F2258D16365");
    public static readonly Guid BrickMaterial = new Guid("62CC6C4A-52AD-42C7-9ABB-946EC3E81C13");
    public static readonly Guid DiameterMaterial = new Guid("40B11562-C327-449F-BAF5-ABDA72A2CD5A");
    public static readonly Guid FixtureMaterial = new Guid("A5479653-A8D8-4719-9FB4-7F38B83B23F1");
    /// <summary>
    /// The lower-case hex letters here make no difference, because Guid string parsing ignores
    /// case.
    /// </summary>
    public static readonly Guid CADFactoryMaterial = new Guid("A6D22BEC-0D40-4a94-8732-956404F9DE35");
    public static readonly Guid InsulationMaterial = new Guid("77221C1C-79F8-4FE6-AA4D-8309B38F316B");
    public static readonly Guid PlacementPatternMaterial = new Guid("C12B7767-C03E-46AC-88CC-22AD083D9EA9");
    public static readonly Guid LatticeGirderMaterial = new Guid("FDB885D7-1CE7-4D36-B681-3DCEA11FCEB3");

    // Steelproduction
    public static readonly Guid SteelProfiles = new Guid("309ed8a3-d824-427f-af3f-739cbefc9f47");
    public static readonly Guid SteelPlates = new Guid("0167228f-b2e0-4cd6-a840-92a0ce5ea1ae");
    public static readonly Guid ConnectionElements = new Guid("87ac9854-9cc2-4e08-bc6d-8781452a8f71");
    public static readonly Guid SteelCoils = new Guid("5043740e-9720-41c5-ab14-849ba7ead27d");
    public static readonly Guid Systems = new Guid("a2656147-6885-4241-bd21-099108da77b2");
    public static readonly Guid MaterialStandards = new Guid("a59c91ce-9217-4a58-b3ad-110e5190b82e");
    public static readonly Guid Articles = new Guid("e99786db-704e-4616-9fe4-e76a15cefd5f");
    public static readonly Guid SurfaceTreatment = new Guid("ffb9f5e8-49b9-4cb5-bf74-292cad7ec145");

    public static readonly Guid ExtraMaterial = new Guid("ADDC5781-68B8-46b3-895E-F38BE75AAEE6");
    /// <summary>
    /// This identifier and the next differ only in their last hex digit, so take care when copying
    /// one to add another.
    /// </summary>
    public static readonly Guid ImportedSteelProfilesMaterialElementsSteel = new Guid("2B396FA3-7CD3-4905-BFF1-0AD6308C2B67");
    public static readonly Guid ImportedSteelPlatesMaterialElementsSteel = new Guid("2B396FA3-7CD3-4905-BFF1-0AD6308C2B68");
    public static readonly Guid ImportedConcreteGrades = new Guid("CB1A903D-F0F2-4356-A669-3F2055428208");
    public static readonly Guid ImportedSteelGrades = new Guid("5A2EE07F-ED30-49D3-8C7C-4C03368ECD8E");
  }

  /// <summary>
  /// Identifiers for the kinds of material entries, one per field, read-only like the families.
  /// </summary>
  public struct MaterialType
  {
    public static readonly Guid Family = new Guid("D316CFF2-0752-442E-B36E-54A401E8AB3C");
    public static readonly Guid Subfamily = new Guid("B43C89D5-D373-4CF1-B3FF-0E312D547839");
    public static readonly Guid Element = new Guid("30537569-06AD-4201-BE79-F5291EE0C766");
    public static readonly Guid Standard = new Guid("82F8D048-1EB5-4A68-8AAD-80113D571F68");
    public static readonly Guid Grade = new Guid("97AE2D76-BF51-4F86-8E20-1F7CE0347580");
    public static readonly Guid System = new Guid("F55D4DE0-04F4-452F-A409-4EE0AFBCB4AC");
    public static readonly Guid Property = new Guid("63CE0C0A-8F47-421B-9198-A711759AA659");
  }

  public struct MaterialListType
  {
    /// <summary>
    /// Unlike the other two structs, these fields are not readonly. Any code can reassign them, and
    /// every later reader in the process sees the new value.
    /// </summary>
    public static Guid ProjectList = new Guid("19F147FC-62D3-4d3a-AD1F-81D0ED618EDD");
    public static Guid SupplyList = new Guid("225D4227-8330-4b7f-9142-E3FA9D7C24CC");
    public static Guid RetourList = new Guid("F327E93A-7477-4c19-9A80-365E2A498147");
  }
  #endregion
}
