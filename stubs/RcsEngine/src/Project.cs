// Stand-in for the RCS engine's single check project (CI.Concrete.SingleCheckProject): the project that holds the
// concrete sections, their load extremes, the setup and the results. Not the real engine.
using System;
using System.Collections.Generic;
using System.Linq;
using CI.DataModel;
using CI.Geometry3D;
using CI.StructModel;
using CI.Results.Checks;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.ServicePoint;

namespace CI
{
  public enum CountryCode { ECEN }
}

namespace CI.Analysis
{
  public enum CombinationType
  {
    Uls_Fundamental, Uls_Accidental, Sls_Characteristic, Sls_Frequent, Sls_QuasiPermanent, Sls_Undefined, Fsl_Max, Fsl_Min,
    CharacteristicCombination_Eurocode, DesignCombinationXF_Eurocode, DesignCombined_ConcreteFractile_Eurocode, DesignCombination_ConcreteFractile_Eurocode, DesignCombined_YieldBoundary_Eurocode, DesignCombination_YieldBoundary_Eurocode, QuasiPermanentCombination_Eurocode, RareCombination_Eurocode, FrequentCombination_Eurocode, AccidentalCombination_Eurocode, ActionsAtSLS_Eurocode, ActionsAtULS_Eurocode, General_SLS_CZ, General_ULS_Eurocode, SeismicCombination_Limit_SLS_CZ, Frequent_SLS_CZ, ULS_Dilatation_CZ, ULS_Fundamental_CZ, ULS_Seismic_10_CZ, ULS_Seismic_11_CZ, ULS_Special_CZ, ULS_Transient_CZ,
  }

  public enum LoadType
  {
    Undefined, Main_Permanent, Variable, Init_Curvilinear_Beginning, Init_Curvilinear_Ending, SecondOrderEffect, Imperfection,
    Init_Prestress, Init_Prestress_Stress, Init_Css_Effect, Prestress_Primary, Prestress_Secondary,
    ACCIDENTAL, SEISMIC, INDUCED_RESTRAINED, INDUCED_UNRESTRAINED,
    PERMANENT = Main_Permanent, VARIABLE = Variable,
  }

  public enum LoadDistribution { Undefined }
}

namespace CI.Common
{
  public partial class InternalForce
  {
    public double N { get; set; }
    public double Qy { get; set; }
    public double Qz { get; set; }
    public double Mx { get; set; }
    public double My { get; set; }
    public double Mz { get; set; }
  }

  public partial class PlaneDeformation
  {
    public double EpsX { get; set; }
    public double EpsY { get; set; }
    public double EpsZ { get; set; }
  }

  public partial class InternalStress
  {
    public double X { get; set; }
  }
}

namespace GALVENO.Services.Concrete.ServicePoint
{
  public partial interface ISingleCheckSection : IModelItem
  {
  }

  public partial interface ISectionBase
  {
    IList<ISectionExtremeBase> SectionExtremes { get; }
  }

  public partial interface ISectionExtremeBase
  {
    ISectionBase Section { get; }
  }
}

namespace CI.Concrete.SingleCheckProject
{
  using CI.Analysis;

  /// <summary>A load of a section extreme: its impulse (internal forces, a deformation or a stress) for a combination and a time.</summary>
  public partial class InputLoad
  {
    public LoadType LoadType { get; set; }
    public CombinationType CombiType { get; set; }
    public double Time { get; set; }
    public object LoadImpulse { get; set; }

    public static InputLoad CreateInputLoad(LoadType loadType, CombinationType combiType, double time)
    {
      return new InputLoad { LoadType = loadType, CombiType = combiType, Time = time, LoadImpulse = new CI.Common.InternalForce() };
    }
  }

  /// <summary>A load that acts on some components of the section only.</summary>
  public partial class InputLoadInComponent : InputLoad
  {
    public LoadDistribution LoadDistribution { get; set; }
    public ElementBase[] Components { get; set; }
  }

  /// <summary>The loads of a standard section extreme and which kinds of combination are checked.</summary>
  public partial class InputLoads
  {
    public InputLoads()
    {
      Loads = new List<InputLoad>();
    }

