/*
 * Derives from a list, so a JSON array of resources deserializes straight into it.
 */
using System.Collections.Generic;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    public class ResponseResourcesByCriterionDto : List<ResourceByCriterionDto>
    {
    }
}
