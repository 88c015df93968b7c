/*
 * Tracks result export progress as element counts and percentages and reports them through
 * ProgressAction. PrepareDefault must run first: it resets the counters and sets the total from
 * the element types that the export selection reports. AddOneFinished then advances the count and
 * reports only every ProgressAfterHits elements. FinishProgress and ProgressResultsExportError
 * each report a final 100 percent state.
 */
using System;
using GarveNor.CodeContracts;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Results;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Export
{
    public class ResultProgressMaker : IResultProgressMaker
    {
        private readonly IExportSelectionExtensions exportSelectionExtensions;
        /// <summary>
        /// Holds the running counters; PrepareDefault replaces it, and each report passes
        /// ResultProgressPayload.DeepCopy of it to the callback.
        /// </summary>
        private ResultProgressPayload data = new ResultProgressPayload();

        // ReSharper disable once UnusedMember.Global
        public long ProgressAfterHits { get; set; } = 5;

        // ReSharper disable once UnusedMember.Global
        public ResultProgressMaker(IExportSelectionExtensions exportSelectionExtensions)
        {
            this.exportSelectionExtensions = Guard.IsNotNull(exportSelectionExtensions, nameof(exportSelectionExtensions));
        }

        // ReSharper disable once UnusedMember.Global
        public Action<ResultProgressPayload> ProgressAction { get; set; }

        // ReSharper disable once UnusedMember.Global
        public void PrepareDefault(ExportSetting setting, Func<Type, long> elementCountFunc, Type nordevanStructuralPointConnection,
                                   Type nordevanStructuralCurveMember, Type nordevanStructuralCurveMemberRib)
        {
            CheckInput(setting, elementCountFunc);

            // Starting from a new payload resets the counts from any earlier run.
            data = new ResultProgressPayload();
            // The total is the sum of elementCountFunc over the selected types; for example, 10
            // point connections, 20 curve members and 5 ribs give ElementSelected 35.
            foreach (var type in this.exportSelectionExtensions.GetZeroDExportTypes(setting.Results, nordevanStructuralPointConnection))
                data.ElementSelected += elementCountFunc.Invoke(type);

            foreach (var type in this.exportSelectionExtensions.GetOneDExportTypes(setting.Results, nordevanStructuralCurveMember, nordevanStructuralCurveMemberRib))
                data.ElementSelected += elementCountFunc.Invoke(type);
        }

        // ReSharper disable once UnusedMember.Global
        public void AddOneFinished()
        {
            data.ElementCalculated++;
            data.ElementNotCalculated = data.ElementSelected - data.ElementCalculated;
            // More finishes than selected elements would make the remainder negative, so it is
            // held at 0.
            if (data.ElementNotCalculated < 0)
                data.ElementNotCalculated = 0;

            CalculatePercentages();
            // With the default of 5, reports go out after elements 5, 10, 15 and so on; other
            // calls only update the counters.
            if (data.ElementCalculated % ProgressAfterHits == 0)
                ProgressAction?.Invoke(ResultProgressPayload.DeepCopy(data));
        }

        public void ProgressResultsExportError(Exception managed, string native)
        {
            data = data ?? new ResultProgressPayload();
            // An error forces a completed 100/0 state and attaches the exception text, but leaves
            // the element counts unchanged.
            data.CalculatedPercentage = 100;
            data.NotCalculatedPercentage = 0;
            data.Message = $"Exception:{Environment.NewLine} {managed}";
            ProgressAction?.Invoke(ResultProgressPayload.DeepCopy(data));
        }

        public void FinishProgress()
        {
            data = data ?? new ResultProgressPayload();
            // Finishing marks every selected element as calculated, which also covers a final
            // count that is not a multiple of ProgressAfterHits.
            data.ElementCalculated = data.ElementSelected;
            data.ElementNotCalculated = 0;
            CalculatePercentages();
            ProgressAction?.Invoke(ResultProgressPayload.DeepCopy(data));
        }

        private static void CheckInput(ExportSetting setting, Func<Type, long> elementCountFunc)
        {
            Guard.IsNotNull(setting, nameof(setting));
            Guard.IsNotNull(elementCountFunc, nameof(elementCountFunc));
        }

        private void CalculatePercentages()
        {
            // Handles zero selected elements without dividing by zero, and reports 100/0 whenever
            // nothing is left.
            if (data.ElementSelected == 0 || data.ElementNotCalculated <= 0)
            {
                data.CalculatedPercentage = 100;
                data.NotCalculatedPercentage = 0;
                return;
            }

            // The casts truncate; for example, 10 of 35 calculated gives 28 percent and 25 left
            // gives 71 percent, so the two values can sum to less than 100.
            data.CalculatedPercentage = (long)(100d * ((double)data.ElementCalculated / data.ElementSelected));
            data.NotCalculatedPercentage = (long)(100d * ((double)data.ElementNotCalculated / data.ElementSelected));
        }
    }
}
