/*
 * Queries the catalogue API in order: the platforms, the categories, the first platform's apps
 * filtered by the optional first argument, and then the first listed app's detail. Each answer is
 * printed to the console.
 */
using System;
using System.Linq;
using wAppStoreWebAPI;

namespace wAppStoreExample
{
    /// <summary>
    /// Lists the catalogue's platforms and categories, the first platform's apps that match the
    /// search text from the command line, and the first app's detail.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            var platforms = wAppStoreAPI.getPlatfroms();
            Console.WriteLine("platforms: " + string.Join(", ", platforms.Select(p => p.StrID + " (" + p.Title + ")")));
            // A Parent of -1 prints no " in " suffix, so only child categories show their parent's
            // ID.
            Console.WriteLine("categories: " + string.Join(", ", wAppStoreAPI.GetCategories().Select(c => c.ID + " " + c.Name + (c.Parent == -1 ? "" : " in " + c.Parent))));

            string search = args.Length > 0 ? args[0] : null;
            // Indexing assumes the platform list has at least one entry.
            var apps = wAppStoreAPI.GetAppsList(platforms[0], search: search);
            Console.WriteLine("apps on " + platforms[0].StrID + " matching \"" + search + "\": " + string.Join(", ", apps.Select(a => a.ID + " " + a.Name)));
            // Returning here keeps apps[0] below from being read on an empty list.
            if (apps.Count == 0)
                return;

            // The detail is asked for by the listed app's numeric ID, passed as a string.
            var app = wAppStoreAPI.GetAppDetail(platforms[0], apps[0].ID.ToString());
            Console.WriteLine(app.Name + " by " + app.Author.Name + ", " + app.Category.Name + ": " + app.Description);
            Console.WriteLine("files: " + string.Join(", ", app.Files.Select(f => f.Version + " " + f.DownloadLink)));
            Console.WriteLine("screenshots: " + app.Screenshots.Count + ", downloads: " + app.Downloads + ", likes: " + app.Likes);
        }
    }
}
