using System;
using System.Windows.Forms;


namespace BimPlusNORDEVANSettings
{
    /// <summary>
    /// Holds the connection settings of one model; a new instance describes the disconnected state,
    /// which Disconnect and DisconnectForDataServer store to clear a connection.
    /// </summary>
    public class BimPlusSettingsModel 
    {

        /// <summary>
        /// Guid.Empty while no connection exists, as set by the constructor.
        /// </summary>
        public Guid ModelId
        {
            get => m_modelId;
            set
            {
                this.m_modelId = value;
            }
        }

        /// <summary>
        /// Guid.Empty while no connection exists, as set by the constructor.
        /// </summary>
        public Guid ProjectId
        {
            get => m_projectId;
            set
            {
                this.m_projectId = value;
            }
        }

        /// <summary>
        /// Id of the team the model is connected to.
        /// Guid.Empty in case no connection exists.
        /// </summary>
        public Guid TeamId
        {
            get => m_teamId;
            set
            {
                this.m_teamId = value;
            }
        }

        /// <summary>
        /// Name of the team the model is connected to.
        /// Empty string in case no connection exists.
        /// </summary>
        public string TeamName
        {
            get => m_teamName;
            set
            {
                this.m_teamName = value;
            }
        }

        /// <summary>
        /// URL of the BIM<plus> server the model is connected to.
        /// Empty string in case no connection exists.
        /// </summary>
        public string BimPlusUrl
        {
            get => m_bimPlusUrl;
            set
            {
                this.m_bimPlusUrl = value;
            }
        }

        /// <summary>
        /// Name of the project the model is connected to.
        /// Empty string in case no connection exists.
        /// </summary>
        public string Project
        {
            get => m_project;
            set
            {
                this.m_project = value;
            }
        }

        /// <summary>
        /// Name of the model the model is connected to.
        /// Empty string in case no connection exists.
        /// </summary>
        public string Model
        {
            get => m_model;
            set
            {
                this.m_model = value;
            }
        }

        /// <summary>
        /// True in case current TORTETRA model is connected to a BIM<plus> model.
        /// </summary>
        public bool IsTortetraFileConnectedToBimPlus
        {
            get => m_isTortetraFileConnectedToBimPlus;
            set
            {
                this.m_isTortetraFileConnectedToBimPlus = value;
            }
        }

        /// <summary>
        /// Revision of connected model.
        /// </summary>
        public int RevisionId
        {
            // Backed by m_revisionNumber; -1 marks that no revision is connected.
            get => m_revisionNumber;
            set
            {
                this.m_revisionNumber = value;
            }
        }

        /// <summary>
        /// Every field gets the disconnected value here, so strings start as empty strings rather
        /// than null and ids as Guid.Empty.
        /// </summary>
        public BimPlusSettingsModel()
        {
            m_modelId = Guid.Empty;
            m_projectId = Guid.Empty;
            m_teamId = Guid.Empty;
            m_isTortetraFileConnectedToBimPlus = false;
            // -1 rather than 0 so that the disconnected state stays apart from any real revision
            // number.
            m_revisionNumber = -1;
            m_teamName="";
            m_bimPlusUrl="";
            m_project = "";
            m_model = "";
        }
        private Guid m_modelId;
        private Guid m_projectId;
        private Guid m_teamId;
        private bool m_isTortetraFileConnectedToBimPlus;
        private int m_revisionNumber;
        private string m_teamName;
        private string m_bimPlusUrl;
        private string m_project;
        private string m_model;
  }


    /// <summary>
    /// Handles the connection between the Tortetra Model and the BIM plus model.
    /// </summary>
    public partial class BimPlusSettings
    {
        
        /// <summary>
        /// Retrieves the settings for a given data server.
        /// If no settings exists yet, the settings are initialized as "disconnected".
        /// </summary>
        /// <param name="dataServer">The data server for which the settings should be retrieved.</param>
        public unsafe static BimPlusSettingsModel GetSettingForDataServer(
        ulong dataServer)
        {
            // The ulong is reinterpreted as a native IEP_DsHandler pointer, so the caller must
            // pass a handle value taken from that native object; any other number is dereferenced
            // as is.
            BimPlusSettingsModel pSetting = GetSettingForDataServerInternal((IEP_DsHandler*)dataServer);
            return pSetting;
        }

        /// <summary>
        /// Sets the settings of a given Tortetra model.
        /// </summary>
        /// <param name="dataServer">The data server for which the settings should be set.</param>
        /// <param name="setting">The settings to set.</param>
        /// <returns>True if settings were properly set, false otherwise.</returns>
        public unsafe static bool SetSettingForDataServer(ulong dataServer, BimPlusSettingsModel setting)
        {
            // Same handle rule as in GetSettingForDataServer: the ulong must be the address of a
            // live IEP_DsHandler.
            bool success = SetSettingForDataServerInternal((IEP_DsHandler*)dataServer, setting);
            return success;
        }

        /// <summary>
        /// Disconnects current Tortetra model from the BimPlus model defined in the settings.
        /// </summary>
        public static bool Disconnect()
        {
            // Stores a fresh default model, which overwrites every field with its disconnected
            // value rather than only clearing the flag.
            return SetSetting(new BimPlusSettingsModel());
        }

        /// <summary>
        /// Disconnects given data server from the BimPlus model defined in the settings.
        /// </summary>
        /// <param name="dataServer">Data server whose connection should be terminated.</param>
        public unsafe static bool DisconnectForDataServer(ulong dataServer)
        {
            // The ulong is cast to an IEP_DsHandler pointer before the settings are reset, so it
            // must hold a valid native handle.
            bool success = DisconnectForDataServerInternal((IEP_DsHandler*)dataServer);
            return success;
        }


        private unsafe static bool DisconnectForDataServerInternal(
      IEP_DsHandler* pDs)
        {
            // A default instance carries Guid.Empty ids, empty strings, false and revision -1,
            // which together make up the disconnected state.
            BimPlusSettingsModel pSetting = new BimPlusSettingsModel();

            bool success = SetSettingForDataServerInternal(pDs, pSetting);
            return success;
        }
    }
}
