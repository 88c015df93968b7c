using System.IO;
using System.Linq;
using XEP_ESAArchiveReader;
using Xunit;

namespace OpenApi.Tests
{
    /// <summary>
    /// 096's reader of the uncompressed part of a project file, on the archive library's stand-in (a project file
    /// is a zip). Texts written "@{code}" are decoded from the code strings beside the tests
    /// (EP_ProjectData.dll.DEF_CODESTR.xml). Pictures are not read here: they become WPF images, which Mono cannot
    /// load.
    /// </summary>
    public class ArchiveTests
    {
        private readonly string folder = TestFiles.Folder();

        [Fact]
        public void ProjectInfoIsReadAndItsCodedNamesDecoded()
        {
            var path = TestFiles.Project(folder, "bridge.esa",
                ("adm_model.json", "[]"),
                ("ProjectInfo.xml", "<ProjectInfo>" +
                    "<Info Name=\"@{ProjectData.2eProjectInfo}\" Value=\"\" />" +
                    "<Info Name=\"@{ProjectData.2eProjectName}\" Value=\"Bridge over the river\" />" +
                    "<Info Name=\"@{ProjectData.2eAuthor}\" Value=\"@{NoSuch.2eCode}\" />" +
                    "<Info Name=\"Checked\" />" +
                    "</ProjectInfo>"));

            using (var reader = new ArchiveReader())
            {
                Assert.True(reader.OpenArchive(path));
                Assert.True(reader.GetFileCount(out var count));
                Assert.Equal(2u, count);
                Assert.True(reader.GetProjectInfo(out var info));
                Assert.Equal(new[] { ("Project name", "Bridge over the river"), ("Author", "@{NoSuch.2eCode}"), ("Checked", "") },
                    info.Select(item => (item.Name, item.Value)));
                Assert.True(reader.CloseArchive());
                Assert.False(reader.GetFileCount(out _));
                Assert.Equal("There are no files to read!", reader.LastError);
            }
        }

        [Fact]
        public void ProjectFileWithoutInfoOrNoArchiveIsRefused()
        {
            using (var reader = new ArchiveReader())
            {
                Assert.True(reader.OpenArchive(TestFiles.Project(folder, "plain.esa", ("adm_model.json", "[]"))));
                Assert.False(reader.GetProjectInfo(out var info));
                Assert.Empty(info);

                var notAnArchive = Path.Combine(folder, "notes.esa");
                File.WriteAllText(notAnArchive, "not a project");
                Assert.False(reader.OpenArchive(notAnArchive));
                Assert.NotEmpty(reader.LastError);
                Assert.False(reader.OpenArchive(Path.Combine(folder, "missing.esa")));
            }
        }
    }
}
