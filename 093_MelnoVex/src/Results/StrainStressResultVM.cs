/*
 * Models the strain and stress result at a point, with one subclass per kind of component:
 * concrete, concrete opening, reinforcement bar, reinforcement layer and three kinds of tendon.
 * Each result carries its point and Id, and the reinforcement and tendon classes add additional
 * strain, additional stress and an owner id fixed at construction. The base class formats its
 * values into presented strings on demand and caches the formatted value. It also acts as an
 * equality comparer that matches results by strain and stress within tolerances. Container classes
 * hold lists of these points and a table of three characteristics sets.
 */
using IxveTix;
using System.Collections.Generic;

namespace MelnoVex.Results
{
    public abstract class StrainStressResultVM : IEqualityComparer<StrainStressResultVM>
    {
        /// <summary>
        /// Caches for the formatted values, built on first request and reused afterwards.
        /// </summary>
        private DocumentDoubleValueHtml presentedStrain, presentedStress;
        protected StrainStressResultVM(double strain, double stress, Point2D point, int id)
        {
            Strain = strain;
            Stress = stress;
            Point = point;
            Id = id;
        }

        public VALTETIAStringNumber PresentedStrain(EPresentedStrings ePresentedString, Variables variables, EnumVariable enumVariable = EnumVariable.Epsilon)
        {
            // Built only once. Later calls reuse the first DocumentDoubleValueHtml, so a different
            // variables or enumVariable argument, or a changed Strain, does not change it; only
            // ePresentedString varies per call.
            if (presentedStrain == null)
            {
                presentedStrain = new DocumentDoubleValueHtml(variables.Variable(enumVariable), Strain);
            }
            return new VALTETIAStringNumber(presentedStrain, ePresentedString);
        }
        public VALTETIAStringNumber PresentedStress(EPresentedStrings ePresentedString, Variables variables, EnumVariable enumVariable = EnumVariable.Sigma)
        {
            // Same one-time caching as PresentedStrain, with Sigma as the default variable.
            if (presentedStress == null)
            {
                presentedStress = new DocumentDoubleValueHtml(variables.Variable(enumVariable), Stress);
            }
            return new VALTETIAStringNumber(presentedStress, ePresentedString);
        }
        public double Strain { get; set; }
        public double Stress { get; set; }
        public Point2D Point { get; set; }
        public int Id { get; set; }

        /// <summary>
        /// Compares x with y and ignores Point and Id; strain tolerance is
        /// 1e-09, stress 0.001.
        /// </summary>
        public bool Equals(StrainStressResultVM x, StrainStressResultVM y)
        {
            // Strain is compared first, and a mismatch returns false without looking at stress.
            if (Precision.IsEqual(x.Strain, y.Strain, 1e-09) == false)
            {
                return false;
            }
            if (Precision.IsEqual(x.Stress, y.Stress, 0.001) == false)
            {
                return false;
            }
            return true;
        }

        public int GetHashCode(StrainStressResultVM obj)
        {
            return this.Strain.GetHashCode() ^ this.Stress.GetHashCode();
        }
    }

    /// <summary>
    /// Concrete point. PresentStrainLine is fixed at construction and defaults to false.
    /// </summary>
    public class StrainStressResultConcreteVM : StrainStressResultVM
    {
        public StrainStressResultConcreteVM(double strain, double stress, Point2D point, int id, bool presentStrainLine = false) : base(strain, stress, point, id)
        {
            PresentStrainLine = presentStrainLine;
        }
        public bool PresentStrainLine { get; private set; }
    }

    public class StrainStressResultConcreteOpeningVM : StrainStressResultConcreteVM
    {
        /// <summary>
        /// No flag is passed to the concrete constructor, so PresentStrainLine is always false for
        /// this class.
        /// </summary>
        public StrainStressResultConcreteOpeningVM(double strain, double stress, Point2D point, int id, int ownerId) : base(strain, stress, point, id)
        {
            OwnerId = ownerId;
        }

        public int OwnerId { get; set; }
    }

