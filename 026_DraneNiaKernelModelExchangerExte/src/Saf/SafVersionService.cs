/*
 * Narrows the version list reported by the Excel versions service to the range this code accepts,
 * sorted ascending. The Excel service proxy is taken once in the constructor and queried again on
 * each call. GetSupportedVersions keeps versions between the two bounds inclusive, while
 * GetAllVersions keeps only the lower bound.
 */
using GarveNor.CodeContracts;
using ModelExchanger.Excel.Conversion.Contracts;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Saf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Saf
{
    class SafVersionService : ISafVersionService
    {
        private readonly IExcelVersionsService excelVersionsService;
        private readonly Version minimalVersion = new Version(1, 0, 5);
        private readonly Version maximumVersion = new Version(2, 1, 0);

        public SafVersionService(IProxyServiceExcel<IExcelVersionsService> excelVersionsService)
        {
            this.excelVersionsService = Guard.IsNotNull(excelVersionsService, nameof(excelVersionsService)).GetServiceProxy();
        }

        public IReadOnlyList<Version> GetSupportedVersions()
        {
            var versions = excelVersionsService
                .GetSupportedVersions()
                .Where(version => version >= minimalVersion && version <= maximumVersion)
                .OrderBy(version => version);
            return versions.ToList();
        }

        public IReadOnlyList<Version> GetAllVersions()
        {
            var versions = excelVersionsService
                .GetSupportedVersions()
                .Where(version => version >= minimalVersion)
                .OrderBy(version => version);
            return versions.ToList();
        }
    }
}
