/// <summary>
/// The checks the engine runs and the codes it runs them for.
/// </summary>
public class Calculation
{
	public enum Type
	{
		Resistance,
		Linear,
		ManualFlexureCheck,
		Shear,
		Torsion,
		Interaction,
		DetailingRules,
		BrittleFailure,
		StressLimitation,
		CrackWidth,
		Stiffness,
		Deflection,
		Fatigue,
		Anchorage,
		InternalForces
	}

	public enum Code
	{
		EN,
		AASHTO,
		EC23
	}
}
