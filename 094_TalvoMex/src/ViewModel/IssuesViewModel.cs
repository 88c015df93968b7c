/*
 * Drives the issue panel: one view model is the DataContext of both a list control and a detail
 * control, and it switches between them through ViewDetailContent. Events from EventHandlerCore
 * update the image, the user name and the active control. Selecting an issue reads its image,
 * camera and objects from the API and pushes them into the host model. Saving goes the other way:
 * it reads the host camera, the host selection and a picture of the current view, and writes them
 * to the issue. Most commands act on _selectedIssue, the state shared across the class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using BimPlus.Client;
using BimPlus.Client.Integration;
using BimPlus.Sdk.Data.Bcf;
using BimPlus.Sdk.Data.TenantDto;
using Telerik.Windows.Controls;
using Task = System.Threading.Tasks.Task;
using Point = BimPlus.Sdk.Data.Bcf.Point;
using System.Windows.Input;
using TalvoMex.Model;
using TalvoMex.ResTrans;
using BimPlusNORDEVANSettings;
using TalvoMex.Views;
using BimPlus.Sdk.Data.UserAdministration;
using TalvoMex.Helpers;

namespace TalvoMex.ViewModel
{

	#region IssuesViewModel

	public class IssuesViewModel : NotifyPropertyChangedImpl
	{
        /// <summary>
        /// Returns the active window of the calling thread; ExportToBimPlus makes it the owner of
        /// the upload dialog.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetActiveWindow();

		private readonly IntegrationBase _integrationBase;
		/// <summary>
		/// Link to the host model. SelectIsue returns early when it is null, but
		/// AddSelectionToIssue and AddImageToIssue call it directly.
		/// </summary>
		private readonly NordevanWrapper _selectConnection;

		/// <summary>
		/// ///////////////////////////////////////
		/// Commands
		/// ///////////////////////////////////////
		/// </summary>
		private readonly DelegateCommand _bimPlusPortalLinkCommand;
		private readonly DelegateCommand _newIssueCommand;
		private readonly DelegateCommand _deleteIssueCommand;
		private readonly DelegateCommand _addSelectionCommand;
		private readonly DelegateCommand _removeSelectionCommand;
		private readonly DelegateCommand _issueDetailBackCommand;
		private readonly DelegateCommand _saveViewCommand;
		private readonly DelegateCommand _copyLinkCommand;
		private readonly DelegateCommand _exportToBimPlusCommand;
		private readonly DelegateCommand _bimPlusLogoutCommand;
		private readonly DelegateCommand _imageLinkCommand;

		private BitmapImage _issueImage;

		/// <summary>
		/// The issue that most commands act on. It is Guid.Empty until SelectIsue first sets it,
		/// and only SelectIsue assigns it.
		/// </summary>
		private Guid _selectedIssue = Guid.Empty;

		/// <summary>
		/// Both controls are created once and reused, and ViewDetailContent swaps between these two
		/// instances.
		/// </summary>
		private readonly IssuesListControl _issueListCtrl;
		private readonly IssueDetailControl _issueDetailCtrl;
		private object _viewDetailContent;

		/// <summary>
		/// ///////////////////////////////////////
		/// Constructors
		/// ///////////////////////////////////////
		/// </summary>
		/// <param name="selectConnection"></param>
		/// <param name="intBase"></param>
		public IssuesViewModel(NordevanWrapper selectConnection, IntegrationBase intBase)
		{
			this._selectConnection = selectConnection;
			this._integrationBase = intBase;
			_issueListCtrl = new IssuesListControl(intBase);
			_issueDetailCtrl = new IssueDetailControl(intBase);
			// Both controls bind to this one instance, so they see the same IssueImage and
			// commands.
			_issueListCtrl.DataContext = this;
			_issueDetailCtrl.DataContext = this;

			this._bimPlusPortalLinkCommand = new DelegateCommand(BimPlusPortalLink);
			this._newIssueCommand = new DelegateCommand(NewIssue);
			this._deleteIssueCommand = new DelegateCommand(DeleteIssue);
			this._addSelectionCommand = new DelegateCommand(AddSelection);
			this._removeSelectionCommand = new DelegateCommand(RemoveSelection);
			this._issueDetailBackCommand = new DelegateCommand(DetailBack);
			this._saveViewCommand = new DelegateCommand(SaveView);
			this._copyLinkCommand = new DelegateCommand(CopyLink);
			this._exportToBimPlusCommand = new DelegateCommand(ExportToBimPlus);
			this._bimPlusLogoutCommand = new DelegateCommand(Logout);
			this._imageLinkCommand = new DelegateCommand(ImageLink);

			// These handlers keep the panel in step with changes raised elsewhere. NewIssue also
			// comes back through IssueSelected when it raises OnIssueSelected.
			_integrationBase.EventHandlerCore.IssueSelected += EventHandlerCore_IssueSelected;
			_integrationBase.EventHandlerCore.IssueViewSelected += EventHandlerCore_IssueViewSelected;
			_integrationBase.EventHandlerCore.ProjectChanged += EventHandlerCore_ProjectChanged;
			_integrationBase.EventHandlerCore.ClientConnected += EventHandlerCore_ClientConnected;
			_integrationBase.EventHandlerCore.IssueDeleted += EventHandlerCoreOnIssueDeleted;
			// The panel starts on the list control.
			DisplayIssueList();
		}

		private void EventHandlerCoreOnIssueDeleted(object sender, BimPlusEventArgs bimPlusEventArgs)
		{
			Trace.WriteLine("EventHandlerCoreOnIssueDeleted");
			// Clears the image so the deleted issue's picture is not left bound before the list is
			// shown again.
			IssueImage = null;
			DisplayIssueList();
		}

		private void EventHandlerCore_ClientConnected(object sender, BimPlusEventArgs e)
		{
			// UserName reads live from _integrationBase, so raising the change is enough for
			// bindings to fetch the new value.
			NotifyPropertyChanged("UserName");
		}

		private void EventHandlerCore_ProjectChanged(object sender, BimPlusEventArgs e)
		{
			IssueImage = null;
			NotifyPropertyChanged("UserName");
			DisplayIssueList();
		}
		private void EventHandlerCore_IssueViewSelected(object sender, BimPlusEventArgs e)
		{
			// Loads the issue into the host but keeps the current control, unlike IssueSelected,
			// which also opens the detail control.
			SelectIsue(e.Id);
		}

		private void EventHandlerCore_IssueSelected(object sender, BimPlusEventArgs e)
		{
			SelectIsue(e.Id);
			ViewDetailContent = _issueDetailCtrl;
		}

		private void DisplayIssueList()
		{
			ViewDetailContent = _issueListCtrl;
		}

		/// <summary>
		/// Order: store the id, fetch the image, apply the camera only if the issue has one, then
		/// select the objects. It returns before selecting when there is no host connection or the
		/// API gives no object list.
		/// </summary>
		private void SelectIsue(Guid id)
		{
			_selectedIssue = id;
			var img = _integrationBase.ApiCore.Issues.GetIssueImage(_selectedIssue);
			IssueImage = img;

			var c = _integrationBase.ApiCore.Issues.GetPerspectiveCamera(_selectedIssue);
			if (c != null)
			{
				// Mapping: eye comes from CameraDirection, up from CameraUpVector and target from
				// CameraViewPoint. AddCameraToIssue writes them back the same way, so each value
				// returns to the field it came from.
				Nordevan3DPoint eye = new Nordevan3DPoint() {X = c.CameraDirection.X, Y = c.CameraDirection.Y, Z = c.CameraDirection.Z};
				Nordevan3DPoint up = new Nordevan3DPoint(){X = c.CameraUpVector.X, Y = c.CameraUpVector.Y, Z = c.CameraUpVector.Z};
				Nordevan3DPoint target = new Nordevan3DPoint(){X = c.CameraViewPoint.X, Y = c.CameraViewPoint.Y, Z = c.CameraViewPoint.Z};
				double fieldOfView = c.FieldOfView;
				NORDEVANPerspectiveCamera.NORDEVANPerspectiveCamera_Set(eye, up, target, fieldOfView);
			}

			List<Guid> s = _integrationBase.ApiCore.Issues.GetSelectedObjects(_selectedIssue);
			if (_selectConnection == null || s == null) return;

			ArrayList hshl = new ArrayList();

			try
			{
				// Each object id is resolved to its IFC id through the API, converted from IFC
				// GUID form, and wrapped in braces. Because ToArray runs before AddRange, a
				// failure for any one object leaves hshl empty. SelectObject is then still called
				// with the empty list.
				hshl.AddRange(s
					.Select(q => $"{{{IfcGuid.FromIfcGUID(_integrationBase.ApiCore.Objects.GetIfcId(q))}}}").ToArray());
			}
			catch (Exception)
			{
			}

			_selectConnection.SelectObject(hshl, true);
		}

		public string UserName
		{
			get => _integrationBase.UserName;
		}

		/// <summary>
		/// The setter raises the change on every assignment, even when the value is unchanged.
		/// </summary>
		public BitmapImage IssueImage
		{
			get { return _issueImage; }
			set
			{
				_issueImage = value;
				NotifyPropertyChanged("IssueImage");
			}
		}

		/// <summary>
		/// ///////////////////////////////////////
		/// Command properties
		/// ///////////////////////////////////////
		/// </summary>
		public ICommand BimPlusPortalLinkCommand => this._bimPlusPortalLinkCommand;

		public ICommand NewIssueCommand => this._newIssueCommand;

		public ICommand DeleteIssueCommand => this._deleteIssueCommand;

		public ICommand AddSelectionCommand => this._addSelectionCommand;

		public ICommand RemoveSelectionCommand => this._removeSelectionCommand;

		public ICommand IssueDetailBackCommand => this._issueDetailBackCommand;
		public ICommand SaveViewCommand => this._saveViewCommand;
		public ICommand CopyLinkCommand => this._copyLinkCommand;
		public ICommand ExportToBimPlusCommand => this._exportToBimPlusCommand;
		public ICommand BimPlusLogoutCommand => this._bimPlusLogoutCommand;
		public ICommand ImageLinkCommand => this._imageLinkCommand;

		/////////////////////////////////////////////////////////
		/// Command Methods
		/////////////////////////////////////////////////////////
		private void BimPlusPortalLink(object obj)
		{
			Process.Start(GetBimPlusLink(false));
		}

		/// <summary>
		/// Worked example with project P, team T and issue I, and no login: portal +
		/// "/#/viewer?project_id=P&amp;team_id=T&amp;issue_id=I". The team is dropped when there is
		/// no project. The issue is still appended without a project, giving
		/// "/#/viewer?&amp;issue_id=I". With nothing set, only the portal address is returned.
		/// </summary>
		private string GetBimPlusLink(bool withLogin)
		{
			var login = withLogin? GetLoginUrlTokenToken() : string.Empty;
			var adr = GetPortalAdress();
			var prId = _integrationBase.CurrentProject?.Id.ToString() ?? "";
			var tId = _integrationBase.CurrentTeam?.Id.ToString() ?? "";
			var pid = string.IsNullOrEmpty(prId) ? "" : "project_id=" + prId;
			var tid = (string.IsNullOrEmpty(tId) || string.IsNullOrEmpty(prId)) ? "" : "&team_id=" + tId;
			var iid = Guid.Empty == _selectedIssue ? "" : $"&issue_id={_selectedIssue}";
			var url = (string.IsNullOrEmpty(pid) && string.IsNullOrEmpty(tid) && string.IsNullOrEmpty(iid)) ? "" : "/#/viewer?";
			return adr + login + url + pid + tid + iid;
		}

		private string GetLoginUrlTokenToken()
		{
			Guid t = _integrationBase.ApiCore.AccessToken();
			var token = "/? embedded = 1 & token =" + t.ToString();
			return token;
		}

		/// <summary>
		/// Maps the API server address to its portal. Any other server yields an empty string, so
		/// the link then starts with the path alone.
		/// </summary>
		private string GetPortalAdress()
		{
			string adr = _integrationBase.ServerName;
			string location = "";
			switch (adr)
			{
				case "https://api-dev.bimplus.net":
					location = "https://portal-dev.bimplus.net";
					break;
				case "https://api-stage.bimplus.net":
					location = "https://portal-stage.bimplus.net";
					break;
				case "https://api.bimplus.net":
					location = "https://portal.bimplus.net";
					break;
				case "http://localhost/bimplus.server.web":
					location = "http://localhost:3000";
					break;
			}

			return location;
		}

		/// <summary>
		/// Replaces rather than adds: every object stored on the issue is removed first, then the
		/// host's current selection and camera are written.
		/// </summary>
		private void AddSelection(object obj)
		{
			JustRemoveSelection();
			AddSelectionToIssue(_selectedIssue);
		}
		
		/// <summary>
		/// Empties the issue's object list and reloads the issue, so the host shows the emptied
		/// selection along with the image and camera.
		/// </summary>
		private void RemoveSelection(object obj)
		{
			JustRemoveSelection();
			SelectIsue(_selectedIssue);
		}

		private void JustRemoveSelection()
		{
			// Each object is removed with its own API call; a null list means nothing is removed.
			var selection = _integrationBase.ApiCore.Issues.GetSelectedObjects(_selectedIssue);
			if (selection == null) return;
			foreach (Guid guid in selection)
			{
				_integrationBase.ApiCore.Issues.RemoveSelectedObject(_selectedIssue, guid);
			}
		}

		/// <summary>
		/// A null project and an empty project id show the same message. After the issue is posted,
		/// the host selection, camera and view picture are attached. Raising OnIssueSelected then
		/// reaches EventHandlerCore_IssueSelected, which opens the detail control.
		/// </summary>
		private void NewIssue(object obj)
		{
			DtoIssue issue = new DtoIssue()
			{
				Classification = "Problem",
				Name = "New task #",
				Status = "Open",
			};
			if (_integrationBase.CurrentProject == null)
			{
				MessageBox.Show(Resources.ProjectMustBeSelected, Resources.DlgCaption);
				return;
			}
			var id = _integrationBase.CurrentProject.Id;
			if (Guid.Empty == id)
			{
				MessageBox.Show(Resources.ProjectMustBeSelected, Resources.DlgCaption);
				return;
			}
            // The returned DTO replaces the local one, so issue.Id is the id the server assigned.
            issue = _integrationBase.ApiCore.Projects.PostDtoIssue(id, issue);
            AddSelectionToIssue(issue.Id);
            AddImageToIssue(issue.Id);
			_integrationBase.EventHandlerCore.OnIssueSelected(new BimPlusEventArgs() {Id = issue.Id});
		}

		private void DeleteIssue(object obj)
		{
			// Does nothing when no issue is selected. On success this method changes no view
			// itself; the IssueDeleted handler switches back to the list.
			if(Guid.Empty == _selectedIssue) return;
			MessageBoxResult res = MessageBox.Show(Resources.DeleteIssue, Resources.DlgCaption, MessageBoxButton.YesNo);
			if(res != MessageBoxResult.Yes) return;
			if (!_integrationBase.ApiCore.Issues.DeleteIssue(_selectedIssue))
			{
				MessageBox.Show(Resources.IssueCannotDel, Resources.DlgCaption);
			}
		}

		private void AddImageToIssue(Guid issueId)
		{
			// If the host returns no picture, nothing is uploaded and the issue is not reloaded.
			var clip = _selectConnection.CopyCurrentViewIntoClipboard();
			if (clip == null) return;
			_integrationBase.ApiCore.Issues.PutIssueImage(issueId, clip);
			// This reloads _selectedIssue, not issueId. In NewIssue that is still the previous
			// issue until OnIssueSelected runs.
			SelectIsue(_selectedIssue);
		}
		private void AddSelectionToIssue(Guid issueId)
		{
			ArrayList selObj = new ArrayList();
			string selGuid = "";
			_selectConnection.GetCurrentSelObjects(ref selObj, ref selGuid);
			// The camera is stored before the objects, so the issue gets the current camera even
			// when nothing is selected.
			AddCameraToIssue(issueId);
			foreach (string q in selObj)
			{
				// Host selection entries must parse as Guids; Guid.Parse throws otherwise. They
				// are converted to IFC GUID form and resolved to ids within the current project.
				var ifcGuid = IfcGuid.ToIfcGuid(Guid.Parse(q));
				var bimPlusId = _integrationBase.ApiCore.Projects.GetBimPlusId(_integrationBase.CurrentProject.Id, ifcGuid);
				_integrationBase.ApiCore.Issues.AddSelectedObject(issueId, bimPlusId);
			}
		}

		private void AddCameraToIssue(Guid issueId)
		{
			// When the host has no perspective camera, the issue's stored camera is left
			// unchanged.
			if (!NORDEVANPerspectiveCamera.GetPerspectiveCamera(out var eye, out var up, out var target, out var fieldOfView))
				return;
			var camera = new PerspectiveCamera()
			{
				CameraDirection = new Direction(eye.X, eye.Y, eye.Z),
				CameraUpVector = new Point(up.X, up.Y, up.Z),
				CameraViewPoint = new Point(target.X, target.Y, target.Z),
				FieldOfView = fieldOfView
			};

			_integrationBase.ApiCore.Issues.SetPerspectiveCamera(issueId, camera);
		}
		/////////////////////////////////////////////////////////
		///Properties for user controles
		////////////////////////////////////////////////////////
		public object ViewDetailContent
		{
			get => _viewDetailContent;
			set
			{
				_viewDetailContent = value;
				NotifyPropertyChanged("ViewDetailContent");
			}
		}

		/////////////////////////////////////////////////////////
		///Methods for user controls
		////////////////////////////////////////////////////////

		private void DetailBack(object obj)
		{
			DisplayIssueList();
		}

		/// <summary>
		/// The camera is written first, then the picture is uploaded; AddImageToIssue then reloads
		/// the issue.
		/// </summary>
		private void SaveView(object o)
		{
			AddCameraToIssue(_selectedIssue);
			AddImageToIssue(_selectedIssue);
		}

		private void CopyLink(object o)
		{
			Clipboard.SetText(GetBimPlusLink(false));
			MessageBox.Show(Resources.IssueCopiedClip, Resources.DlgCaption);
		}

		/// <summary>
		/// Uses the update dialog when the stored model id matches a division of the stored
		/// project; otherwise, or when the project is not found, it uses the upload dialog. The
		/// dialog is modal and owned by the active native window. The project reload is awaited
		/// only after the dialog closes.
		/// </summary>
		private async void ExportToBimPlus(object o)
		{
			DtoDivision division = null;
			Guid nordevanProjectId = BimPlusSettings.GetProjectId();
			var project = _integrationBase.ApiCore.Projects.GetDtoProject(nordevanProjectId);
			if (project != null && Guid.Empty != project.Id)
			{
				List<DtoDivision> divisions = _integrationBase.ApiCore.Divisions.GetProjectDivisions(project.Id);
				Guid nordevanModelId = BimPlusSettings.GetModelId();
				division = divisions.FirstOrDefault(q => q.Id == nordevanModelId);
			}

			Window uploadWin;
			if (null != division) uploadWin = new BimPlusUploadUpdateView();
			else uploadWin = new BimPlusUploadView();
			BimPlusUploadViewModel viewmodel = new BimPlusUploadViewModel(_integrationBase, division, _selectConnection);
			uploadWin.DataContext = viewmodel;
			IntPtr handle = GetActiveWindow();
			new WindowInteropHelper(uploadWin).Owner = handle;
			uploadWin.ShowActivated = true;
			uploadWin.ShowInTaskbar = false;
			NordevanThemeManager.ApplyCurrentTheme(uploadWin.Resources.MergedDictionaries);
			uploadWin.ShowDialog();
			await BimPlusConnector.Instance.ProjectChanged();
		}

		private void Logout(object o)
		{
			BimPlusConnector.Instance.Logout();
		}

		private void ImageLink(object o)
		{
			var previewWin = new ImagePreview();
			var img = _integrationBase.ApiCore.Issues.GetIssueImage(_selectedIssue);
			// Adds 5 to each dimension around the image.
			previewWin.Width = img.Width + 5;
			previewWin.Height = img.Height + 5;
			previewWin.Image.Source = img;
			previewWin.ShowDialog();
		}

	}

	#endregion
}
