/*
 * Supplies two code-specific variants of the ReinfSectModelTestCreator base. Each variant fills
 * the base's creation hooks with one code's concrete setup, member-data diagram parameters,
 * material factory, section-model factory and materials. The hooks share state through base
 * fields. CreateReinforcedSectModelFactory reads conSetup, and the material hooks read matFactory,
 * so CreateConcreteSetup and CreateMaterialFactory must run before them. Materials are picked by
 * their index in the factory's list, and both variants give concrete a paraboloid diagram.
 */
using System.Collections.Generic;
using GALVENO.Geometry2D;
using GALVENO.GiCL2D;
using GALVENO.Services.Concrete;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.SectionModel.SIA;
using GALVENO.Services.MemberData;
using GALVENO.Services.MemberData.Concrete;
using GALVENO.Services.MemberData.Concrete.SIA;
using GALVENO.Services.Setup.Concrete;
using GALVENO.Services.Setup.Concrete.SIA;
using GALVENO.StructModel.Libraries.CrossSection;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.SIA;

using GALVENO.Services.Concrete.SectionModel.Ec2;
using GALVENO.Services.MemberData.Concrete.Ec2;
using GALVENO.Services.Setup.Concrete.Ec2;
using GALVENO.StructModel.Libraries.Material.ECEN;


namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class ReinfSectModelTestCreatorSIA : ReinfSectModelTestCreator
    {
        public ReinfSectModelTestCreatorSIA() : base() { }
        protected override void CreateConcreteSetup()
        {
            this.conSetup = new ConcSetupSIA();
        }
        /// <summary>
        /// Member data is created fresh, and the diagram parameters get the fixed time 2.4192E+6
        /// whatever timeAxisList and time are passed, so every SIA test starts from the same
        /// parameters.
        /// </summary>
        protected override void CreateMatDiagramConcreteParam(IList<ITimeAxis> timeAxisList, double time = 2.4192e+6)
        {
            ConcreteMemberDataSIA concreteMemberDataSIA = new ConcreteMemberDataSIA();
            this.matDiagramConcreteParam = new MatDiagramConcreteParam(concreteMemberDataSIA, 0, 2.4192E+6, null, null, null, 0,0, SectionModel.TypeOfAnchorageZoneData.AlllwaysComputing);
        }
        protected override void CreateMaterialFactory()
        {
            this.matFactory = new MaterialFactorySIA(null);
        }

        protected override void CreateReinforcedSectModelFactory()
        {
            // The model-creator factory takes conSetup as it is at this moment, so
            // CreateConcreteSetup must already have run; the section-model factory then wraps that
            // model-creator factory.
            ModelCreatorFactorySIA modelCreatorFactorySIA = new ModelCreatorFactorySIA(this.conSetup);
            this.modelFactory = new ReinforcedSectModelFactory(modelCreatorFactorySIA);
        }

        protected override void CreateAndSetConcreteMaterial(int orderInCode)
        {
            // The material at index orderInCode must implement IMatConcreteSIA; otherwise the as
            // cast yields null and setting DiagramType throws a NullReferenceException.
            this.matConc = this.matFactory.CreateMatConcrete(orderInCode) as IMatConcrete;
            IMatConcreteSIA matSIA = this.matConc as IMatConcreteSIA;
            matSIA.DiagramType = ConcDiagramType.Paraboloid;
        }
        protected override void CreateAndSetResinforcementSteel(int orderInCode)
        {
            // The as cast leaves matReinf null when the factory's result is not an
            // IMatReinforcement, and unlike the EC2 variant no diagram type is set here.
            this.matReinf = this.matFactory.CreateMatReinforcement(orderInCode) as IMatReinforcement;
        }
        protected override void CreateAndSetResinforcementPrestress(int orderInCode)
        {
            this.matPress = this.matFactory.CreateMatPrestressSteel(orderInCode) as IMatPrestressSteel;
        }
    }
    //
    #region Base class for EC2
    /// <summary>
    /// Base class for tests ReinfSectModel for EC2.
    /// </summary>
    public class ReinfSectModelTestCreatorEC2 : ReinfSectModelTestCreator
    {
        public ReinfSectModelTestCreatorEC2() : base() { }

        protected override void CreateConcreteSetup()
        {
            this.conSetup = new ConcSetupEc2();
        }
        /// <summary>
        /// Set material concrete param.
        /// </summary>
        /// <param name="timeAxisList">Default null or TestData for timeAxisList. It doesn't matter for tests.</param>
        protected override void CreateMatDiagramConcreteParam(IList<ITimeAxis> timeAxisList, double time)
        {
            ConcreteMemberDataEc2 concreteMemberDataEc2 = new ConcreteMemberDataEc2();
            // A null list leaves the member data with its own default time axis list; only a
            // supplied list replaces it.
            if (timeAxisList != null)
            {
                concreteMemberDataEc2.TimeAxisList = timeAxisList;
            }
            // The time argument is passed through unchanged, so each caller chooses the time used
            // for the diagram parameters.
            this.matDiagramConcreteParam = new MatDiagramConcreteParam(concreteMemberDataEc2, 0, time, null, null, null, 0, 0, SectionModel.TypeOfAnchorageZoneData.AlllwaysComputing);
        }
        protected override void CreateMaterialFactory()
        {
            this.matFactory = new MaterialFactoryECEN(null);
        }
        protected override void CreateReinforcedSectModelFactory()
        {
            // The ECEN model-creator factory is built from conSetup, so the same order rule as in
            // the SIA variant applies.
            ModelCreatorFactoryECEN modelFactoryEC2 = new ModelCreatorFactoryECEN(this.conSetup);
            this.modelFactory = new ReinforcedSectModelFactory(modelFactoryEC2);
        }
        protected override void CreateAndSetConcreteMaterial(int orderInCode)
        {
            // The material at index orderInCode must implement IMatConcreteECEN, or setting
            // DiagramType on the null cast result throws.
            this.matConc = this.matFactory.CreateMatConcrete(orderInCode) as IMatConcrete;
            IMatConcreteECEN matEC = this.matConc as IMatConcreteECEN;
            matEC.DiagramType = ConcDiagramType.Paraboloid;
        }
        protected override void CreateAndSetResinforcementSteel(int orderInCode)
        {
            // The factory result must be the concrete MatReinforcementECEN class, because the cast
            // on the next line is dereferenced directly before the steel is switched to a
            // plastic-plateau diagram.
            this.matReinf = this.matFactory.CreateMatReinforcement(orderInCode) as IMatReinforcement;
            (this.matReinf as MatReinforcementECEN).DiagramType = ReinfDiagramType.PlasticPlateau;
        }
        protected override void CreateAndSetResinforcementPrestress(int orderInCode)
        {
            this.matPress = this.matFactory.CreateMatPrestressSteel(orderInCode) as IMatPrestressSteel;
        }
    }
    #endregion
}
