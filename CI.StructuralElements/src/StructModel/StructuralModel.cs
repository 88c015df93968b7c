using System.Collections.Generic;
using System.Linq;
using CI.Common;
using CI.Common.CheckMember.Validator;
using CI.DataModel;
using CI.Geometry3D;
using CI.StructModel.Libraries.CrossSection;
using CI.StructModel.Structure;
using CI.StructModel.Structure.CheckMember;
using GALVENO.Services.Common;

namespace CI.StructModel
{
  public interface IGeomItemFactory
  {
    IPolyLine3D CreatePolyline();
  }

  public interface ICheckStructMemberFactory
  {
    IDesignMember1D CreateDesignMember(int id);
    ICheckMember CreateCompoundCheckMember1D(int id, SameDesignMember1DValidator validator);
    IReinforcementType CreateReinforcementType1D();
  }

  /// <summary>The structural model: its containers and the factories that create items into them.</summary>
  public interface IStructuralModel
  {
    IContainerStorage ContainerStorage { get; }
    IGeomItemFactory GeomItemFactory { get; }
    ICheckStructMemberFactory CheckStructMemberFactory { get; }
    void Commit();
  }

  public class StructuralModel : IStructuralModel
  {
    public StructuralModel() : this(new ContainerStorage())
    {
    }

    public StructuralModel(IContainerStorage containerStorage)
    {
      ContainerStorage = containerStorage;
      GeomItemFactory = new GeomItemFactory(containerStorage);
      CheckStructMemberFactory = new CheckStructMemberFactory(containerStorage);
    }

    public IContainerStorage ContainerStorage { get; private set; }
    public IGeomItemFactory GeomItemFactory { get; private set; }
    public ICheckStructMemberFactory CheckStructMemberFactory { get; private set; }

    public void Commit()
    {
      ContainerStorage.Commit();
    }
  }

  public class GeomItemFactory : ModelItemFactoryBase, IGeomItemFactory
  {
    private int lastId;

    public GeomItemFactory(IContainerStorage containerStorage) : base(containerStorage)
    {
    }

    public IPolyLine3D CreatePolyline()
    {
      return CreatePersistentObj<PolyLine3D, IPolyLine3D>(ref lastId);
    }
  }

  public class CheckStructMemberFactory : ModelItemFactoryBase, ICheckStructMemberFactory
  {
    public CheckStructMemberFactory(IContainerStorage containerStorage) : base(containerStorage)
    {
    }

    public IDesignMember1D CreateDesignMember(int id)
    {
      var member = new DesignMember1D();
      containerStorage.GetContainer<IDesignMember1D>().AddWithId(member, id);
      return member;
    }

    public ICheckMember CreateCompoundCheckMember1D(int id, SameDesignMember1DValidator validator)
    {
      var member = new CompoundCheckMember1D(validator);
      containerStorage.GetContainer<ICheckMember>().AddWithId(member, id);
      return member;
    }

    public IReinforcementType CreateReinforcementType1D()
    {
      return new ReinforcementType1D();
    }
  }
}

namespace CI.Common.CheckMember.Validator
{
  /// <summary>Design members belong to one compound member when their lengths agree within the tolerance.</summary>
  public class SameDesignMember1DValidator
  {
    public double MemberLengthTolerance { get; set; }

    public bool IsValid(IEnumerable<CI.StructModel.Structure.CheckMember.IDesignMember1D> members)
    {
      var lengths = members.Select(m => m.Length).ToList();
      return lengths.Count == 0 || lengths.Max() - lengths.Min() <= MemberLengthTolerance;
    }
  }
}

namespace CI.StructModel.Structure
{
  /// <summary>A member that is checked, such as a compound check member or a check member of a section.</summary>
  public interface ICheckMember : IModelItem
  {
    string Name { get; set; }
  }
}

namespace CI.StructModel.Structure.CheckMember
{
  public interface IDesignMember1D : IModelItem
  {
    string Name { get; set; }
    IList<IMember1D> Members { get; }
    double Length { get; }
    void AddMember(IMember1D member, IContainerStorage containerStorage);
  }

