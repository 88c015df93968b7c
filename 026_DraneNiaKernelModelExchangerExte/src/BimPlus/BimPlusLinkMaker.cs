/*
 * Turns BIMplus connection settings into a portal viewer link, using a fixed table that maps each
 * API address to its portal address. The table is built once in the constructor, and its keys are
 * exposed as the available API addresses.
 */
namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.BimPlus
{
	using System.Collections.Generic;
	using System.Linq;
	using GarveNor.CodeContracts;
	using DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus;
	using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;

	/// <inheritdoc />
	internal sealed class BimPlusLinkMaker : IBimPlusLinkMaker
	{
		private IDictionary<string,string> portalAddress;

		/// <summary>
		///     Initializes a new instance of the <see cref="BimPlusLinkMaker" /> class.
		/// </summary>
		public BimPlusLinkMaker()
		{
			PreparePortalAddress();
			AvailableApiUrls = this.portalAddress.Keys.ToList();
		}

		private void PreparePortalAddress()
		{
			portalAddress = new Dictionary<string, string>()
			{
				{"https://api-dev.bimplus.net",     "https://portal-dev.bimplus.net"},
				{"https://api-stage.bimplus.net",   "https://portal-stage.bimplus.net"},
				{"https://api.bimplus.net",         "https://portal.bimplus.net"},
			};
		}

		///<inheritdoc />
		public string GetBimPlusLink(BimPlusConnectionSetting settings)
		{
			Guard.IsNotNull(settings, nameof(settings));
			return GetLink(settings);
		}

		private string GetLink(BimPlusConnectionSetting settings)
		{
			var baseAddress = GetPortalAddress(settings.Shared?.BimPlusUrl);
			// Interpolation turns a null Shared or a null id into an empty string, which the
			// checks below treat as absent.
			var teamId = $"{settings.Shared?.TeamId}" ?? "";
			var projectId = $"{settings.Shared?.ProjectId}" ?? "";

			var projectid = string.IsNullOrEmpty(projectId) ? "" : $"project_id={projectId}";
			// The team parameter is only added after a project parameter. For example, project P
			// and team T give portal + "/viewer/#/viewer?project_id=P&team_id=T", while no project
			// gives just portal + "/viewer".
			var teamid = string.IsNullOrEmpty(teamId) || string.IsNullOrEmpty(projectId) ? "" : $"&team_id={teamId}";

			var addition = string.IsNullOrEmpty(projectid) && string.IsNullOrEmpty(teamid) ? "" : "/#/viewer?";

			return baseAddress + "/viewer" + addition + projectid + teamid;
		}

		///<inheritdoc />
		public string GetPortalAddress(string bimPlusUrl)
		{
			// An unknown, empty or null API address falls back to the portal of the default key,
			// so this never returns null.
			if (!string.IsNullOrWhiteSpace(bimPlusUrl) && portalAddress.ContainsKey(bimPlusUrl))
				return portalAddress[bimPlusUrl];

			return portalAddress["https://api-dev.bimplus.net"];
		}

		/// <inheritdoc />
		public IList<string> AvailableApiUrls { get; }
	}
}
