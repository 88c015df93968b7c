/*
 * Kinds of collision, each naming a pair of object categories; numbering starts at 1, so the
 * default value 0 matches no member.
 */
namespace Dormebex.Talrinix.Logistics.DbCore.Helpers
{
  public enum CollisionType
  {
    ElementElement = 1,
    ReinforcementReinforcement = 2,
    ReinforcementFixture = 3,
    FixtureFixture = 4,
    ArchitectureArchitecture = 5,
    FreeReinforcementFreeReinforcement = 6,
    ArchitectureTGAGeneral = 7,
    TGAGeneralTGAGeneral = 8
  }
}
