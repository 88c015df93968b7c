// The ZIP names that the program's files use are DotNetZip's (Ionic.Zip) under another namespace: a thin alias.
global using ZipFile = Ionic.Zip.ZipFile;
global using ZipException = Ionic.Zip.ZipException;
global using ExtractExistingFileAction = Ionic.Zip.ExtractExistingFileAction;

namespace ZIP { }
