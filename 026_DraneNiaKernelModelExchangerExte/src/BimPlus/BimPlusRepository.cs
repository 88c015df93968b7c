/*
 * Holds the BIMplus selection chain of team, project, division and revision, keeping the list
 * offered at each level and the item chosen from it. InitializeAsync stores the client and
 * settings, clears everything, and restores selections from the saved settings level by level, but
 * only when the settings say the file is connected. Any exception during that restore leaves the
 * empty defaults. Afterwards, each set-selection method stores the user's choice, clears every
 * level below it and reloads the lists beneath. Divisions are kept only when their disciplines are
 * empty or include the structural analysis discipline, and revisions are listed highest number
 * first.
 */
namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.BimPlus
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using GarveNor.CodeContracts;
	using ModelExchanger.BimPlus.Client.Contracts;
	using ModelExchanger.BimPlus.Client.Models;
	using DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus;
	using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;

	internal sealed class BimPlusRepository : IBimPlusRepository
	{
		/*
Only models that contain the structural analysis discipline are offered.
Disciplines differ between teams, so this discipline is identified by its id.
This discipline is "SStructure/EStructure (Analytical for transfer of analysis parameters)".
		*/
		private readonly Guid disciplineStructuralAnalysis = Guid.Parse("f8a4b995-4c06-4b0e-b4d2-4e68f56a8496");

		/// <summary>
		/// Both fields are set only by InitializeAsync, so it must run before any set-selection
		/// method that loads data.
		/// </summary>
		private IBimPlusClient bimPlusClient;
		private BimPlusConnectionSetting settings;

		/// <inheritdoc />
		public IList<BimPlusApiTeam> Teams { get; private set; } = new List<BimPlusApiTeam>();

		/// <inheritdoc />
		public IList<BimPlusApiProject> Projects { get; private set; } = new List<BimPlusApiProject>();

		/// <inheritdoc />
		public IList<BimPlusApiDivision> Divisions { get; private set; } = new List<BimPlusApiDivision>();

		/// <inheritdoc />
		public IList<BimPlusApiRevision> Revisions { get; private set; } = new List<BimPlusApiRevision>();

		/// <inheritdoc />
		public async Task InitializeAsync(IBimPlusClient bimClient, BimPlusConnectionSetting bimSettings)
		{
			this.bimPlusClient = Guard.IsNotNull(bimClient, nameof(bimClient));
			this.settings = Guard.IsNotNull(bimSettings, nameof(bimSettings));

			// Any failure while restoring, such as a network error or several teams matching the
			// saved slug, resets all lists and selections to empty.
			try
			{
				await SetDefaultsAsync();
			}
			catch (Exception)
			{
				this.PrepareDefault();
			}
		}
		private bool IsConnectedMode()
		{
			// A null Shared throws here; during initialization that lands in the catch and yields
			// the defaults.
			return this.settings.Shared.TortetraFileBimPlusConnectionState == TortetraFileBimPlusConnectionState.Connected;
		}

		#region Team

		/// <inheritdoc />
		public BimPlusApiTeam SelectedTeam { get; private set; }

		/// <inheritdoc />
		public async Task SetSelectedTeamAsync(BimPlusApiTeam selection)
		{
			// The selection is stored before the handler runs, because the handler clears only the
			// levels below and reads this value.
			this.SelectedTeam = selection;
			await HandleTeamChangeByUserAsync();
		}

		#endregion //Team

		#region Projects

		/// <inheritdoc />
		public BimPlusApiProject SelectedProject { get; private set; }

		/// <inheritdoc />
		public async Task SetSelectedProjectAsync(BimPlusApiProject selection)
		{
			this.SelectedProject = selection;

			await HandleProjectChangeByUserAsync();
		}

		#endregion //Projects

		#region Division

		/// <inheritdoc />
		public BimPlusApiDivision SelectedDivision { get; private set; }

		/// <inheritdoc />
		public async Task SetSelectedDivisionAsync(BimPlusApiDivision selection)
		{
			this.SelectedDivision = selection;

			await HandleDivisionChangeByUserAsync();
		}

		#endregion //Division

		#region Revision

		/// <inheritdoc />
		public BimPlusApiRevision SelectedRevision { get; private set; }

		/// <inheritdoc />
		public void SetSelectedRevision(BimPlusApiRevision selection)
		{
			this.SelectedRevision = selection;
		}

		#endregion //Revision

		private async Task SetDefaultsAsync()
		{
			var isConnected = this.IsConnectedMode();

			// Clearing first guarantees that any level skipped below keeps an empty list and a
			// null selection.
			PrepareDefault();

			// Team
			await LoadTeamsFromSettingAsync(isConnected);
			// Project
			await LoadProjectsFromSettingAsync(isConnected ? this.SelectedTeam?.Slug : null);
			// Division
			await LoadDivisionsFromSettingAsync(isConnected ? this.SelectedProject?.Id : null);
			// Revision
			await LoadRevisionsFromSettingAsync(isConnected ? this.SelectedDivision?.Id : null);
		}

		private async Task LoadTeamsFromSettingAsync(bool isConnected)
		{
			var teams = await bimPlusClient.GetTeamsAsync();
			Teams = new List<BimPlusApiTeam>(teams);

			// The saved value may match either a team's name or its slug; no saved value, or
			// disconnected mode, leaves no team selected.
			if (string.IsNullOrWhiteSpace(settings.Shared.BimPlusTeamSlug) || !isConnected)
				SelectedTeam = null;
			else
				SelectedTeam = Teams.SingleOrDefault(item => item.Name == settings.Shared.BimPlusTeamSlug ||
															 item.Slug == settings.Shared.BimPlusTeamSlug);
		}

		private async Task LoadProjectsFromSettingAsync(string teamSlug)
		{
			if (string.IsNullOrWhiteSpace(teamSlug))
				return;

			// The slug only gates the load; it is not passed on.
			await LoadProjectFromSettingForCorrectTeamSlugAsync();
		}

		private async Task LoadProjectFromSettingForCorrectTeamSlugAsync()
		{
			var postToArray = await bimPlusClient.GetProjectsAsync();

			Projects = new List<BimPlusApiProject>(postToArray);

			// Among projects sharing the saved name, the one whose id equals the saved ProjectId
			// sorts first, since true orders before false in descending order; without such a
			// match the first same-named project is taken.
			if (!string.IsNullOrWhiteSpace(settings.Shared.BimPlusProject))
				SelectedProject = Projects.Where(project => project.Name == settings.Shared.BimPlusProject)
					.OrderByDescending(project => project.Id == settings.Shared.ProjectId).FirstOrDefault();

			// If no project matched by name, the saved id alone is tried.
			if (SelectedProject == null)
			{
				if (settings.Shared.ProjectId.HasValue)
					SelectedProject =
						Projects.SingleOrDefault(project => project.Id == settings.Shared.ProjectId.Value);
			}
		}

		private async Task LoadDivisionsFromSettingAsync(Guid? projectId)
		{
			if (!projectId.HasValue)
				return;

			await LoadDivisionsFromSettingValidProjectIdAsync(projectId.Value);
		}

		private async Task LoadDivisionsFromSettingValidProjectIdAsync(Guid projectId)
		{
			var postToArray = (await bimPlusClient.GetDivisionsAsync(projectId));
			// The list is filtered before the saved selection is matched, so a saved division
			// lacking the structural discipline cannot be selected.
			var validDivisions = await FilterInvalidModelsAsync(postToArray);
			Divisions = validDivisions;

			if (!string.IsNullOrWhiteSpace(settings.Shared.BimPlusDivision))
				SelectedDivision = Divisions.Where(division => division.Name == settings.Shared.BimPlusDivision)
					.OrderByDescending(division => division.Id == settings.Shared.DivisionId).FirstOrDefault();

			if (SelectedDivision == null)
			{
				if (settings.Shared.DivisionId.HasValue)
					SelectedDivision =
						Divisions.SingleOrDefault(division => division.Id == settings.Shared.DivisionId.Value);
			}
		}

		private async Task LoadRevisionsFromSettingAsync(Guid? divisionId)
		{
			if (!divisionId.HasValue)
				return;

			await LoadRevisionsFromSettingValidIdAsync(divisionId.Value);
		}

		private async Task LoadRevisionsFromSettingValidIdAsync(Guid divisionId)
		{
			var postToArray = await bimPlusClient.GetDivisionRevisionsAsync(divisionId);
			Revisions = new List<BimPlusApiRevision>(postToArray.OrderByDescending(revision => revision.RevisionNumber));

			// Revisions are matched only by number; without a saved number none is selected,
			// although the list is still filled.
			if (settings.Shared.RevisionNumber.HasValue)
			{
				SelectedRevision =
					Revisions.SingleOrDefault(revision => revision.RevisionNumber == settings.Shared.RevisionNumber.Value);
			}
		}

		#region Preparation

		/// <summary>
		/// Each Prepare method clears its own level and calls the next one down, so clearing a
		/// level always clears everything beneath it.
		/// </summary>
		private void PrepareDefault()
		{
			Teams = new List<BimPlusApiTeam>();
			SelectedTeam = null;

			PrepareForTeamChange();
		}

		private void PrepareForTeamChange()
		{
			Projects = new List<BimPlusApiProject>();
			SelectedProject = null;

			PrepareForProjectChange();
		}

		private void PrepareForProjectChange()
		{
			Divisions = new List<BimPlusApiDivision>();
			SelectedDivision = null;

			PrepareForDivisionChange();
		}

		private void PrepareForDivisionChange()
		{
			Revisions = new List<BimPlusApiRevision>();
			SelectedRevision = null;
		}

		#endregion //Preparation

		#region Loadingchange

		private async Task HandleTeamChangeByUserAsync()
		{
			PrepareForTeamChange();

			// Selected team
			bimPlusClient.TeamSlug = SelectedTeam?.Slug;

			if (SelectedTeam?.Slug == null)
				return;


			await LoadDataForTeamChangeAsync();
		}

		/// <summary>
		/// PrepareForTeamChange has just cleared the selected project and division, so only the
		/// project list is loaded here; the other two calls return at once.
		/// </summary>
		private async Task LoadDataForTeamChangeAsync()
		{
			// Projects for team
			await LoadProjectsAsync();

			// Divisions for project
			await LoadDivisionsForGuidAsync(SelectedProject?.Id);

			// Revisions for division
			await LoadRevisionsForGuidAsync(SelectedDivision?.Id);
		}

		private async Task HandleProjectChangeByUserAsync()
		{
			// Clears divisions and revisions but not the project just chosen; since
			// SelectedDivision is now null, only the divisions are reloaded.
			PrepareForProjectChange();

			// Divisions for project
			await LoadDivisionsForGuidAsync(SelectedProject?.Id);

			// Revisions for division
			await LoadRevisionsForGuidAsync(SelectedDivision?.Id);
		}

		private async Task HandleDivisionChangeByUserAsync()
		{
			PrepareForDivisionChange();

			// Revisions for division
			await LoadRevisionsForGuidAsync(SelectedDivision?.Id);
		}

		#endregion //Loadingchange

		#region Load from project

		private async Task LoadProjectsAsync()
		{
			var postToArray = await bimPlusClient.GetProjectsAsync();
			Projects = new List<BimPlusApiProject>(postToArray);
		}

		private async Task LoadDivisionsForGuidAsync(Guid? projectId)
		{
			if (projectId == null) return;

			var postToArray = await bimPlusClient.GetDivisionsAsync(projectId.Value);
			var validDivisions = await FilterInvalidModelsAsync(postToArray);
			Divisions = validDivisions;
		}

		private async Task<List<BimPlusApiDivision>> FilterInvalidModelsAsync(BimPlusApiDivision[] input)
		{
			var result = new List<BimPlusApiDivision>();

			foreach (var bimPlusApiDivision in input)
			{
				// A default token cannot be cancelled; disciplines are fetched one division at a
				// time, with one call per division.
				var token = new CancellationToken();
				var disciplines = await bimPlusClient.GetDisciplinesAsync(bimPlusApiDivision.Id, token);

				if (ContainModelValidDisciplines(disciplines))
					result.Add(bimPlusApiDivision);
			}

			return result;
		}
		/// <summary>
		/// A division whose discipline list is null or empty is kept; otherwise at least one
		/// discipline must carry the structural analysis id. For example, a division with only
		/// other disciplines is dropped.
		/// </summary>
		public bool ContainModelValidDisciplines(IReadOnlyList<BimPlusApiDiscipline> disciplines)
		{
			if (disciplines == null)
				return true;
			if (!disciplines.Any())
				return true;

			return disciplines.Where(item => item.Id == disciplineStructuralAnalysis).ToList().Any();
		}

		private async Task LoadRevisionsForGuidAsync(Guid? dividsionId)
		{
			if (dividsionId == null) return;

			var postToArray = await bimPlusClient.GetDivisionRevisionsAsync(dividsionId.Value);
			// Revisions are stored with the highest RevisionNumber first, as during
			// initialization.
			Revisions = new List<BimPlusApiRevision>(postToArray.OrderByDescending(revision => revision.RevisionNumber));
		}

		#endregion //Load from project
	}
}
