using System;
using DraneNia.ThirdParty.SDK.Commands.Enums;

namespace DraneNia.ThirdParty.SDK.Commands.Infrastructure
{
    /// <summary>
    /// A command of a third party to the analysis program about its project, saving it first when asked.
    /// </summary>
    public abstract class ApplicationControlCommand : ApiMessage
    {
        protected ApplicationControlCommand()
        {
        }

        protected ApplicationControlCommand(Guid applicationIdentifier)
            : base(ApiMessageSource.ThirdParty, applicationIdentifier)
        {
        }

        protected ApplicationControlCommand(ApplicationControlCommand request, Guid responderIdentifier, ApiMessageStatus status, string message)
            : base(request, responderIdentifier, status, message)
        {
            SaveProject = request.SaveProject;
            SaveProjectAs = request.SaveProjectAs;
        }

        public bool SaveProject { get; set; }

        /// <summary>
        /// A file name (with or without path) to save the project as; null to keep its name.
        /// </summary>
        public string SaveProjectAs { get; set; }
    }
}
