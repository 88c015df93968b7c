/*
 * Resolves the layout working directory from a user directory and a current directory, with a
 * dialog service passed in for user interaction.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutRepository
{
    using Tortetra.Win32.IO;
    using System;
    using PrideLor.Services;

    public interface IXEP_LayoutWorkingDirectoryGetter
    {
        DirectoryInfo GetDirectory(String userDir, String currentDirectory, IXEP_DialogService diaSer);
    }
}
