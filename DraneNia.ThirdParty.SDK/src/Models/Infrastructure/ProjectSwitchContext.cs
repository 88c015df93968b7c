namespace DraneNia.ThirdParty.SDK.Models.Infrastructure
{
    /// <summary>
    /// The backup folder of a response and the one before it; another folder means another project.
    /// </summary>
    public sealed class ProjectSwitchContext
    {
        public ProjectSwitchContext(string actualProjectBackUpFolder, string previousProjectBackUpFolder)
        {
            ActualProjectBackUpFolder = actualProjectBackUpFolder;
            PreviousProjectBackUpFolder = previousProjectBackUpFolder;
        }

        public string ActualProjectBackUpFolder { get; }

        public string PreviousProjectBackUpFolder { get; }

        public bool IsProjectSwitch => ActualProjectBackUpFolder != PreviousProjectBackUpFolder;
    }
}
