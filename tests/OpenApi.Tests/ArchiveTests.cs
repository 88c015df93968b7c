/*
 * Tests of ArchiveReader on project files that are zip archives, built by TestFiles.Project or
 * directly with ZipFile in a folder for each test. The instance API is used in the order open,
 * query, close: GetFileCount and GetProjectInfo answer while an archive is open, and after
 * CloseArchive they fail with a reason in LastError. The static API works through a token that
 * OpenEsaUncompressedPartArchive fills. File names and buffers are fetched by index, each buffer
 * is freed with the same token, and the token is closed in a finally block.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using XEP_ESAArchiveReader;
using Xunit;

namespace OpenApi.Tests
{
    /// <summary>
    /// 096's reader of the uncompressed part of a project file, on the archive library's stand-in (a project file
    /// is a zip). Texts written "@{code}" are decoded from the code strings beside the tests
    /// (EP_ProjectData.dll.DEF_CODESTR.xml). A picture becomes a WPF image, which Mono cannot load: its bytes are read
    /// here through the reader's entry points, as GetPictures reads them before decoding.
    /// </summary>
    public class ArchiveTests
    {
        /// <summary>
        /// xUnit creates a new instance for each fact, so TestFiles.Folder is called once per fact.
        /// </summary>
        private readonly string folder = TestFiles.Folder();

        [Fact]
        public void ProjectInfoIsReadAndItsCodedNamesDecoded()
        {
            // The archive holds two entries, which matches the count of 2 asserted below.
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
                // The first Info entry does not appear in the result, the other coded names are
                // expected as "Project name" and "Author", an unknown code in a value stays as
                // written, and an entry without a Value attribute gets an empty string.
                Assert.Equal(new[] { ("Project name", "Bridge over the river"), ("Author", "@{NoSuch.2eCode}"), ("Checked", "") },
                    info.Select(item => (item.Name, item.Value)));
                Assert.True(reader.CloseArchive());
                // After CloseArchive nothing is open, so the count fails and LastError holds the
                // message checked next.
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
                // An archive without ProjectInfo.xml still opens but gives no info; Assert.Empty
                // also requires the out list to be non-null, since xUnit throws on null.
                Assert.False(reader.GetProjectInfo(out var info));
                Assert.Empty(info);

                var notAnArchive = Path.Combine(folder, "notes.esa");
                File.WriteAllText(notAnArchive, "not a project");
                // A plain text file is not a zip, so opening it fails and sets LastError; a path
                // with no file behind it fails as well.
                Assert.False(reader.OpenArchive(notAnArchive));
                Assert.NotEmpty(reader.LastError);
                Assert.False(reader.OpenArchive(Path.Combine(folder, "missing.esa")));
            }
        }

        [Fact]
        public void PictureOfTheProjectIsReadFromItsArchive()
        {
            // A 1 x 1 PNG: signature, header chunk, no image data (only its bytes matter here).
            var picture = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 1, 0, 0, 0, 1, 8, 2, 0, 0, 0 };
            var path = Path.Combine(folder, "pictured.esa");
            // The archive is built by hand here so that the picture sits in an entry under a
            // Pictures folder.
            using (var archive = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                using (var entry = archive.CreateEntry("Pictures/View1.png").Open())
                    entry.Write(picture, 0, picture.Length);
                using (var writer = new StreamWriter(archive.CreateEntry("ProjectInfo.xml").Open()))
                    writer.Write("<ProjectInfo><Info Name=\"@{ProjectData.2eProjectName}\" Value=\"Pictured\" /></ProjectInfo>");
            }

            // The token starts at 0 and is filled by the open call through ref, and every later
            // static call names the archive by it.
            long token = 0;
            Assert.True(ArchiveReader.OpenEsaUncompressedPartArchive(path, folder, ref token));
            try
            {
                uint count = 0;
                Assert.True(ArchiveReader.GetEsaUncompressedPartFileCount(token, ref count));
                var names = Enumerable.Range(0, (int)count).Select(index =>
                {
                    // The StringBuilder capacity of 1000 matches the length passed with it, which
                    // is the room the call has to write the name into.
                    var name = new StringBuilder(1000);
                    Assert.True(ArchiveReader.GetEsaUncompressedPartFileName(token, (uint)index, name, 1000));
                    return name.ToString();
                }).ToList();
                // The picture is found by its extension rather than by a fixed index, so the test
                // does not depend on the order of the entries in the listing.
                var pictureIndex = (uint)names.FindIndex(name => Path.GetExtension(name) == ".png");
                Assert.True(ArchiveReader.GetEsaUncompressedPartFileBuffer(token, pictureIndex, out var data, out var size));
                var bytes = new byte[size];
                // The call returns unmanaged memory as a pointer and a size, so its bytes are
                // copied into a managed array before the buffer is freed on the next line.
                Marshal.Copy(data, bytes, 0, (int)size);
                Assert.True(ArchiveReader.FreeEsaUncompressedPartFileBuffer(token, data));
                Assert.Equal(picture, bytes);
                // The listed name may carry a folder before it, so only its end is checked.
                Assert.EndsWith("View1.png", names[(int)pictureIndex]);
            }
            finally
            {
                // Closing in finally releases the token even when an assertion inside the try
                // block fails.
                Assert.True(ArchiveReader.CloseEsaUncompressedPartArchive(token));
            }

            // The same file is then read through the instance API, which shows that the picture
            // entry does not stop ProjectInfo.xml from being read.
            using (var reader = new ArchiveReader())
            {
                Assert.True(reader.OpenArchive(path));
                Assert.True(reader.GetProjectInfo(out var info));
                Assert.Equal(("Project name", "Pictured"), (info.Single().Name, info.Single().Value));
            }
        }
    }
}
