using SyneLin.OpenModel.Connection;
using SyneLin.OpenModel.Geometry2D;
using SyneLin.OpenModel.Geometry3D;
using SyneLin.OpenModel.Loading;
using SyneLin.OpenModel.Material;
using SyneLin.OpenModel.Model;
using SyneLin.OpenModel.Result;

namespace MellaRia.Mapping
{
	/// <summary>
	/// Creates the check member and adds it to Iom container
	/// </summary>
	public class XEP_CheckMember1DMapping : XEP_BaseIomMapping
	{
		/// <summary>
		/// Empty constructor
		/// </summary>
		public XEP_CheckMember1DMapping()
			: base("")
		{
			// Nothing else to do
		}
		/// <summary>
		/// Transforms emd to iom
		/// </summary>
		/// <param name="mapCrtData"></param>
		public override void Run(XEP_MappingCurrentData mapCrtData)
		{
			// Only one check member is created per run, and it is stored in the shared mapping
			// data so later mappings can link their objects to it.
			var checkMember1D = new CheckMember1D();
			// Set Id of CheckMember1D as a mapping object for the whole Check
			mapCrtData.m_checkMember = checkMember1D;
			mapCrtData.m_iom.AddObject(checkMember1D);
		}
	}
}
