/*
 * Creates a new structural point connection at given coordinates and adds it to the analysis
 * model. Each node gets a fresh Guid and a name from the naming service. Passing the same
 * NamingCounter on every call keeps names unique within one run.
 */
using System;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using Point = Infrastructure.Geometry.Point;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    internal sealed class StructuralPointConnectionService : IStructuralPointConnectionService
    {
        private readonly IStructuralPointConnectionNamingCounterService namingService;
        private readonly IAnalysisModelService modelService;

        public StructuralPointConnectionService(IStructuralPointConnectionNamingCounterService namingService, IProxyServiceAdm<IAnalysisModelService> modelService)
        {
            // The model service is taken from the proxy once, here, and reused for every node that
            // is created.
            this.modelService = modelService.GetServiceProxy();
            this.namingService = namingService;
        }

        public StructuralPointConnection Create(AnalysisModel analysisModel, Point coordinates, NamingCounter namingCounter)
        {
            // Each call asks the naming service for a name from the shared counter, so two created
            // points get different names.
            var newPoint = new StructuralPointConnection(Guid.NewGuid(), namingService.GetName(namingCounter), coordinates.X, coordinates.Y, coordinates.Z);
            modelService.AddItemToModel(analysisModel, newPoint);
            return newPoint;
        }
    }
}