    public bool UseFundamental { get; set; }
    public bool UseAccidental { get; set; }
    public bool UseFatigue { get; set; }
    public bool UseCharacteristic { get; set; }
    public bool UseFrequent { get; set; }
    public bool UseQuasiPermanent { get; set; }
    public bool UsePermanentULS { get; set; }
    public bool UsePermanentSLS { get; set; }
    public IList<InputLoad> Loads { get; private set; }
  }

  public partial class InputLoadsStagedSectionExtreme
  {
    public InputLoadsStagedSectionExtreme()
    {
      Loads = new List<InputLoad>();
    }

    public bool UseFundamental { get; set; }
    public bool UseAccidental { get; set; }
    public bool UseFatigue { get; set; }
    public bool UseCharacteristic { get; set; }
    public bool UseFrequent { get; set; }
    public bool UseQuasiPermanent { get; set; }
    public IList<InputLoad> Loads { get; private set; }
  }

  public abstract partial class SectionExtreme : ElementBase, ISectionExtremeBase
  {
    public ISectionBase Section { get; internal set; }

    /// <summary>The loads of the extreme, whichever kind of section it belongs to.</summary>
    public abstract IList<InputLoad> Loads { get; }

    /// <summary>Whether the combinations of the kind are checked in this extreme.</summary>
    public abstract bool Uses(CombinationType combiType);
  }

  public partial class StandardSectionExtreme : SectionExtreme
  {
    public StandardSectionExtreme()
    {
      LoadingInSection = new InputLoads();
    }

    public InputLoads LoadingInSection { get; private set; }

    public override IList<InputLoad> Loads
    {
      get { return LoadingInSection.Loads; }
    }

    public override bool Uses(CombinationType combiType)
    {
      var l = LoadingInSection;
      return Use(combiType, l.UseFundamental, l.UseAccidental, l.UseFatigue, l.UseCharacteristic, l.UseFrequent, l.UseQuasiPermanent);
    }

    internal static bool Use(CombinationType combiType, bool fundamental, bool accidental, bool fatigue, bool characteristic, bool frequent, bool quasiPermanent)
    {
      switch (combiType)
      {
        case CombinationType.Uls_Fundamental: return fundamental;
        case CombinationType.Uls_Accidental: return accidental;
        case CombinationType.Fsl_Max:
        case CombinationType.Fsl_Min: return fatigue;
        case CombinationType.Sls_Characteristic: return characteristic;
        case CombinationType.Sls_Frequent: return frequent;
        case CombinationType.Sls_QuasiPermanent: return quasiPermanent;
        default: return false;
      }
    }
  }

  public partial class StagedSectionExtreme : SectionExtreme
  {
    public StagedSectionExtreme()
    {
      LoadingInSection = new InputLoadsStagedSectionExtreme();
    }

    public double Time { get; set; }

    public InputLoadsStagedSectionExtreme LoadingInSection { get; private set; }

    public override IList<InputLoad> Loads
    {
      get { return LoadingInSection.Loads; }
    }

    public override bool Uses(CombinationType combiType)
    {
      var l = LoadingInSection;
      return StandardSectionExtreme.Use(combiType, l.UseFundamental, l.UseAccidental, l.UseFatigue, l.UseCharacteristic, l.UseFrequent, l.UseQuasiPermanent);
    }
  }

  /// <summary>A checked section of a check member: its reinforced section and its extremes.</summary>
  public abstract partial class SectionBase : ElementBase, ISingleCheckSection, ISectionBase
  {
    protected SectionBase()
    {
      SectionExtremes = new List<ISectionExtremeBase>();
    }

    public string Description { get; set; }
    public CI.StructModel.Structure.ICheckMember CheckMember { get; set; }
    public IReinforcedSection ReinfSection { get; set; }
    public IList<ISectionExtremeBase> SectionExtremes { get; private set; }

    protected abstract SectionExtreme NewExtreme();

