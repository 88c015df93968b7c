/*
 * Declares building the output data an application reports: one for a successful start with its
 * view state, and one carrying the exception that kept it from starting.
 */
using System;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.AppInOut;

namespace DraneNia.Kernel.Common.Contracts.Application
{
    public interface IApplicationStateExporter<TData> where TData : ApplicationOutputJsonBase, new()
    {
        TData PrepareOkState(ApplicationViewState viewState);

        TData PrepareNotStartedState(Exception exception);
    }
}
