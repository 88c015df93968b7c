/*
 * Marks a member section as rigid, adding only a normal_type flag to MemberSection.
 */
using SolverMi;
using System;

namespace SolverM;

public partial class VelkaData
{

	[Serializable]
	public class Rigid_Section : MemberSection
	{
		public bool normal_type;


		public Rigid_Section() : base() { }


		public Rigid_Section(int id, int ix) : base(id, ix) { }
	}
}