    public ISectionExtremeBase CreateSectionExtreme()
    {
      var extreme = NewExtreme();
      extreme.Id = SectionExtremes.Count + 1;
      extreme.Section = this;
      SectionExtremes.Add(extreme);
      return extreme;
    }
  }

  public partial class StandardSection : SectionBase
  {
    protected override SectionExtreme NewExtreme()
    {
      return new StandardSectionExtreme();
    }
  }

  public partial class StagedSection : SectionBase
  {
    protected override SectionExtreme NewExtreme()
    {
      return new StagedSectionExtreme();
    }
  }

  /// <summary>The sections chosen for a run.</summary>
  public partial class SectionSelection
  {
    public SectionSelection(IEnumerable<ISingleCheckSection> sections)
    {
      Sections = sections.ToList();
    }

    public IList<ISingleCheckSection> Sections { get; private set; }

    public int ExtremesCount
    {
      get { return Sections.OfType<ISectionBase>().Sum(s => s.SectionExtremes.Count); }
    }
  }

  /// <summary>Brings sections up to date with the project: each extreme knows its section, and the results of sections that changed are dropped.</summary>
  public static partial class SectionUpdater
  {
    public static void UpdateSections(SingleCheckProject project, SectionSelection selection, object progress = null)
    {
      foreach (var section in selection.Sections.OfType<SectionBase>())
      {
        foreach (SectionExtreme extreme in section.SectionExtremes)
        {
          extreme.Section = section;
          project.ProjectResults.Remove(extreme);
        }
      }
    }
  }

  /// <summary>The structural model the open model is converted into: the project's own containers.</summary>
  public partial class CssFake : IStructuralModel
  {
    private readonly StructuralModel model;

    public CssFake(SingleCheckProject project)
    {
      model = new StructuralModel(project.ContainerStorage);
    }

    public IContainerStorage ContainerStorage
    {
      get { return model.ContainerStorage; }
    }

    public IGeomItemFactory GeomItemFactory
    {
      get { return model.GeomItemFactory; }
    }

    public ICheckStructMemberFactory CheckStructMemberFactory
    {
      get { return model.CheckStructMemberFactory; }
    }

    public void Commit()
    {
      model.Commit();
    }
  }

  /// <summary>A project of concrete sections checked one by one.</summary>
  public partial class SingleCheckProject
  {
    private SingleCheckProject(CountryCode countryCode)
    {
      CountryCode = countryCode;
      ContainerStorage = new ContainerStorage();
      ConcreteSetup = new GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2();
      ProjectResults = new ProjectResults();
    }

    public CountryCode CountryCode { get; private set; }
    public IContainerStorage ContainerStorage { get; private set; }
    public GALVENO.Services.Setup.ICalculationSetup ConcreteSetup { get; private set; }
    public ProjectResults ProjectResults { get; private set; }
    public bool IsInitialized { get; private set; }

    public IEnumerable<ISingleCheckSection> Sections
    {
      get { return ContainerStorage.GetContainer<ISingleCheckSection>().GetElements().Values; }
    }

    /// <summary>The project data converted into the project, else empty data.</summary>
    public CI.ProjectData.ProjectData ProjectData
    {
      get { return ContainerStorage.GetContainer<CI.ProjectData.ProjectData>().GetElements().Values.FirstOrDefault() ?? new CI.ProjectData.ProjectData(); }
    }

    public CI.ProjectData.ProjectDataConcreteEc2 ProjectDataConcrete
    {
      get { return ContainerStorage.GetContainer<CI.ProjectData.ProjectDataConcreteEc2>().GetElements().Values.FirstOrDefault() ?? new CI.ProjectData.ProjectDataConcreteEc2(); }
    }

    public static SingleCheckProject CreateEmptyProject(CountryCode countryCode, bool withDefaults)
    {
      return new SingleCheckProject(countryCode);
    }

    public void Initialize(bool withDefaults, object progress, bool updateResults, bool readOnly)
    {
      IsInitialized = true;
    }

    public void Close()
    {
      ProjectResults.Clear();
      IsInitialized = false;
    }
  }
}

namespace CI.ProjectData
{
  public partial class ProjectDataConcreteEc2
  {
  }
}
