/*
 * Wraps one result item and its strain and stress result as a table row model. It pairs the
 * computed stress and strain with the limits of the item's material, choosing each limit by sign.
 * The limits and ExtremeCheckValue are computed again on every read rather than stored.
 */
namespace MelnoVex.Document.Checks
{
	using System;
	using MelnoVex.Results;
	using IxveTix;

	/// <summary>
	/// whole result class
	/// </summary>
	public class CompleteResults : IStrainStressResponseVM
	{
		public CompleteResults(BaseItemVM baseItemVM, StrainStressResultVM strainStressResultVM)
		{
			BaseItemVM = baseItemVM;
			StrainStressResultVM = strainStressResultVM;
		}

		public BaseItemVM BaseItemVM { get; }

		public StrainStressResultVM StrainStressResultVM { get; }

		public VALTETIAString Name => BaseItemVM.PresentationNameWithName;
		//Sigma
		public double Stress => this.StrainStressResultVM.Stress;

		/// <summary>
		/// A negative stress selects the compressive limit, and zero or positive selects the
		/// tensile one; it is 0 when the item or its material is missing.
		/// </summary>
		public double StressLimit
		{
			get
			{
				if (BaseItemVM?.Material == null)
				{
					return 0;
				}

				//design load condition
				if (Stress < 0)
				{
					return BaseItemVM.Material.LimitationCompresiveStress;
				}

				return BaseItemVM.Material.LimitationTensileStress;
			}
		}
		//Epsilon

		public double Eps => this.StrainStressResultVM.Strain;

		/// <summary>
		/// Same rule as StressLimit, applied to the strain and the strain limits.
		/// </summary>
		public double EpsLimit
		{
			get
			{
				if (BaseItemVM?.Material == null)
				{
					return 0;
				}

				//design load condition
				if (Eps < 0)
				{
					return BaseItemVM.Material.LimitationCompresiveStrain;
				}

				return BaseItemVM.Material.LimitationTensileStrain;
			}
		}



		//Ni for colorring row depend on extremecheckvalue
		public double ExtremeCheckValue
		{
			get
			{
				// The result is the value divided by the limit's magnitude, so it keeps the
				// value's sign: Stress -12 with limit -20 gives -0.6. The stress ratio is used
				// unless |Stress| equals |StressLimit| within Precision tolerance; only then is
				// the strain ratio returned. A zero limit in the chosen branch yields 0.
				if (StressLimit == 0 && EpsLimit == 0)
					return 0;
				//zero comparision cannot be used, different order on input units
				if (!Precision.IsZero(Math.Abs(Stress) - Math.Abs(StressLimit)))
				{
					if (StressLimit == 0)
						return 0;
					else
						return Stress / Math.Abs(StressLimit);
				}

				if (EpsLimit == 0)
					return 0;
				else
					return Eps / Math.Abs(EpsLimit);
			}

		}
	}
}
