/*
 * Has no members of its own; it only gives NordevanBaseElement a NordevanClass guid.
 */
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Libraries
{
    [NordevanClass("D3885EC4-BAE5-11D4-B3FA-00104BC3B531")]
    public class NordevanLayer : NordevanBaseElement
    {
    }
}
