/*
 * Supplies the rolled profile database as a stream read from a JSON resource embedded in the
 * executing assembly, through the EmbeddedFileService base. GetManifestResourceStream returns null
 * when no resource has that exact name.
 */
using System.IO;
using System.Reflection;
using DraneNia.Kernel.Common.Implementation.Files;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.CrossSection
{
    internal sealed class RolledProfilesDatabaseEmbeddedFileService : EmbeddedFileService, IRolledProfilesDatabaseEmbeddedFileService
    {
        public override Stream CreateStream()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            return assembly.GetManifestResourceStream("DraneNia.Kernel.ModelExchangerExtension.Implementation.Files.RolledProfilesDatabase.json");
        }
    }
}
