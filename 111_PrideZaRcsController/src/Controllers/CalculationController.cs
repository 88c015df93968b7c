/*
 * Runs the reinforced-concrete section checks of one single-check project. The constructor builds
 * a section-model cache, a factory that creates models from the project's concrete setup and
 * stores them in that cache, and a calculator manager built from the project's setup, data and
 * that factory. Calculate picks the sections to check from the project's container storage, resets
 * a shared status object, updates those sections and runs the Ec2 calculation service to
 * completion. Dispose clears the cache and drops the factory and manager.
 */
using CI;
using CI.Common.CalculationControl;
using CI.Concrete.Calculations;
using CI.Concrete.SingleCheckProject;
using CI.Results.Checks;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete.Ec2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrideZa.RcsController.Controllers
{
    internal class CalculationController : IDisposable
    {
        CI.Concrete.SingleCheckProject.SingleCheckProject project;
        ReinforcedSectModelCache modelCache;
        IReinforcedSectModelFactory modelFactory;
        CalculatorManager calculatorManager;


        // IDisposable Members
        private bool disposed = false;

        /// <summary>
        /// Created on the first Calculate and reused by every later run; each run resets it first.
        /// </summary>
        Lazy<CalulationStatusImpl> lazycalcStatus = new Lazy<CalulationStatusImpl>();

        public CalculationController(CI.Concrete.SingleCheckProject.SingleCheckProject project)
		{
            this.project = project;

            this.modelCache = new ReinforcedSectModelCache();
            // The factory gets the cache, so models it builds are kept in modelCache and released
            // when Dispose clears it.
            this.modelFactory = new ReinforcedSectModelFactory(new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(this.project.ConcreteSetup), this.modelCache);
            this.calculatorManager = new CalculatorManager(this.project.ConcreteSetup, this.project.ProjectDataConcrete, this.project.ProjectData, this.modelFactory);

        }

       /// <summary>
       /// A null list selects every section; otherwise only sections whose Id is in the list are
       /// kept, so unknown ids are ignored and an empty list selects nothing. It returns true
       /// whenever the run ends without an exception.
       /// </summary>
       public bool Calculate(List<int> sections)
       {
           var containerStorage = project.ContainerStorage;

           var sectionContainer = containerStorage.GetContainer<GALVENO.Services.Concrete.ServicePoint.ISingleCheckSection>();
           SectionSelection secSelection = null;
           if (sections == null)
           {
               secSelection = new SectionSelection(sectionContainer.GetElements().Values);
           }
           else
           {
               secSelection = new SectionSelection(sectionContainer.GetElements().Values.Where(it => sections.Contains(it.Id)));
           }

           CalulationStatusImpl calcStatus = lazycalcStatus.Value;
           calcStatus.Reset();
           // Progress is counted in extremes of the selection, not in sections.
           calcStatus.Total = secSelection.ExtremesCount;
           calcStatus.Tag = null;

           calcStatus.CalculationChanged += CalculationChanged;

           GALVENO.Services.Concrete.IConcSectionCalcService service = new GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.CalculationControllerEc2();
           // Sections are updated before the run so the service calculates on current section
           // data.
           CI.Concrete.SingleCheckProject.SectionUpdater.UpdateSections(this.project, secSelection);
           // Wait blocks the caller until the run finishes, and results go into the project's
           // ProjectResults.
           service.Run(calcStatus, calculatorManager, secSelection, project.ProjectResults).Wait();


           return true;
       }

        /// <summary>
        /// The handler is empty, so progress events have no effect here.
        /// </summary>
        private void CalculationChanged(object sender, CI.ServiceTypes.CalculationControl.CalculationStatus statusWhenOccured, CI.ServiceTypes.CalculationControl.ICalculationStatus status, object calculatedItem)
        {
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag turns repeated calls into no-ops.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // The cache is cleared before the references are dropped, so cached models are
                    // released even if something else still holds the cache.
                    if (modelCache != null)
                        modelCache.Clear();
                    modelCache = null;
                    modelFactory = null;
                    calculatorManager = null;
                }

                this.disposed = true;
            }
        }
    }
}
