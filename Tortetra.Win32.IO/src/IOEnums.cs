namespace Tortetra.Win32.IO
{
    // The same members and values as System.IO's enums, so they convert one to one.
    public enum FileMode
    {
        CreateNew = 1,
        Create = 2,
        Open = 3,
        OpenOrCreate = 4,
        Truncate = 5,
        Append = 6
    }

    public enum FileAccess
    {
        Read = 1,
        Write = 2,
        ReadWrite = 3
    }

    public enum FileShare
    {
        None = 0,
        Read = 1,
        Write = 2,
        ReadWrite = 3,
        Delete = 4,
        Inheritable = 16
    }

    public enum SearchOption
    {
        TopDirectoryOnly = 0,
        AllDirectories = 1
    }
}
