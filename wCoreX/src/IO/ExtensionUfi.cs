using System;
using System.IO;

namespace wCoreX.IO
{
    public static class ExtensionUfi
    {
        /// <summary>
        /// InstalledLocation resolves under wFilesX.InstalledLocation, AppData under the user's
        /// local application-data folder; any other kind returns String as given.
        /// </summary>
        public static string GetFullPath(this Ufi ufi)
        {
            switch (ufi.Kind)
            {
                case UfiKind.InstalledLocation:
                    return Path.Combine(wFilesX.InstalledLocation, ufi.String);
                case UfiKind.AppData:
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ufi.String);
                default:
                    return ufi.String;
            }
        }
    }
}
