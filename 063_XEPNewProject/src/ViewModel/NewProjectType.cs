/*
 * Holds the display name, identifying GUID and image of one selectable new-project type.
 */
using System;
using System.Windows.Media;

namespace XEP_NewProject.ViewModel
{
    public class NewProjectType
    {
        public NewProjectType()
        {
        }

        public string Name { get; set; }

        public Guid ProjectGuid { get; set; }

        public ImageSource Image { get; set; }
    }
}