    public class StrainStressResultReinforcemenBarVM : StrainStressResultVM
    {
        /// <summary>
        /// The setters are private, so the additional values and OwnerId cannot change after
        /// construction.
        /// </summary>
        public StrainStressResultReinforcemenBarVM(double strain, double stress, double additionalStrain, double additionalStress, Point2D point, int id, int ownerId) : base(strain, stress, point, id)
        {
            AdditionalStrain = additionalStrain;
            AdditionalStress = additionalStress;
            OwnerId = ownerId;
        }
        public double AdditionalStrain { get; private set; }
        public double AdditionalStress { get; private set; }
        public int OwnerId { get; private set; }
    }

    public class StrainStressResultReinforcemenLayerVM : StrainStressResultVM
    {
        public StrainStressResultReinforcemenLayerVM(double strain, double stress, double additionalStrain, double additionalStress, Point2D point, int id, int ownerId) : base(strain, stress, point, id)
        {
            AdditionalStrain = additionalStrain;
            AdditionalStress = additionalStress;
            OwnerId = ownerId;
        }
        public double AdditionalStrain { get; private set; }
        public double AdditionalStress { get; private set; }
        public int OwnerId { get; private set; }
    }

    /// <summary>
    /// Abstract base shared by the PostTendon, UnbondedTendon and PreTendon classes. Those classes
    /// add no members, so only the runtime type tells them apart.
    /// </summary>
    public abstract class StrainStressResultTendonVM : StrainStressResultVM
    {
        protected StrainStressResultTendonVM(double strain, double stress, double additionalStrain, double additionalStress, Point2D point, int id, int ownerId) : base(strain, stress, point, id)
        {
            AdditionalStrain = additionalStrain;
            AdditionalStress = additionalStress;
            OwnerId = ownerId;
        }
        public double AdditionalStrain { get; private set; }
        public double AdditionalStress { get; private set; }
        public int OwnerId { get; private set; }
    }

    public class StrainStressResultPostTendonVM : StrainStressResultTendonVM
    {
        public StrainStressResultPostTendonVM(double strain, double stress, double additionalStrain, double additionalStress, Point2D point, int id, int ownerId) : base(strain, stress, additionalStrain, additionalStress, point, id, ownerId)
        {
        }
    }

    public class StrainStressResultUnbondedTendonVM : StrainStressResultTendonVM
    {
        public StrainStressResultUnbondedTendonVM(double strain, double stress, double additionalStrain, double additionalStress, Point2D point, int id, int ownerId) : base(strain, stress, additionalStrain, additionalStress, point, id, ownerId)
        {
        }
    }

    public class StrainStressResultPreTendonVM : StrainStressResultTendonVM
    {
        public StrainStressResultPreTendonVM(double strain, double stress, double additionalStrain, double additionalStress, Point2D point, int id, int ownerId) : base(strain, stress, additionalStrain, additionalStress, point, id, ownerId)
        {
        }
    }

    /// <summary>
    /// Points accepts any StrainStressResultVM subclass and starts as an empty list.
    /// </summary>
    public class ConcreteStrainStressResultsVM
	{
		public ConcreteStrainStressResultsVM()
		{
			Points = new List<StrainStressResultVM>();
        }
  
		public List<StrainStressResultVM> Points { get; set; }
	}

	/// <summary>
	/// Adds nothing to its base; only its type distinguishes it.
	/// </summary>
	public class ConcreteOpeningStrainStressResultsVM : ConcreteStrainStressResultsVM
	{
		public ConcreteOpeningStrainStressResultsVM()
		{ }
	}

    /// <summary>
    /// Bundles the three characteristics sets with the concrete model type. Arguments are stored
    /// exactly as given, with no null checks.
    /// </summary>
    public class CharacteristicsTableVM
    {
        public CharacteristicsTableVM(CharacteristicsVM crossSectionChars, CharacteristicsVM netChars, CharacteristicsVM transformedChars, EConcreteModelType concreteModelType)
        {
            CrossSectionChars = crossSectionChars;
            NetChars = netChars;
            TransformedChars = transformedChars;
            ConcreteModelType = concreteModelType;
        }

        public CharacteristicsVM CrossSectionChars { get; set; }
        public CharacteristicsVM NetChars { get; set; }
        public CharacteristicsVM TransformedChars { get; set; }
        public EConcreteModelType ConcreteModelType { get; set; }
    }
}
