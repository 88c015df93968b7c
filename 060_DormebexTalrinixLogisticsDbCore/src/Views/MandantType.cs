/*
 * Kinds of Mandant; the default value 0 is Unknown.
 */
using Dormebex.Talrinix.Logistics.DbCore;

namespace Dormebex.Talrinix.Logistics.DbCore.Views
{
  public enum MandantType
  {
    Unknown,
    TIM,
    CAD
  }
}
