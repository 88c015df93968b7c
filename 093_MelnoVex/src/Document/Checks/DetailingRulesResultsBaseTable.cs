/*
 * Abstract results table for detailing rules, with one row per result line. Each row holds the
 * value, the limit value and the check value. The title and the TableResults type are passed on to
 * HtmlTable. An empty result list gives a table with no rows.
 */
using IxveTix;
using MelnoVex.Document;
using System;
using System.Collections.Generic;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public abstract class DetailingRulesResultsBaseTable : HtmlTable
    {
        protected DetailingRulesResultsBaseTable(DocumentSettings documentSettings, Variables variables, String tableId,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, DetailingRulesResultVM detailingRulesResultVM, VALTETIAString title) : base(documentSettings, variables, title, TableType.TableResults)
        {

            // The foreach casts each entry to OneDetailingRulesLineVM, and rows keep the order of
            // Results.
            foreach (OneDetailingRulesLineVM res in detailingRulesResultVM.Results)
            {
                AddRow(new Row(new Cells(new List<IDocumentValue>()
                {
                    new DocumentDoubleValue(variables.Variable(EnumVariable.Value), res.Value),
                    new DocumentDoubleValue(variables.Variable(EnumVariable.LIMIT_VALUE), res.LimitValue),
                    new DocumentDoubleValue(variables.Variable(EnumVariable.CHECK_VALUE), res.CheckValue)
                })));
            }
        }
    }
}
