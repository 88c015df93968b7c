/*
 * Builds concrete cross sections with bars, stirrups and tendons for tests, and can turn them into
 * section models. Each public Get method first runs BuildFactoriesAndMaterial. That method calls
 * the abstract hooks a derived class supplies, creates the cross section factory and a fresh empty
 * ReinfSection, and stores them in fields. A BuildCss method then assigns the geometry, and Set
 * methods add reinforcement, all writing into the shared newReinfSection field. The Model variants
 * pass that section and matDiagramConcreteParam to modelFactory.GetModel. Because every Get call
 * rebuilds these fields, the properties reflect only the latest build.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using CI.Analysis;
using CI.DataModel;
using CI.Geometry2D;
using CI.Geometry2D.Characteristics;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.ServicesCommon;
using CI.StructModel.Libraries.CrossSection;
using CI.StructModel.Libraries.Material;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
  /// <summary>
  /// Creator of reinforced sections and section models for tests.
  /// </summary>
  public abstract class ReinfSectModelTestCreator
  {
    /// <summary>
    /// Nothing in this class assigns conSetup; CreateConcreteSetup is the first hook in each build
    /// and the place where a derived class can set it before anything else runs.
    /// </summary>
    protected ICalculationSetup conSetup;
    /// <summary>
    /// Must be set by CreateMaterialFactory before CreateCrossSectionFactory runs, because
    /// CssFactory receives it in its constructor. BuildCssShapeT04Phased also reads it directly to
    /// create a second concrete material.
    /// </summary>
    protected IMaterialFactory matFactory;
    /// <summary>
    /// Concrete used by most BuildCss methods, read either as matConc or through MatConc. It comes
    /// from CreateAndSetConcreteMaterial, which runs before CreateCrossSection and before any
    /// geometry is built.
    /// </summary>
    protected IMatConcrete matConc;
    /// <summary>
    /// Steel passed to every bar, layer, template and stirrup creator in this class. It is read
    /// after CreateAndSetResinforcementSteel in each build.
    /// </summary>
    protected IMatReinforcement matReinf;
    /// <summary>
    /// Has no public property. SetPrestressToRectangle01 writes its Area, so any tendon added later
    /// to the same object in the same build sees that area.
    /// </summary>
    protected IMatPrestressSteel matPress;
    /// <summary>
    /// Default CssFactory built over matFactory; a derived class can replace it by overriding
    /// CreateCrossSectionFactory.
    /// </summary>
    protected ICssFactory myCssFactory;
    /// <summary>
    /// The section under construction. CreateCrossSection replaces it with a new ReinfSection on
    /// every BuildFactoriesAndMaterial call. A section returned by an earlier Get call therefore
    /// keeps its contents, and later builds never touch it.
    /// </summary>
    protected IReinforcedSection newReinfSection;
    /// <summary>
    /// Read by every Model method but never assigned here; if CreateReinforcedSectModelFactory
    /// leaves it null, those calls throw a NullReferenceException.
    /// </summary>
    protected IReinforcedSectModelFactory modelFactory;
    /// <summary>
    /// Passed unchanged as the third argument of every GetModel call in this class. It is produced
    /// by CreateMatDiagramConcreteParam from the time axis list and time given to the build.
    /// </summary>
    protected IMatDiagramConcreteParam matDiagramConcreteParam;



    // Properties -------------------------------------------------------------

    public ICalculationSetup ConSetup { get { return conSetup; } }
    /// <summary>
    /// Read-only views of the fields. They hold null until Initialize or a Get method has run, and
    /// after that they show the objects of the most recent build only.
    /// </summary>
    public IMaterialFactory MatFactory { get { return matFactory; } }
    public IMatConcrete MatConc { get { return matConc; } }
    public IMatReinforcement MatReinf { get { return matReinf; } }
    /// <summary>
    /// Exposes the factory that shaped the current section. After a new build it points to a new
    /// CssFactory, because CreateCrossSectionFactory creates one every time.
    /// </summary>
    public ICssFactory MyCssFactory { get { return myCssFactory; } }
    public IReinforcedSection NewReinfSection { get { return newReinfSection; } }
    public IReinforcedSectModelFactory ModelFactory { get { return modelFactory; } }
    public IMatDiagramConcreteParam MatDiagramConcreteParam { get { return matDiagramConcreteParam; } }



    // Public methods ---------------------------------------------------------

    public void Initialize()
    {
      // Runs a full build with the default arguments. The Get methods rebuild on their own, so
      // Initialize is only needed when a test reads the properties without calling a Get method.
      this.BuildFactoriesAndMaterial();
    }
    
    /// <summary>
    /// CssFactory takes matFactory, so this step must follow CreateMaterialFactory in
    /// BuildFactoriesAndMaterial. The second constructor argument is passed as null.
    /// </summary>
    protected virtual void CreateCrossSectionFactory()
    {
      this.myCssFactory = new CssFactory(matFactory, null);
    }

    /// <summary>
    /// Create the cross section.
    /// </summary>
    /// <remarks>
    /// Cross section for the other section is built later.
    /// </remarks>
    protected virtual IReinforcedSection CreateCrossSection()
    {
      // The new section has no CrossSection yet; every caller assigns one afterwards with a
      // BuildCss method, and Set methods must come after that.
      this.newReinfSection = new ReinfSection();
      return newReinfSection;
    }

    /// <summary>
    /// Defaults give concrete 4, steel 4 and prestress 1, each passed to its hook as orderInCode.
    /// The order of steps matters: the material factory precedes the cross section factory that
    /// uses it, and the concrete is set before the section exists. The model factory is created
    /// last. The hook for diagram parameters runs before the concrete of this build is set, so at
    /// that point matConc still holds the previous build's value or null.
    /// </summary>
    protected virtual void BuildFactoriesAndMaterial(IList<ITimeAxis> timeAxisList = null, double time = 2.4192e6, int concreteMat = 4, int reinfMat = 4, int prestressMat = 1)
    {
      // Setup is created first so that every later hook in this build can use it.
      CreateConcreteSetup();

      // timeAxisList and time are passed straight through. Only GetCompositeCrossSectionModel lets
      // a caller pick them; every other Get method uses null and 2.4192e6.
      CreateMatDiagramConcreteParam(timeAxisList, time);

      // Material factory
      CreateMaterialFactory();

      // Cross section factory
      CreateCrossSectionFactory();

      // Sets matConc from the concreteMat index, for example 2 for GetCrazyShape01 and 5 for
      // GetShapeI02.
      CreateAndSetConcreteMaterial(concreteMat);

      // New cross section
      CreateCrossSection();

      // Steel and prestress hooks run after the section is created. Each receives its own index,
      // for example 6 for steel in GetShapeI02 and GetShapeL02.
      CreateAndSetResinforcementSteel(reinfMat);
      CreateAndSetResinforcementPrestress(prestressMat);

      // Created last, after all materials and the empty section exist; the Model methods call it
      // only once geometry and reinforcement are finished.
      CreateReinforcedSectModelFactory();
    }

    /// <summary>
    /// Create rectangle section with default reinforcement and stirrups.
    /// </summary>
    /// <returns>Rectangle section.</returns>
    public IReinforcedSection GetRectangle01()
    {
      // Full rebuild, then a 0.3 by 0.5 rectangle, six longitudinal bars and stirrups, in that
      // order. The stirrup step comes after the bars.
      BuildFactoriesAndMaterial();

      // Geometry must be assigned before any Set call, since the bar creators add to
      // newReinfSection.
      BuildCssRectangle01();
      SetReinfToRectangle01();
      SetStirrupsToRectangle01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Same rectangle as GetRectangle01 but with no bars or stirrups added.
    /// </summary>
    public IReinforcedSection GetOnlyRectangle01()
    {
      BuildFactoriesAndMaterial();

      BuildCssRectangle01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Geometry comes from BuildCssShapeT03 (dimensions 0.450, 0.600, 0.200, 0.160), and nothing is
    /// added to it.
    /// </summary>
    public IReinforcedSection GetOnlyShapeT01()
    {
      BuildFactoriesAndMaterial();

      BuildCssShapeT03();

      return this.newReinfSection;
    }

    /// <summary>
    /// Uses the same BuildCssShapeT03 geometry as GetOnlyShapeT01, then fills it with the T
    /// template of two upper and two lower 16 mm bars.
    /// </summary>
    public IReinforcedSection GetReinfShapeT01()
    {
      BuildFactoriesAndMaterial();

      BuildCssShapeT03();
      SetReinfToShapeTeTemplate03();

      return this.newReinfSection;
    }


    /// <summary>
    /// The web and flange are two components with different concrete, built by
    /// BuildCssShapeT04Phased. Nine bars are added across both components.
    /// </summary>
    public IReinforcedSection GetReinfShapeTPhased()
    {
      BuildFactoriesAndMaterial();

      BuildCssShapeT04Phased();
      SetReinfToShapeTPhasedTemplate();

      return this.newReinfSection;
    }

    /// <summary>
    /// GetReinfShapeTPhased stores its result in newReinfSection, and that field is what reaches
    /// GetModel; its return value is not used.
    /// </summary>
    public IReinforcedSectModel GetReinfShapeTPhasedModel(ReinfSectModelType type)
    {
      GetReinfShapeTPhased();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    public IReinforcedSection GetOnlyShapeI01()
    {
      BuildFactoriesAndMaterial();

      BuildCssShapeI01();

      return this.newReinfSection;
    }

    /// <summary>
    /// L shape from BuildCssShapeL01 with default materials and no reinforcement.
    /// </summary>
    public IReinforcedSection GetOnlyShapeL01()
    {
      BuildFactoriesAndMaterial();

      BuildCssShapeL01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Circle from BuildCssShapeCircle01 with the default concrete 4, whereas GetShapeO01 builds
    /// the same circle with concrete 1.
    /// </summary>
    public IReinforcedSection GetOnlyShapeCircle01()
    {
      BuildFactoriesAndMaterial();

      BuildCssShapeCircle01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Rectangle 01 geometry filled by the two-cut rectangle template with four lower, three upper
    /// and two side bars.
    /// </summary>
    public IReinforcedSection GetRectangleTemplate01()
    {
      BuildFactoriesAndMaterial();

      BuildCssRectangle01();
      SetReinfToRectangleTemplate01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Same geometry and template type as GetRectangleTemplate01; only the bar counts differ, seven
    /// lower and nine upper.
    /// </summary>
    public IReinforcedSection GetRectangleTemplate02()
    {
      BuildFactoriesAndMaterial();

      BuildCssRectangle01();
      SetReinfToRectangleTemplate02();

      return this.newReinfSection;
    }

    /// <summary>
    /// A wider 0.8 by 0.5 rectangle from BuildCssRectangle03 with the four-cut template.
    /// </summary>
    public IReinforcedSection GetRectangleTemplate03()
    {
      BuildFactoriesAndMaterial();

      BuildCssRectangle03();
      SetReinfToRectangleTemplate03();

      return this.newReinfSection;
    }

    /// <summary>
    /// Same 0.8 by 0.5 rectangle as GetRectangleTemplate03 with fewer bars, eleven lower and ten
    /// upper.
    /// </summary>
    public IReinforcedSection GetRectangleTemplate04()
    {
      BuildFactoriesAndMaterial();

      BuildCssRectangle03();
      SetReinfToRectangleTemplate04();

      return this.newReinfSection;
    }

    /// <summary>
    /// Rectangle 01 geometry filled by the column template instead of a beam template.
    /// </summary>
    public IReinforcedSection GetRectangleTemplate05()
    {
      BuildFactoriesAndMaterial();
      
      BuildCssRectangle01();
      SetReinfToRectangleTemplate05();

      return this.newReinfSection;
    }

    /// <summary>
    /// No separate build call is needed, because GetRectangle01 already rebuilds factories,
    /// materials and the section. The tendons are then added to that section.
    /// </summary>
    public IReinforcedSection GetRectangleP01()
    {
      this.GetRectangle01();
      // Sets matPress.Area before adding the two tendons, so both tendons see that area.
      SetPrestressToRectangle01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create model P01 rectangle section with default reinforcement and stirrups.
    /// </summary>
    /// <returns>Rectangle section.</returns>
    public IReinforcedSectModel GetRectangleP01Model(ReinfSectModelType type)
    {
      // Runs the whole chain GetRectangleP01 → GetRectangle01 → BuildFactoriesAndMaterial, then
      // builds the model from the resulting newReinfSection.
      this.GetRectangleP01();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);  
    }

    /// <summary>
    /// Two five-bar layers, one along y = -0.2 and one along y = 0.2, then a stirrup through bars
    /// chosen by ID. The layers must exist before the stirrup step, because the stirrup creator
    /// refers to bars only by their IDs.
    /// </summary>
    public IReinforcedSection GetRectangleStirrAroundBar01()
    {
      this.BuildFactoriesAndMaterial();

      this.BuildCssRectangle01();
      this.SetReinfLayer01();
      this.SetReinfLayer02();
      this.SetStirrupAroundBars();

      return this.newReinfSection;
    }

    /// <summary>
    /// Same two layers as GetRectangleStirrAroundBar01; only the ID list given to the stirrup
    /// differs.
    /// </summary>
    public IReinforcedSection GetRectangleStirrAroundBar02()
    {
      this.BuildFactoriesAndMaterial();

      this.BuildCssRectangle01();
      this.SetReinfLayer01();
      this.SetReinfLayer02();
      this.SetStirrupAroundBars02();

      return this.newReinfSection;
    }

    /// <summary>
    /// Same layers again, with the third stirrup ID list.
    /// </summary>
    public IReinforcedSection GetRectangleStirrAroundBar03()
    {
      this.BuildFactoriesAndMaterial();

      this.BuildCssRectangle01();
      this.SetReinfLayer01();
      this.SetReinfLayer02();
      this.SetStirrupAroundBars03();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create rectangle section with default reinforcement and stirrups.
    /// </summary>
    /// <returns>Rectangle section.</returns>
    public IReinforcedSectModel GetRectangle01Model(ReinfSectModelType type)
    {
      // The section is built with default materials: concrete 4, steel 4, prestress 1.
      GetRectangle01();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create rectangle section with default reinforcement and stirrups.
    /// </summary>
    /// <returns>Rectangle section.</returns>
    public IReinforcedSection GetRectangle02()
    {
      // Rectangle 02 is the same 0.3 by 0.5 size as Rectangle 01, but built as a general polygon
      // with a corner at the origin. Its three bars use coordinates near that corner.
      BuildFactoriesAndMaterial();

      BuildCssRectangle02();
      SetReinfToRectangle02();
      SetStirrupsToRectangle02();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create 02 rectangle section with default reinforcement and stirrups.
    /// </summary>
    /// <returns>Rectangle section.</returns>
    public IReinforcedSectModel GetRectangle02Model(ReinfSectModelType type)
    {
      // Model over Rectangle 02 with its three bars and stirrups.
      GetRectangle02();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create rectangle section with default reinforcement and stirrups.
    /// </summary>
    /// <returns>Rectangle section.</returns>
    public IReinforcedSection GetRectangle03()
    {
      // Combines most of the Rectangle 01 setters in one section. Stirrups are created after the
      // inner and outer bars. SetPrestressToRectangle01 runs before the other tendon setters, so
      // the area it writes to matPress is already in place when they run.
      this.BuildFactoriesAndMaterial();

      // Same 0.3 by 0.5 rectangle as Rectangle 01, so the bar and tendon coordinates of the
      // Rectangle 01 setters apply unchanged.
      this.BuildCssRectangle01();
      this.SetReinfToRectangle01();
      this.SetReinfOutRectangle01();
      this.SetStirrupsToRectangle01();
      this.SetPrestressToRectangle01();
      this.SetPostPrestressToRectangle01();
      this.SetPrestressOutRectangle01();
      // The last step adds a duct at (0, 0) with no tendon material passed.
      this.SetPrestressDuctToRectangle01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create rectangle section with default reinforcement and stirrups.
    /// </summary>
    /// <returns>Rectangle section.</returns>
    public IReinforcedSectModel GetRectangle03Model(ReinfSectModelType type)
    {
      // Model over the combined section of bars, stirrups, tendons and ducts.
      GetRectangle03();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create rectangle section (with opening) with default reinforcement and stirrups.
    /// </summary>
    /// <returns>Rectangle section.</returns>
    public IReinforcedSection GetRectangleWithHole01()
    {
      // The hole is built into the geometry first. The bar setter then reads the resulting outline
      // bounds, so this order is required.
      BuildFactoriesAndMaterial();
      
      BuildCssRectangleWithHole01();
      SetReinfToRectangleWithHole01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create rectangle section (with opening) model.
    /// </summary>
    /// <returns>Rectangle section (with opening) model.</returns>
    public IReinforcedSectModel GetRectangleWithHole01Model(ReinfSectModelType type)
    {
      // Builds the section with a hole and passes it to the model factory.
      GetRectangleWithHole01();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create 'T' section with default reinforcement (like first created 'T' type shape).
    /// </summary>
    /// <returns>'T' section.</returns>
    public IReinforcedSection GetShapeT01()
    {
      // T shape built from an explicit eight-point polygon, with eleven bars whose coordinates use
      // the same frame as those points.
      BuildFactoriesAndMaterial();

      BuildCssShapeT01();
      SetReinfToShapeT01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create 'T' section model.
    /// </summary>
    /// <returns>'T' section model.</returns>
    public IReinforcedSectModel GetShapeT01Model(ReinfSectModelType type)
    {
      // Repeats the three steps of GetShapeT01 inline rather than calling it; the section reaching
      // GetModel is built the same way.
      this.BuildFactoriesAndMaterial();
      this.BuildCssShapeT01();
      this.SetReinfToShapeT01();
      return this.modelFactory.GetModel(type, this.newReinfSection, this.matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create 'T' section model 02.
    /// </summary>
    /// <returns>'T' section.</returns>
    public IReinforcedSection GetShapeT02()
    {
      // CreateShapeT-based T shape with five 12 mm bars.
      BuildFactoriesAndMaterial();
      
      BuildCssShapeT02();
      SetReinfToShapeT02();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create 'T' section model 02 model.
    /// </summary>
    /// <returns>'T' section model 02 model.</returns>
    public IReinforcedSectModel GetShapeT02Model(ReinfSectModelType type)
    {
      // Model over the CreateShapeT-based T section and its five bars.
      this.GetShapeT02();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create non-rectangular section.
    /// </summary>
    /// <returns>A non-rectangular section.</returns>
    public IReinforcedSection GetCrazyShape01()
    {
      // Only the concrete index changes, to 2. The time stays at its default and steel and
      // prestress stay at 4 and 1.
      BuildFactoriesAndMaterial(null, 2.4192e6, 2);
      
      BuildCssCrazyShape01();
      SetReinfToCrazyShape01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create non-rectangular section model.
    /// </summary>
    /// <returns>A non-rectangular section model.</returns>
    public IReinforcedSectModel GetCrazyShape01Model(ReinfSectModelType type)
    {
      // Model over the thirteen-vertex polygon, whose centroid is moved to the origin.
      GetCrazyShape01();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create non-rectangular section 02.
    /// </summary>
    /// <returns>A non-rectangular section.</returns>
    public IReinforcedSection GetCrazyShape02()
    {
      // Default materials. The polygon has an opening and is moved so that its centroid lies at
      // the origin before the bars are added.
      BuildFactoriesAndMaterial();
      
      BuildCssCrazyShape02();
      SetReinfToCrazyShape02();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create non-rectangular section 02 model.
    /// </summary>
    /// <returns>A non-rectangular section model.</returns>
    public IReinforcedSectModel GetCrazyShape02Model(ReinfSectModelType type)
    {
      // Model over the polygon with an opening, whose centroid is moved to the origin.
      GetCrazyShape02();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create non-rectangular composite cross section model.
    /// </summary>
    /// <returns>A non-rectangular section model.</returns>
    public IReinforcedSectModel GetCompositeCrossSectionModel(ReinfSectModelType type, IList<ITimeAxis> timeAxisList = null, double time = 2.4192e6)
    {
      // The only public method that forwards a caller's time axis list and time into
      // CreateMatDiagramConcreteParam.
      BuildFactoriesAndMaterial(timeAxisList, time);

      BuildCompositeBeamTrapezoid();
      SetReinfToCompositeCrossSection();

      // The section is built here directly, with no separate Get method for it.
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create 'I' section with default reinforcement (like first created 'I' type shape).
    /// </summary>
    /// <returns>'I' section.</returns>
    public IReinforcedSection GetShapeI01()
    {
      // Concrete 2 and steel 2; prestress stays at its default of 1.
      BuildFactoriesAndMaterial(null, 2.4192e6, 2, 2);
      BuildCssShapeI01();
      SetReinfToShapeI01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create 'I' section.
    /// </summary>
    /// <returns>'I' section.</returns>
    public IReinforcedSectModel GetShapeI01Model(ReinfSectModelType type)
    {
      GetShapeI01();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create 'I' section 02 with default reinforcement.
    /// </summary>
    /// <returns>'I' section.</returns>
    public IReinforcedSection GetShapeI02()
    {
      BuildFactoriesAndMaterial(null, 2.4192e6, 5, 6);

      BuildCssShapeI02();
      SetReinfToShapeI02();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create 'I' section 02 model.
    /// </summary>
    /// <returns>'I' section model 02.</returns>
    public IReinforcedSectModel GetShapeI02Model(ReinfSectModelType type)
    {
      // Model over the I 02 shape built with concrete 5 and steel 6.
      GetShapeI02();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create 'L' section  with default reinforcement (like first created 'I' type shape).
    /// </summary>
    /// <returns>'L' section.</returns>
    public IReinforcedSection GetShapeL01()
    {
      // Concrete 2 and steel 2, like GetShapeI01.
      BuildFactoriesAndMaterial(null, 2.4192e6, 2, 2);
      BuildCssShapeL01();
      SetReinfToShapeL01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create 'L' section model (like first created 'I' type shape).
    /// </summary>
    /// <returns>'L' section model.</returns>
    public IReinforcedSectModel GetShapeL01Model(ReinfSectModelType type)
    {
      // Model over the L shape built with concrete 2 and steel 2.
      GetShapeL01();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create 'L' section 02.
    /// </summary>
    /// <returns>'L' section.</returns>
    public IReinforcedSection GetShapeL02()
    {
      // Concrete 5 and steel 6 on an L whose third dimension is 0.05 instead of 0.20.
      BuildFactoriesAndMaterial(null, 2.4192e6, 5, 6);
      BuildCssShapeL02();
      SetReinfToShapeL02();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create 'L' section 02 model.
    /// </summary>
    /// <returns>'L' section model 02.</returns>
    public IReinforcedSectModel GetShapeL02Model(ReinfSectModelType type)
    {
      // Model over the L 02 shape.
      GetShapeL02();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create circle 'O' section.
    /// </summary>
    /// <returns>circle 'O' section.</returns>
    public IReinforcedSection GetShapeO01()
    {
      // Only the concrete index changes, to 1.
      BuildFactoriesAndMaterial(null, 2.4192e6, 1);
      BuildCssShapeCircle01();
      SetReinfToShapeO01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create circle 'O' section model.
    /// </summary>
    /// <returns>circle 'O' section model.</returns>
    public IReinforcedSectModel GetShapeO01Model(ReinfSectModelType type)
    {
      // Model over the circle built with concrete 1.
      GetShapeO01();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Create plate section with default reinforcement.
    /// </summary>
    /// <returns>Plate section.</returns>
    public IReinforcedSection GetPlate01()
    {
      // Concrete 3 and steel 3 for the 2.00 by 0.25 plate.
      BuildFactoriesAndMaterial(null, 2.4192e6, 3, 3);
      
      BuildCssPlate01();
      SetReinfToPlate01();

      return this.newReinfSection;
    }

    /// <summary>
    /// Create plate section model.
    /// </summary>
    /// <returns>Plate section model.</returns>
    public IReinforcedSectModel GetPlate01Model(ReinfSectModelType type)
    {
      // Model over the plate and its twenty bars.
      GetPlate01();
      return modelFactory.GetModel(type, newReinfSection, matDiagramConcreteParam, false);
    }

    /// <summary>
    /// Set reinforcement to composite cross section.
    /// </summary>
    private void SetReinfToCompositeCrossSection()
    {
      // The divisors are written as doubles (1000.0) so that 20 / 1000.0 gives 0.020; integer
      // division 20 / 1000 would give 0. The same pattern is used for every diameter in this
      // class.
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);
      // Six 20 mm bars in two columns at x = ±0.05, stacked 0.03 apart at y = -0.222, -0.252 and
      // -0.282.
      layerCreator.AddNewSingleBarLayer(-0.05, -0.222, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.05, -0.222, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-0.05, -0.252, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.05, -0.252, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-0.05, -0.282, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.05, -0.282, 20 / 1000.0, matReinf, newReinfSection, true);

      // Seven 8 mm bars at y = 0.112, spaced 0.15 apart from x = -0.45 to 0.45.
      layerCreator.AddNewSingleBarLayer(-0.45, 0.112, 8 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-0.3, 0.112, 8 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-0.15, 0.112, 8 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.0, 0.112, 8 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.15, 0.112, 8 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.3, 0.112, 8 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.45, 0.112, 8 / 1000.0, matReinf, newReinfSection, true);
    }

    /// <summary>
    /// Set default reinforcement to 'Rectangle 01'.
    /// </summary>
    private void SetReinfToRectangle01()
    {
      // Bars are given by centre x, centre y and diameter, all in metres.
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);
      // Four 20 mm bars on y = -0.202, at x = -0.102, -0.034, 0.034 and 0.102, which is an even
      // 0.068 spacing.
      layerCreator.AddNewSingleBarLayer(-0.102, -0.202, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-0.034, -0.202, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.034, -0.202, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.102, -0.202, 20 / 1000.0, matReinf, newReinfSection, true);
      // Only two 20 mm bars on the opposite side, at the corners x = ±0.102, y = 0.202.
      layerCreator.AddNewSingleBarLayer(-0.102, 0.202, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.102, 0.202, 20 / 1000.0, matReinf, newReinfSection, true);
    }

    private void SetReinfOutRectangle01()
    {
      // Compared with the ±0.102, ±0.202 bars of SetReinfToRectangle01, these lie farther out. x =
      // 0.2 is beyond the 0.15 half width of the 0.3 wide rectangle, and y = 0.3 is beyond its
      // 0.25 half height.
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);
      layerCreator.AddNewSingleBarLayer(0.102, 0.3, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.2, 0.202, 20 / 1000.0, matReinf, newReinfSection, true);
    }

    /// <summary>
    /// Creating stirrup to 'Rectangle 01'.
    /// </summary>
    private void SetStirrupsToRectangle01()
    {
      // The creator is bound to newReinfSection. In every caller it runs after the geometry and
      // the longitudinal bars have been added.
      ReinfEasySectionCreator easyLongCreator = new ReinfEasySectionCreator(newReinfSection);
      // Stirrup diameter argument is 6 / 1000.0 = 0.006 m, with matReinf as material; the 2 and 15
      // / 1000.0 arguments are passed as given.
      easyLongCreator.CreateStirrupsForEasyCss(6 / 1000.0, matReinf, 2, 15 / 1000.0);
    }

    /// <summary>
    /// Set default reinforcement to 'Rectangle 02'.
    /// </summary>
    private void SetReinfToRectangle02()
    {
      // Three bars of 20, 12 and 16 mm within 0.05 of the y = 0 edge of the Rectangle 02 polygon,
      // whose corners run from (0, 0) to (0.3, 0.5).
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);
      layerCreator.AddNewSingleBarLayer(0.25, 0.01, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.2, 0.03, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.25, 0.05, 16 / 1000.0, matReinf, newReinfSection, true);
    }

    /// <summary>
    /// Creating stirrup to 'Rectangle 02'.
    /// </summary>
    private void SetStirrupsToRectangle02()
    {
      // Same call and arguments as SetStirrupsToRectangle01, applied to Rectangle 02.
      ReinfEasySectionCreator easyReinfCreator = new ReinfEasySectionCreator(newReinfSection);
      easyReinfCreator.CreateStirrupsForEasyCss(6 / 1000.0, matReinf, 2, 15 / 1000.0);
    }

    private void SetPrestressToRectangle01()
    {
      TendonsCssCreator tendons = new TendonsCssCreator(null);

      // Sets the strand area from a 20 mm diameter as π·d²/4: 0.02² = 0.0004, times π / 4 gives
      // about 3.1416e-4. The write goes to the shared matPress object.
      matPress.Area = Math.Pow(20 / 1000.0, 2) * Math.PI / 4;
      // Two tendons on the vertical axis x = 0, at y = -0.18 and y = -0.08, both using matPress.
      tendons.AddTendon(0, -0.18, matPress, 1, 1, newReinfSection, 3, 0, 0);
      tendons.AddTendon(0, -0.08, matPress, 1, 1, newReinfSection, 3, 0, 0);
    }

    private void SetPrestressOutRectangle01()
    {
      TendonsCssCreator tendons = new TendonsCssCreator(null);
      // A tendon with a concrete duct at (0.2, -0.18), plus a bare tendon at (0, -0.3). Both
      // coordinates lie past the edges of the 0.3 by 0.5 rectangle in the frame of the Rectangle
      // 01 bars.
      tendons.AddTendonAndDuct(0.2, -0.18, 0.1, matPress, MaterialDuct.Concrete, 1, 1, newReinfSection, 3, 0, 0);
      tendons.AddTendon(0, -0.3, matPress, 1, 1, newReinfSection, 3, 0, 0);
    }

    private void SetPrestressDuctToRectangle01()
    {
      TendonsCssCreator tendons = new TendonsCssCreator(null);
      // Adds a duct at (0, 0) with size argument 0.1 and the flag false; no tendon material is
      // passed.
      tendons.AddTendonDuct(0, 0, 0.1, false, newReinfSection);
    }

    private void SetPostPrestressToRectangle01()
    {
      TendonsCssCreator tendons = new TendonsCssCreator(null);
      // Tendon together with a concrete duct at (0, 0.1), above the two pretensioned tendons at y
      // = -0.18 and -0.08.
      tendons.AddTendonAndDuct(0, 0.1, 0.1, matPress, MaterialDuct.Concrete, 1, 1, newReinfSection, 3, 0, 0);
    }

    /// <summary>
    /// Set default reinforcement to 'Rectangle With Hole 01'.
    /// </summary>
    private void SetReinfToRectangleWithHole01()
    {
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);

      // Reads the bounds of the first component's outline after the section has been moved to its
      // centroid. Rect is a struct, so the Offset below shifts only this local copy and leaves the
      // section untouched.
      Rect bound = newReinfSection.CrossSection.Components.Items[0].Geometry.Outline.Bounds;
      // Raises the reference line by 0.03, so the bars below sit 0.03 above the lowest edge of the
      // outline.
      bound.Offset(0, 0.03);

      // The outer bars sit 0.03 in from each side. For the 0.3 wide outline they land at X + 0.03
      // and X + 0.27.
      layerCreator.AddNewSingleBarLayer(bound.Location.X + 0.03, bound.Location.Y, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer((bound.Location.X + bound.Width) / 2, bound.Location.Y, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(bound.Location.X + bound.Width - 0.03, bound.Location.Y, 20 / 1000.0, matReinf, newReinfSection, true);
    }

    /// <summary>
    /// Set reinforcement to 'Rectangle Template 01'.
    /// </summary>
    private void SetReinfToRectangleTemplate01()
    {
      // The template works on a section that already has a cross section. If
      // SetReinfSectionAndComponent returns false, the method returns quietly and the section
      // stays without bars.
      ReinfCreatorSectRect2Cut myRectCss = new ReinfCreatorSectRect2Cut();
      if (!myRectCss.SetReinfSectionAndComponent(this.newReinfSection))
      {
        return;
      }
      // Stirrup diameter is 0.010 and cover is 0.030, while BaseStirrupDistance is 30 / 100.0 =
      // 0.30; the different divisors make it ten times the cover.
      myRectCss.StirrupDiameter = 10 / 1000.0;
      myRectCss.StirrupMaterial = matReinf;
      myRectCss.StirrupCover = 30 / 1000.0;
      myRectCss.BaseStirrupDistance = 30 / 100.0;
      // Four bars at the bottom and three at the top, both 20 mm, plus two 10 mm side bars.
      myRectCss.NumberReinfBarsLower = 4;
      myRectCss.NumberReinfBarsUpper = 3;
      myRectCss.UpperLongReinfDiameter = 20 / 1000.0;
      myRectCss.LowerLongReinfDiameter = 20 / 1000.0;
      myRectCss.LongReinfMaterial = matReinf;
      myRectCss.NumberReinfBarsSide = 2;
      myRectCss.SideLongReinfDiameter = 10 / 1000.0;
      // Properties must all be set before this call, which builds the bars from their current
      // values.
      myRectCss.CreateReinforcement(null);
    }

    /// <summary>
    /// Set reinforcement to 'Rectangle Template 02'.
    /// </summary>
    private void SetReinfToRectangleTemplate02()
    {
      // Same template and same checks as Template 01.
      ReinfCreatorSectRect2Cut myRectCss = new ReinfCreatorSectRect2Cut();
      if (!myRectCss.SetReinfSectionAndComponent(this.newReinfSection))
      {
        return;
      }
      myRectCss.StirrupDiameter = 10 / 1000.0;
      myRectCss.StirrupMaterial = matReinf;
      myRectCss.StirrupCover = 30 / 1000.0;
      myRectCss.BaseStirrupDistance = 30 / 100.0;
      // Seven lower and nine upper 20 mm bars on the same 0.3 wide rectangle, so the bars sit
      // closer together than in Template 01.
      myRectCss.NumberReinfBarsLower = 7;
      myRectCss.NumberReinfBarsUpper = 9;
      myRectCss.UpperLongReinfDiameter = 20 / 1000.0;
      myRectCss.LowerLongReinfDiameter = 20 / 1000.0;
      myRectCss.LongReinfMaterial = matReinf;
      myRectCss.NumberReinfBarsSide = 2;
      myRectCss.SideLongReinfDiameter = 10 / 1000.0;
      myRectCss.CreateReinforcement(null);
    }

    /// <summary>
    /// Set reinforcement to 'Rectangle Template 03'.
    /// </summary>
    private void SetReinfToRectangleTemplate03()
    {
      // A four-cut rectangle template on the 0.8 by 0.5 section. No side bar count or side
      // diameter is set here, unlike the two-cut templates.
      ReinfCreatorSectRect4Cut myRectCss = new ReinfCreatorSectRect4Cut();
      if (!myRectCss.SetReinfSectionAndComponent(this.newReinfSection))
      {
        return;
      }
      myRectCss.StirrupDiameter = 10 / 1000.0;
      myRectCss.StirrupMaterial = matReinf;
      myRectCss.StirrupCover = 30 / 1000.0;
      myRectCss.BaseStirrupDistance = 30 / 100.0;
      // Twenty-one lower and nineteen upper 20 mm bars across the 0.8 width.
      myRectCss.NumberReinfBarsLower = 21;
      myRectCss.NumberReinfBarsUpper = 19;
      myRectCss.UpperLongReinfDiameter = 20 / 1000.0;
      myRectCss.LowerLongReinfDiameter = 20 / 1000.0;
      myRectCss.LongReinfMaterial = matReinf;
      myRectCss.CreateReinforcement(null);
    }

    /// <summary>
    /// Set reinforcement to 'Rectangle Template 04'.
    /// </summary>
    private void SetReinfToRectangleTemplate04()
    {
      // Same template as Template 03 with fewer bars.
      ReinfCreatorSectRect4Cut myRectCss = new ReinfCreatorSectRect4Cut();
      if (!myRectCss.SetReinfSectionAndComponent(this.newReinfSection))
      {
        return;
      }
      myRectCss.StirrupDiameter = 10 / 1000.0;
      myRectCss.StirrupMaterial = matReinf;
      myRectCss.StirrupCover = 30 / 1000.0;
      myRectCss.BaseStirrupDistance = 30 / 100.0;
      // Eleven lower and ten upper 20 mm bars.
      myRectCss.NumberReinfBarsLower = 11;
      myRectCss.NumberReinfBarsUpper = 10;
      myRectCss.UpperLongReinfDiameter = 20 / 1000.0;
      myRectCss.LowerLongReinfDiameter = 20 / 1000.0;
      myRectCss.LongReinfMaterial = matReinf;
      myRectCss.CreateReinforcement(null);
    }

    /// <summary>
    /// Set reinforcement to 'Rectangle Template 05'.
    /// </summary>
    private void SetReinfToRectangleTemplate05()
    {
      // A column template, which takes main bars and bar counts along X and Y instead of upper and
      // lower counts.
      ReinfCreatorSectRectColumn2Cut myRectColCss = new ReinfCreatorSectRectColumn2Cut();
      if (!myRectColCss.SetReinfSectionAndComponent(this.newReinfSection))
      {
        return;
      }
      myRectColCss.StirrupDiameter = 10 / 1000.0;
      myRectColCss.StirrupMaterial = matReinf;
      myRectColCss.StirrupCover = 30 / 1000.0;
      myRectColCss.BaseStirrupDistance = 30 / 100.0;
      // Four main 20 mm bars, with two 10 mm bars along X and two along Y.
      myRectColCss.NumberReinfBarsMain = 4;
      myRectColCss.MainLongReinfDiameter = 20 / 1000.0;
      myRectColCss.LongReinfMaterial = matReinf;
      myRectColCss.NumberOfBarsInX = 2;
      myRectColCss.NumberOfBarsInY = 2;
      myRectColCss.SideLongReinfDiameter = 10 / 1000.0;
      myRectColCss.CreateReinforcement(null);
    }

    /// <summary>
    /// Set reinforcement to 'Rectangle 01' as reinforcement layer.
    /// </summary>
    private void SetReinfLayer01()
    {
      // Places a straight line of bars between two points. It returns without adding anything if
      // the section cannot be bound.
      ReinfCreatorBarsLayer myLayer = new ReinfCreatorBarsLayer();
      if (!myLayer.SetReinfSectionAndComponent(this.newReinfSection))
      {
        return;
      }
      // Five 20 mm bars from (-0.1, -0.2) to (0.1, -0.2).
      myLayer.NumberReinfBars = 5;
      myLayer.LongReinfDiameter = 20 / 1000.0;
      myLayer.LongReinfMaterial = this.matReinf;
      myLayer.BeginPointX = -0.1;
      myLayer.BeginPointY = -0.2;
      myLayer.EndPointX = 0.1;
      myLayer.EndPointY = -0.2;
      myLayer.CreateReinforcement(null);
    }
    
    /// <summary>
    /// Set reinforcement to 'Rectangle 02' as reinforcement layer.
    /// </summary>
    private void SetReinfLayer02()
    {
      // Same layer as SetReinfLayer01 mirrored to y = 0.2.
      ReinfCreatorBarsLayer myLayer = new ReinfCreatorBarsLayer();
      if (!myLayer.SetReinfSectionAndComponent(this.newReinfSection))
      {
        return;
      }
      // Five 20 mm bars from (-0.1, 0.2) to (0.1, 0.2).
      myLayer.NumberReinfBars = 5;
      myLayer.LongReinfDiameter = 20 / 1000.0;
      myLayer.LongReinfMaterial = this.matReinf;
      myLayer.BeginPointX = -0.1;
      myLayer.BeginPointY = 0.2;
      myLayer.EndPointX = 0.1;
      myLayer.EndPointY = 0.2;
      myLayer.CreateReinforcement(null);
    }
    
    /// <summary>
    /// Create stirrup around 'bars 1, 3, 8 and 10' as stirrup around previously created reinforcements of 'Rectangle 01'.
    /// Bars 1 and 8 are from 'Laye 1' and bars 3 and 10 are from 'Layer 02'.
    /// </summary>
    private void SetStirrupAroundBars()
    {
      // The stirrup follows bars chosen by ID, so it must be created after both layers exist. Only
      // the material is set; no diameter is given here.
      ReinfCreatorStirrupAroundBars myReinf = new ReinfCreatorStirrupAroundBars();
      if (!myReinf.SetReinfSectionAndComponent(this.newReinfSection))
      {
        return;
      }
      myReinf.StirrupMaterial = matReinf;
      // The IDs 1, 3, 8 and 10 are added in this order.
      myReinf.InputReinfBarsID.Add(1);
      myReinf.InputReinfBarsID.Add(3);
      myReinf.InputReinfBarsID.Add(8);
      myReinf.InputReinfBarsID.Add(10);
      myReinf.CreateReinforcement(null);
    }
    
    /// <summary>
    /// Create stirrup around 'bars 1, 2, 8, 4 and 5' as stirrup around previously created reinforcements of 'Rectangle 01'.
    /// Bar 1 and 8 are from 'Laye 1' and bars 2, 4 and 5 are from 'Layer 02'.
    /// </summary>
    private void SetStirrupAroundBars02()
    {
      // Same creator as SetStirrupAroundBars with a five-entry ID list.
      ReinfCreatorStirrupAroundBars myReinf = new ReinfCreatorStirrupAroundBars();
      if (!myReinf.SetReinfSectionAndComponent(this.newReinfSection))
      {
        return;
      }
      myReinf.StirrupMaterial = matReinf;
      // The IDs 1, 2, 8, 4 and 5 are added in this order.
      myReinf.InputReinfBarsID.Add(1);
      myReinf.InputReinfBarsID.Add(2);
      myReinf.InputReinfBarsID.Add(8);
      myReinf.InputReinfBarsID.Add(4);
      myReinf.InputReinfBarsID.Add(5);
      myReinf.CreateReinforcement(null);
    }
    
    /// <summary>
    /// Create stirrup around 'bars 1, 5, 10, 6 and 1' as stirrup around previously created reinforcements of 'Rectangle 01'.
    /// Bars 1, 5 and 6 are from 'Laye 1' and bars 10 and 1 are from 'Layer 02'.
    /// </summary>
    private void SetStirrupAroundBars03()
    {
      // Same creator again with another five-entry ID list.
      ReinfCreatorStirrupAroundBars myReinf = new ReinfCreatorStirrupAroundBars();
      if (!myReinf.SetReinfSectionAndComponent(this.newReinfSection))
      {
        return;
      }
      myReinf.StirrupMaterial = matReinf;
      // The list has five entries but only four distinct IDs, because ID 1 is added first and
      // again last.
      myReinf.InputReinfBarsID.Add(1);
      myReinf.InputReinfBarsID.Add(5);
      myReinf.InputReinfBarsID.Add(10);
      myReinf.InputReinfBarsID.Add(6);
      myReinf.InputReinfBarsID.Add(1);
      myReinf.CreateReinforcement(null);
    }
    
    
    /// <summary>
    /// Set default reinforcement to 'Shape T 01'.
    /// </summary>
    private void SetReinfToShapeT01()
    {
      // Coordinates use the frame of the BuildCssShapeT01 points: web from x = 0.15 to 0.25, y = 0
      // to 0.45, and flange from x = 0 to 0.40, y = 0.45 to 0.60.
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);
      // Three bars in the web at y = 0.025, at x = 0.17, 0.20 and 0.23, inside the 0.15 to 0.25
      // web width.
      layerCreator.AddNewSingleBarLayer(17 / 100.0, 25 / 1000.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(20 / 100.0, 25 / 1000.0, 16 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(23 / 100.0, 25 / 1000.0, 20 / 1000.0, matReinf, newReinfSection, true);
      // Six bars in the flange at y = 0.57, at x = 0.02, 0.08, 0.175, 0.225, 0.32 and 0.38. Note
      // that 20 / 1000.0 gives x = 0.02 here, whereas 20 / 100.0 gives 0.20 elsewhere.
      layerCreator.AddNewSingleBarLayer(175 / 1000.0, 57 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(225 / 1000.0, 57 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(20 / 1000.0, 57 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(8 / 100.0, 57 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(32 / 100.0, 57 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(38 / 100.0, 57 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      // Two more 20 mm bars lower in the flange, at y = 0.47 near its ends, x = 0.02 and 0.38.
      layerCreator.AddNewSingleBarLayer(20 / 1000.0, 47 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(38 / 100.0, 47 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
    }

    /// <summary>
    /// Set default reinforcement to 'Shape T 02'.
    /// </summary>
    private void SetReinfToShapeT02()
    {
      // Five 12 mm bars: two at y = -0.35 at x = ±0.03, and three higher up at (±0.17, 0.18) and
      // (0.17, 0.07).
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);
      layerCreator.AddNewSingleBarLayer(-3 / 100.0, -35 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(3 / 100.0, -35 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-17 / 100.0, 18 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(17 / 100.0, 18 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(17 / 100.0, 07 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
    }

    /// <summary>
    /// Set default reinforcement to 'Crazy Shape 01'.
    /// </summary>
    private void SetReinfToCrazyShape01()
    {
    }

    /// <summary>
    /// Set default reinforcement to 'Crazy Shape 02'.
    /// </summary>
    private void SetReinfToCrazyShape02() 
    {
      // Two bars: 20 mm at (-0.03, -0.10) and 12 mm at (0.13, 0.10), in the coordinates of the
      // section after it has been moved to its centroid.
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);
      layerCreator.AddNewSingleBarLayer(-3 / 100.0, -10 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(13 / 100.0, 10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
    }

    /// <summary>
    /// Set default reinforcement to 'Shape I 01'.
    /// </summary>
    private void SetReinfToShapeI01()
    {
      // Four 20 mm bars along y = -0.35 at x = ±0.25 and ±0.15.
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);
      layerCreator.AddNewSingleBarLayer(-25 / 100.0, -35 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(25 / 100.0, -35 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-15 / 100.0, -35 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(15 / 100.0, -35 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      // Two 12 mm bars at y = 0.35, x = ±0.17, and one at (0, -0.05).
      layerCreator.AddNewSingleBarLayer(-17 / 100.0, 35 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(17 / 100.0, 35 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(0.0, -5 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
    }

    /// <summary>
    /// Set default reinforcement to 'Shape I 02'.
    /// </summary>
    private void SetReinfToShapeI02()
    {
      // Six bars of mixed diameter, 20, 12, 18 and 13 mm, spread over bottom, top and middle.
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);
      layerCreator.AddNewSingleBarLayer(25 / 100.0, -30 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-15 / 100.0, -30 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(20 / 100.0, -30 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-17 / 100.0, 30 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(17 / 100.0, 30 / 100.0, 18 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(5 / 100.0, -5 / 100.0, 13 / 1000.0, matReinf, newReinfSection, true);
    }

    /// <summary>
    /// Set default reinforcement to 'Shape L 01'.
    /// </summary>
    private void SetReinfToShapeL01()
    {
      // Four 20 mm bars along y = -0.25 at x = -0.15, -0.05, 0.15 and 0.25, plus one 12 mm bar at
      // (-0.15, 0.25).
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);
      layerCreator.AddNewSingleBarLayer(-5 / 100.0, -25 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(25 / 100.0, -25 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-15 / 100.0, -25 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(15 / 100.0, -25 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-15 / 100.0, 25 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
    }

    /// <summary>
    /// Set default reinforcement to 'Shape L 02'.
    /// </summary>
    private void SetReinfToShapeL02()
    {
    }

    /// <summary>
    /// Set default reinforcement to 'Plate 01'.
    /// </summary>
    private void SetReinfToPlate01()
    {
      // The layer creator is built with null and used only through AddNewSingleBarLayer.
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);
      // Twenty 12 mm bars are placed at y = -0.10, every 0.10 from x = -0.95 to 0.95, inside the
      // 2.00 wide plate.
      layerCreator.AddNewSingleBarLayer(95 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      // Bars come in mirrored pairs of +x then -x, so the row stays symmetric about x = 0.
      layerCreator.AddNewSingleBarLayer(-95 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(85 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-85 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(75 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-75 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(65 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-65 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(55 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-55 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(45 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-45 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(35 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-35 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(25 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-25 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(15 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-15 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(5 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-5 / 100.0, -10 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
    }

    /// <summary>
    /// Set default reinforcement to 'Shape O 01'.
    /// </summary>
    private void SetReinfToShapeO01()
    {
      // Same five positions and diameters as SetReinfToShapeL01, here applied to the circular
      // section.
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);
      layerCreator.AddNewSingleBarLayer(-5 / 100.0, -25 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(25 / 100.0, -25 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-15 / 100.0, -25 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(15 / 100.0, -25 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-15 / 100.0, 25 / 100.0, 12 / 1000.0, matReinf, newReinfSection, true);
    }

    /// <summary>
    /// Set default reinforcement to phased 'Shape T'.
    /// </summary>
    private void SetReinfToShapeTPhasedTemplate()
    {
      // Bar positions follow BuildCssShapeT04Phased: the web spans x = ±0.1, y = 0 to 0.44, and
      // the flange spans x = ±0.225, y = 0.44 to 0.60.
      LongReinfLayerCreator layerCreator = new LongReinfLayerCreator(null);
      // Four flange bars at y = 0.56, at x = ±0.175 and ±0.05.
      layerCreator.AddNewSingleBarLayer(175 / 1000.0, 56 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(50 / 1000.0, 56 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-50 / 1000.0, 56 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-175 / 1000.0, 56 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      
      // Three bars at y = 0.06 near the web bottom, at x = -0.05, 0 and 0.05, inside the ±0.1 web
      // width.
      layerCreator.AddNewSingleBarLayer(-50 / 1000.0, 6 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(00 / 1000.0, 6 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(50 / 1000.0, 6 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);

      // Two bars at y = 0.50 and x = ±0.175; they lie in the flange overhangs, outside the web
      // width.
      layerCreator.AddNewSingleBarLayer(175 / 1000.0, 50 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);
      layerCreator.AddNewSingleBarLayer(-175 / 1000.0, 50 / 100.0, 20 / 1000.0, matReinf, newReinfSection, true);       
    }

    /// <summary>
    /// Set default reinforcement to template 'Shape T 03'.
    /// </summary>
    private void SetReinfToShapeTeTemplate03()
    {
      // A T template that returns quietly, with no bars, if the section cannot be bound.
      ReinfCreatorSectShapeT2Cut myShapeTCss = new ReinfCreatorSectShapeT2Cut();
      if (!myShapeTCss.SetReinfSectionAndComponent(this.newReinfSection))
      {
        return;
      }
      // Stirrup settings match the rectangle templates: 0.010 diameter, 0.030 cover and 0.30 base
      // distance.
      myShapeTCss.StirrupDiameter = 10 / 1000.0;
      myShapeTCss.StirrupMaterial = matReinf;
      myShapeTCss.StirrupCover = 30 / 1000.0;
      myShapeTCss.BaseStirrupDistance = 30 / 100.0;
      // Two upper and two lower 16 mm bars.
      myShapeTCss.NumberReinfBarsLower = 2;
      myShapeTCss.NumberReinfBarsUpper = 2;
      myShapeTCss.UpperLongReinfDiameter = 16 / 1000.0;
      myShapeTCss.LowerLongReinfDiameter = 16 / 1000.0;
      myShapeTCss.LongReinfMaterial = matReinf;
      myShapeTCss.CreateReinforcement(null);
    }
    
    /// <summary>
    /// Build 'Shape I 01' cross section.
    /// </summary>
    private void BuildCssShapeI01()
    {
      // Six dimensions in metres, written as centimetres over 100.0, plus MatConc.
      newReinfSection.CrossSection = myCssFactory.CreateShapeI(80 / 100.0,
                                                               60 / 100.0,
                                                               60 / 100.0,
                                                               20 / 100.0,
                                                               20 / 100.0,
                                                               30 / 100.0,
                                                               MatConc);
    }

    /// <summary>
    /// Build 'Shape I 02' cross section.
    /// </summary>
    private void BuildCssShapeI02()
    {
      // Dimensions in metres written as fractions, for example 20254 / 100000.0 = 0.20254 and
      // 287520 / 1000000.0 = 0.28752.
      newReinfSection.CrossSection = myCssFactory.CreateShapeI(635 / 1000.0,
                                                               587 / 1000.0,
                                                               698 / 1000.0,
                                                               20254 / 100000.0,
                                                               78620 / 100000.0,
                                                               287520 / 1000000.0,
                                                               MatConc);
    }

    /// <summary>
    /// Build 'Shape L 01' cross section.
    /// </summary>
    private void BuildCssShapeL01()
    {
      // Four dimensions in metres plus MatConc.
      newReinfSection.CrossSection = myCssFactory.CreateShapeL(80 / 100.0,
                                                               60 / 100.0,
                                                               20 / 100.0,
                                                               30 / 100.0,
                                                               MatConc);
    }

    /// <summary>
    /// Build 'Shape L 02' cross section.
    /// </summary>
    private void BuildCssShapeL02()
    {
      // Same arguments as BuildCssShapeL01 except the third, which is 0.05 instead of 0.20.
      newReinfSection.CrossSection = myCssFactory.CreateShapeL(80 / 100.0,
                                                               60 / 100.0,
                                                               5 / 100.0,
                                                               30 / 100.0,
                                                               MatConc);
    }

    /// <summary>
    /// Build 'Rectangle 01' cross section.
    /// </summary>
    private void BuildCssRectangle01()
    {
      // 0.3 by 0.5 rectangle from the factory; the bar setters for Rectangle 01 place their bars
      // at ±0.102 and ±0.202 in its frame.
      newReinfSection.CrossSection = myCssFactory.CreateRectangle(0.3, 0.5, matConc);
    }

    /// <summary>
    /// Build 'Plate 01' cross section.
    /// </summary>
    private void BuildCssPlate01()
    {
      // The plate is 2.00 by 0.25.
      newReinfSection.CrossSection = myCssFactory.CreateRectangle(2.00, 0.25, matConc);
    }

    /// <summary>
    /// Build 'Rectangle 02' cross section.
    /// </summary>
    private void BuildCssRectangle02()
    {
      // Four corners listed from the origin: up to (0, 0.5), across to (0.3, 0.5), then down to
      // (0.3, 0). This gives the Rectangle 01 size with its corner at (0, 0).
      List<IdaComPoint2D> myPointList = new List<IdaComPoint2D>();
      myPointList.Add(new IdaComPoint2D(0.0, 0.0));
      myPointList.Add(new IdaComPoint2D(0.0, 0.5));
      myPointList.Add(new IdaComPoint2D(0.3, 0.5));
      myPointList.Add(new IdaComPoint2D(0.3, 0.0));

      // Builds the section as a general shape from the corner list instead of the rectangle
      // helper.
      newReinfSection.CrossSection = myCssFactory.CreateGeneralShape(matConc, myPointList);
    }

    /// <summary>
    /// Build general realy hard cross section.
    /// </summary>
    private void BuildCssRectangle03()
    {
      // it's rectangle only due to easy test
      newReinfSection.CrossSection = myCssFactory.CreateRectangle(0.8, 0.5, this.matConc);
    }

    /// <summary>
    /// Build Rectangle Test model.
    /// </summary>
    private void BuildCssRectangleWithHole01()
    {
      // Build bound of section.
      PolyLine2D outerPolyline = new PolyLine2D();

      // Outer edge of 0.3 by 0.55 with its corner at the origin.
      outerPolyline.StartPoint = new IdaComPoint2D(0, 0);
      outerPolyline.Segments.Add(new LineSegment2D(new Point(0.3, 0)));
      outerPolyline.Segments.Add(new LineSegment2D(new Point(0.3, 0.55)));
      outerPolyline.Segments.Add(new LineSegment2D(new Point(0, 0.55)));

      // Close joins the last point back to the start, so three segments are enough for four sides.
      outerPolyline.Close();

      // Build opening.
      IPolyLine2D openingPolyline = new PolyLine2D();

      // Opening from x = 0.12 to 0.25 and y = 0.3 to 0.5, a 0.13 by 0.20 hole inside the 0.3 by
      // 0.55 outline.
      openingPolyline.StartPoint = new IdaComPoint2D(0.12, 0.3);
      openingPolyline.Segments.Add(new LineSegment2D(new Point(0.12, 0.5)));
      openingPolyline.Segments.Add(new LineSegment2D(new Point(0.25, 0.5)));
      openingPolyline.Segments.Add(new LineSegment2D(new Point(0.25, 0.3)));

      openingPolyline.Close();

      // Create region for parent region.
      IRegion2D baseRegion = new Region2D(outerPolyline);
      // The opening is added before the characteristics are computed, so the region passed to
      // Calculate already contains it.
      baseRegion.Openings.Add(openingPolyline);

      // Calculate CGX and CGY.
      Region2DCharacteristics calc = new Region2DCharacteristics();
      Characteristics myChr = calc.Calculate(baseRegion);

      // A new WPF Matrix is the identity, so setting only the offsets gives a pure translation by
      // minus the centroid.
      System.Windows.Media.Matrix trans = new System.Windows.Media.Matrix();
      trans.OffsetX = -(myChr.Cgx);
      trans.OffsetY = -(myChr.Cgy);

      // Moves the whole region, opening included, so the bars placed later by
      // SetReinfToRectangleWithHole01 use the moved bounds.
      baseRegion = Region2DTransform.Transform(baseRegion, ref trans);

      // The moved region becomes the only component. SetReinfToRectangleWithHole01 reads this
      // component as Items[0].
      newReinfSection.CrossSection = myCssFactory.CreateGeneralShape(matConc, baseRegion);
    }

    /// <summary>
    /// Build cross section from template 'Shape T 01'.
    /// </summary>
    private void BuildCssShapeT01()
    {
      // Eight points trace the T: flange 0.40 wide from y = 0.45 to 0.60, and web 0.10 wide from x
      // = 0.15 to 0.25 down to y = 0. The area is 0.40 × 0.15 + 0.10 × 0.45 = 0.105.
      List<IdaComPoint2D> myPointList = new List<IdaComPoint2D>();
      myPointList.Add(new IdaComPoint2D(0d, 0.600));
      myPointList.Add(new IdaComPoint2D(0d, 0.450));
      myPointList.Add(new IdaComPoint2D(0.15, 0.450));
      myPointList.Add(new IdaComPoint2D(0.15, 0d));
      myPointList.Add(new IdaComPoint2D(0.25, 0d));
      myPointList.Add(new IdaComPoint2D(0.25, 0.450));
      myPointList.Add(new IdaComPoint2D(0.40, 0.450));
      myPointList.Add(new IdaComPoint2D(0.40, 0.600));

      newReinfSection.CrossSection = myCssFactory.CreateGeneralShape(matConc, myPointList);
    }

    /// <summary>
    /// Build cross section from template 'Shape T 02'.
    /// </summary>
    private void BuildCssShapeT02()
    {
      // Four dimensions in metres (0.40, 0.60, 0.10, 0.15) plus MatConc.
      newReinfSection.CrossSection = myCssFactory.CreateShapeT(40 / 100.0, 
                                                               60 / 100.0,
                                                               10 / 100.0,
                                                               15 / 100.0,
                                                               MatConc);
    }

    /// <summary>
    /// Build cross section from template 'Shape T 03'.
    /// </summary>
    private void BuildCssShapeT03()
    {
      // Four dimensions in metres (0.450, 0.600, 0.200, 0.160) plus MatConc.
      this.newReinfSection.CrossSection = this.myCssFactory.CreateShapeT(0.450, 
                                                                          0.600, 
                                                                          0.200, 
                                                                          0.160, 
                                                                          MatConc);
    }

    /// <summary>
    /// Build phased 'Shape T' cross section from two components.
    /// </summary>
    private void BuildCssShapeT04Phased()
    {
      // The web uses concrete 1 from the material factory, while the flange uses matConc. The as
      // cast yields null if the created material is not an IMatConcrete.
      var matConc10 = matFactory.CreateMatConcrete(1) as IMatConcrete;
      // Web of 0.2 by 0.44 from y = 0 to 0.44, area 0.088.
      List<IdaComPoint2D> myPointList = new List<IdaComPoint2D>();
      myPointList.Add(new IdaComPoint2D(-0.100, 0.0));
      myPointList.Add(new IdaComPoint2D(0.100, 0.0));
      myPointList.Add(new IdaComPoint2D(0.100, 0.440));
      myPointList.Add(new IdaComPoint2D(-0.100, 0.440));

      // The web becomes the section's first component.
      newReinfSection.CrossSection = myCssFactory.CreateGeneralShape(matConc10, myPointList);

      // The same list is cleared and refilled for the flange.
      myPointList.Clear();
      // Flange of 0.45 by 0.16 from y = 0.44 to 0.60, area 0.072. The points at x = ±0.1 on y =
      // 0.44 lie on the web's top corners.
      myPointList.Add(new IdaComPoint2D(-0.225, 0.600));
      myPointList.Add(new IdaComPoint2D(-0.225, 0.440));
      myPointList.Add(new IdaComPoint2D(-0.1, 0.440));
      myPointList.Add(new IdaComPoint2D(0.100, 0.440));
      myPointList.Add(new IdaComPoint2D(0.225, 0.440));
      myPointList.Add(new IdaComPoint2D(0.225, 0.600));

      // A second cross section is created only to take its first component. That component is
      // appended to the first section, giving one cross section with two components of different
      // concrete.
      newReinfSection.CrossSection.Components.Items.Add(myCssFactory.CreateGeneralShape(matConc, myPointList).Components.Items[0]);
    }

    /// <summary>
    /// Build 'O' cross section.
    /// </summary>
    private void BuildCssShapeCircle01()
    {
      // Single dimension 0.40 in metres plus MatConc.
      newReinfSection.CrossSection = myCssFactory.CreateShapeO(40 / 100.0, MatConc);
    }

    /// <summary>
    /// Build first cross section.
    /// </summary>
    private void BuildCssCrazyShape01()
    {
      // Thirteen vertices: the start point plus twelve segment ends, closed back to the start.
      PolyLine2D outerBound = new PolyLine2D();
      outerBound.StartPoint = new IdaComPoint2D(-0.2, -0.075);
      outerBound.Segments.Add(new LineSegment2D(new Point(-0.05, -0.075)));
      outerBound.Segments.Add(new LineSegment2D(new Point(-0.1, -0.2)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.05, -0.1)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.15, -0.2)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.25, -0.1)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.25, 0.025)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.18, 0.075)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.0, 0.15)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.15, 0.25)));
      outerBound.Segments.Add(new LineSegment2D(new Point(-0.1, 0.2)));
      outerBound.Segments.Add(new LineSegment2D(new Point(-0.12, 0.05)));
      outerBound.Segments.Add(new LineSegment2D(new Point(-0.2, 0.05)));
      outerBound.Close();
      
      // A region with no openings, unlike Crazy Shape 02.
      IRegion2D rg = new Region2D(outerBound);
      
      Region2DCharacteristics calc = new Region2DCharacteristics();
      Characteristics chr = calc.Calculate(rg);

      // A new WPF Matrix is the identity, so setting only the offsets gives a pure translation by
      // minus the centroid.
      System.Windows.Media.Matrix trans = new System.Windows.Media.Matrix();
      trans.OffsetX = -(chr.Cgx);
      trans.OffsetY = -(chr.Cgy);

      // After this translation the centroid lies at the origin; SetReinfToCrazyShape01 would place
      // bars in that moved frame.
      rg = Region2DTransform.Transform(rg, ref trans);
      
      newReinfSection.CrossSection = myCssFactory.CreateGeneralShape(matConc, rg);
    }

    /// <summary>
    /// Build crazy shape 02.
    /// </summary>
    private void BuildCssCrazyShape02()
    {
      // The outline matches Crazy Shape 01 except for two vertices: (0.17, 0.15) and (0.05, 0.25)
      // replace (0.0, 0.15) and (0.15, 0.25).
      PolyLine2D outerBound = new PolyLine2D();
      outerBound.StartPoint = new IdaComPoint2D(-0.2, -0.075);
      outerBound.Segments.Add(new LineSegment2D(new Point(-0.05, -0.075)));
      outerBound.Segments.Add(new LineSegment2D(new Point(-0.1, -0.2)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.05, -0.1)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.15, -0.2)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.25, -0.1)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.25, 0.025)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.18, 0.075)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.17, 0.15)));
      outerBound.Segments.Add(new LineSegment2D(new Point(0.05, 0.25)));
      outerBound.Segments.Add(new LineSegment2D(new Point(-0.1, 0.2)));
      outerBound.Segments.Add(new LineSegment2D(new Point(-0.12, 0.05)));
      outerBound.Segments.Add(new LineSegment2D(new Point(-0.2, 0.05)));
      outerBound.Close();
      
      IRegion2D rg = new Region2D(outerBound);

      // Five-vertex opening starting at the origin, with coordinates given before the translation.
      PolyLine2D opening = new PolyLine2D();
      opening.StartPoint = new IdaComPoint2D(0,0);
      opening.Segments.Add(new LineSegment2D(new Point(0.1, -0.1)));
      opening.Segments.Add(new LineSegment2D(new Point(0.15, 0.0)));
      opening.Segments.Add(new LineSegment2D(new Point(0.1, 0.1)));
      opening.Segments.Add(new LineSegment2D(new Point(0.05, 0.1)));
      opening.Close();
      
      // The opening is added before Calculate, so the centroid is computed on the region with the
      // hole.
      rg.Openings.Add(opening);
      
      Region2DCharacteristics calc = new Region2DCharacteristics();
      Characteristics chr = calc.Calculate(rg);

      System.Windows.Media.Matrix trans = new System.Windows.Media.Matrix();
      trans.OffsetX = -(chr.Cgx);
      trans.OffsetY = -(chr.Cgy);
      
      // Outline and opening move together by minus the centroid. The two bars of
      // SetReinfToCrazyShape02 are given in this moved frame.
      rg = Region2DTransform.Transform(rg, ref trans);
      
      newReinfSection.CrossSection = myCssFactory.CreateGeneralShape(matConc, rg);
    }

    /// <summary>
    /// Build composite trapezoid beam cross section.
    /// </summary>
    private void BuildCompositeBeamTrapezoid()
    {
      // The CompositeBeamTrapezoid instance only carries the six values passed to the factory
      // below.
      CompositeBeamTrapezoid crs = new CompositeBeamTrapezoid();
      
      // All values in metres: Bb 0.20, Bt 0.20, H2 0.42, Hc 0.08, L 0.40, R 0.40.
      crs.Bb = 20 / 100.0;
      crs.Bt = 20 / 100.0;
      crs.H2 = 42 / 100.0;
      crs.Hc = 8 / 100.0;
      crs.L =  40 / 100.0;
      crs.R = 40 / 100.0;

      // matConc is passed for both material arguments; the trailing 1 and 2 are passed as given.
      newReinfSection.CrossSection = myCssFactory.CreateCompositeBeamTrapezoid(crs.Bb, crs.Bt, crs.H2, crs.Hc,
               crs.L, crs.R, matConc, matConc, 1, 2);
    }

    #region methods implemented in TPL tester class

    /// <summary>
    /// Runs first in every build.
    /// </summary>
    protected abstract void CreateConcreteSetup();

    /// <summary>
    /// Receives timeAxisList and time from BuildFactoriesAndMaterial. It runs before
    /// CreateAndSetConcreteMaterial, so matConc is not yet updated for this build. Its result must
    /// end up in matDiagramConcreteParam, which every Model method passes to GetModel.
    /// </summary>
    protected abstract void CreateMatDiagramConcreteParam(IList<ITimeAxis> timeAxisList, double time = 2.4192e6);

    /// <summary>
    /// CreateCrossSectionFactory and BuildCssShapeT04Phased both read matFactory, which this class
    /// never assigns.
    /// </summary>
    protected abstract void CreateMaterialFactory();

    /// <summary>
    /// Runs last. GetModel calls read modelFactory, which this class never assigns, so this hook
    /// has to set it.
    /// </summary>
    protected abstract void CreateReinforcedSectModelFactory();

    /// <summary>
    /// orderInCode is the concreteMat index, 4 by default. matConc is read by the BuildCss methods
    /// and is never assigned here.
    /// </summary>
    protected abstract void CreateAndSetConcreteMaterial(int orderInCode);

    /// <summary>
    /// orderInCode is the reinfMat index, 4 by default. The bar, layer and stirrup setters read
    /// matReinf, which this class never assigns.
    /// </summary>
    protected abstract void CreateAndSetResinforcementSteel(int orderInCode);

    /// <summary>
    /// orderInCode is the prestressMat index, always 1 in this class. The tendon setters read
    /// matPress and SetPrestressToRectangle01 writes its Area, so a null matPress fails there.
    /// </summary>
    protected abstract void CreateAndSetResinforcementPrestress(int orderInCode);

    #endregion
  }
}
