namespace wCoreX.IO
{
    public enum UfiKind
    {
        Absolute,
        IsolatedStorage,
        InstalledLocation,
        AppData,
        Resource,
        String,
        Memory
    };

    /// <summary>
    /// Numbered explicitly 0 to 3; UfiKind takes implicit values, Absolute 0 through Memory 6.
    /// </summary>
    public enum wStreamMode
    {
        Read        = 0,
        Write       = 1,
        ReadWrite   = 2,
        OpenOrCreate = 3
    };
}