  /// <summary>A design member: the analysis members that make one structural member.</summary>
  public class DesignMember1D : ElementBase, IDesignMember1D
  {
    public DesignMember1D()
    {
      Members = new List<IMember1D>();
    }

    public IList<IMember1D> Members { get; private set; }

    public double Length
    {
      get { return Members.Where(m => m.Geometry != null).Sum(m => GeomOperation.GetLength(m.Geometry)); }
    }

    public void AddMember(IMember1D member, IContainerStorage containerStorage)
    {
      if (!Members.Contains(member))
      {
        Members.Add(member);
        Modify();
      }
    }
  }

  /// <summary>A check member made of 1D members; concrete member data is attached to it.</summary>
  public class CheckMember1D : AttributedElement, ICheckMember
  {
  }

  /// <summary>A check zone from RelativePosition on a design member to the next zone.</summary>
  public class CheckZoneOnDesignMember1D : AttributedElement
  {
    public double RelativePosition { get; set; }
    public int ReferencePointId { get; set; }
  }

  /// <summary>Design members of equal length checked together, divided into zones.</summary>
  public class CompoundCheckMember1D : AttributedElement, ICompoundCheckMember1D
  {
    private readonly SameDesignMember1DValidator validator;

    public CompoundCheckMember1D(SameDesignMember1DValidator validator)
    {
      this.validator = validator;
      DesignMembers = new List<IDesignMember1D>();
      Zones = new List<CheckZoneOnDesignMember1D>();
    }

    public IList<IDesignMember1D> DesignMembers { get; private set; }

    public IList<CheckZoneOnDesignMember1D> Zones { get; private set; }

    /// <summary>Adds the design member when the validator accepts it with those already held.</summary>
    public bool AddMember(IDesignMember1D member, IContainerStorage containerStorage)
    {
      if (DesignMembers.Contains(member) || (validator != null && !validator.IsValid(DesignMembers.Concat(new[] { member }))))
      {
        return false;
      }

      DesignMembers.Add(member);
      Modify();
      return true;
    }
  }
}

namespace CI.StructModel.Structure
{
  public interface ICompoundCheckMember1D : ICheckMember, IMemberAttributes
  {
    IList<CheckMember.IDesignMember1D> DesignMembers { get; }
    IList<CheckMember.CheckZoneOnDesignMember1D> Zones { get; }
    bool AddMember(CheckMember.IDesignMember1D member, IContainerStorage containerStorage);
  }
}

namespace GALVENO.Services.Common
{
  /// <summary>A reinforcement type of a check member: the reinforced section (or the plain sections) a zone uses.</summary>
  public interface IReinforcementType
  {
    int Id { get; set; }
    string Name { get; set; }
    int ReinforcementCrossSectionId { get; set; }
  }

  public interface IReinforcementType1D : IReinforcementType
  {
    int CrossSectionId { get; set; }
    int CrossSectionId2 { get; set; }
  }

  public class ReinforcementType1D : IReinforcementType1D
  {
    public int Id { get; set; }
    public string Name { get; set; }
    public int ReinforcementCrossSectionId { get; set; }
    public int CrossSectionId { get; set; }
    public int CrossSectionId2 { get; set; }
  }

  /// <summary>The reinforcement types of a compound check member, by Id.</summary>
  public class ReinfTypeCollectionAttribute
  {
    public ReinfTypeCollectionAttribute()
    {
      ReinforcementTypeCollection = new SortedDictionary<int, IReinforcementType>();
    }

    public IDictionary<int, IReinforcementType> ReinforcementTypeCollection { get; private set; }

    public void AddReinforcementType(IReinforcementType reinforcementType)
    {
      ReinforcementTypeCollection[reinforcementType.Id] = reinforcementType;
    }
  }

  /// <summary>Ties a check zone to its reinforcement type.</summary>
  public class StructuralReinforcementAttribute
  {
    public IReinforcementType ReinforcementType { get; set; }
  }
}
