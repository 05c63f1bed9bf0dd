/*
 * Tests the catalogue API client against a local server process that answers from its catalog.xml.
 * A class fixture starts that server once for the test class. It reads the server's port from the
 * startup output and makes that address the default WebRequest proxy, so the client's requests
 * reach the server. Each test then checks one feature of the answers: platforms, listing and
 * search, app detail and error text, categories, beta files, and category filters combined with
 * search.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using wAppStoreWebAPI;
using wAppStoreWebAPI.wClasses;
using Xunit;

namespace wTests
{
    /// <summary>
    /// Starts the built catalogue stand-in on a free loopback port and routes WebRequest through it.
    /// </summary>
    public class AppCatalogFixture : IDisposable
    {
        readonly Process server;

        public AppCatalogFixture()
        {
            // Port 0 lets the server pick a free port. Standard output is redirected so the
            // address it chose can be read back.
            server = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "appcatalog.dll") + "\" --urls http://127.0.0.1:0")
            {
                RedirectStandardOutput = true,
                WorkingDirectory = AppContext.BaseDirectory
            });
            string line;
            // Reads startup lines until one names the bound address, so no test runs before the
            // server listens.
            while (!(line = server.StandardOutput.ReadLine()).Contains("Now listening on: ")) { }
            // Keeps draining the rest of the output in the background, so the server does not
            // stall on a full pipe.
            server.StandardOutput.ReadToEndAsync();
            WebRequest.DefaultWebProxy = new WebProxy(line.Substring(line.IndexOf("http://")));
        }

        public void Dispose() => server.Kill();
    }

    public class wAppStoreAPITests : IClassFixture<AppCatalogFixture>
    {
        /// <summary>
        /// Only StrID is filled in, which is enough for these calls to select the wp8 apps.
        /// </summary>
        static readonly wPlatform wp8 = new wPlatform { StrID = "wp8" };

        static string[] Names(wAppsList apps) => apps.Select(a => a.Name).ToArray();

        [Fact]
        public void ListsThePlatforms()
        {
            var platforms = wAppStoreAPI.getPlatfroms();
            Assert.Equal(new[] { "wp8", "win8", "android" }, platforms.Select(p => p.StrID));
            Assert.Equal("Windows Phone 8", platforms[0].Title);
        }

        [Fact]
        public void ListsAndSearchesAPlatformsApps()
        {
            Assert.Equal(new[] { "Block Puzzle", "Space Runner", "Unit Converter" }, Names(wAppStoreAPI.GetAppsList(wp8)));
            Assert.Equal(new[] { "Unit Converter" }, Names(wAppStoreAPI.GetAppsList(wp8, search: "UNIT conv")));
        }

        [Fact]
        public void ReadsOneAppsDetailOrTheStatusText()
        {
            var app = wAppStoreAPI.GetAppDetail(wp8, "101");
            Assert.Equal("Block Puzzle", app.Name);
            Assert.Equal(1, app.Category.Parent);
            Assert.Equal(new DateTime(2014, 3, 2, 10, 0, 0), app.Created);
            Assert.Equal("Anna Berg", app.Author.Name);
            Assert.Equal(new[] { "1.0" }, app.Files.Select(f => f.Version));
            Assert.Equal(2, app.Screenshots.Count);
            Assert.Equal("http://forum.berg-games.example", app.RelatedLinks.Forum);
            Assert.Null(app.RelatedLinks.Twitter);
            Assert.Equal("Not Found", Assert.Throws<Exception>(() => wAppStoreAPI.GetAppDetail(wp8, "999")).Message);
            // Each error answer lets its connection go, so a run of them holds no more connections open.
            for (int i = 0; i < 5; i++)
                Assert.Throws<Exception>(() => wAppStoreAPI.GetAppDetail(wp8, "999"));
            // The proxy's port is the server's port. After six failed requests, fewer than five
            // established connections to it shows that the error answers released theirs.
            int port = ((WebProxy)WebRequest.DefaultWebProxy).Address.Port;
            Assert.True(IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections().Count(c => c.RemoteEndPoint.Port == port && c.State == TcpState.Established) < 5);
        }

        [Fact]
        public void ListsTheCategoriesWithParentMinusOneWhereTheAnswerHasNone()
        {
            var categories = wAppStoreAPI.GetCategories();
            Assert.Equal(new[] { "Games", "Puzzle", "Arcade", "Tools" }, categories.Select(c => c.Name));
            // -1 marks a category with no parent, as the client fills it in where the answer gives
            // none.
            Assert.Equal(new[] { -1, 1, 1, -1 }, categories.Select(c => c.Parent));
        }

        [Fact]
        public void BetaAddsBetaFilesAndTheAppsWithNoOther()
        {
            // With beta, Beta files stay in and an app whose only files are Beta is listed.
            // Without it, app 103's detail is not found.
            var apps = wAppStoreAPI.GetAppsList(wp8, beta: true);
            Assert.Equal(new[] { "Block Puzzle", "Space Runner", "Note Taker", "Unit Converter" }, Names(apps));
            Assert.Equal(2, apps[0].Files.Count);
            Assert.Equal("Note Taker", wAppStoreAPI.GetAppDetail(wp8, "103", true).Name);
            Assert.Throws<Exception>(() => wAppStoreAPI.GetAppDetail(wp8, "103"));
        }

        [Fact]
        public void CategoriesMatchAnyOrAllAndAllorJoinsThemWithTheSearch()
        {
            var games = new wCategory { ID = 1 };
            var puzzle = new wCategory { ID = 2 };
            var arcade = new[] { new wCategory { ID = 3 } };
            Assert.Equal(new[] { "Block Puzzle", "Space Runner" }, Names(wAppStoreAPI.GetAppsList(wp8, category: new[] { games, puzzle })));
            Assert.Equal(new[] { "Block Puzzle" }, Names(wAppStoreAPI.GetAppsList(wp8, category: new[] { games, puzzle }, categoriesand: true)));
            // An empty category array gives no match at all, not an unfiltered list.
            Assert.Empty(wAppStoreAPI.GetAppsList(wp8, category: new wCategory[0]));
            // Arcade and the search match different apps, so requiring both leaves nothing, and
            // allor gives their union.
            Assert.Empty(wAppStoreAPI.GetAppsList(wp8, category: arcade, search: "unit conv"));
            Assert.Equal(new[] { "Space Runner", "Unit Converter" }, Names(wAppStoreAPI.GetAppsList(wp8, category: arcade, search: "unit conv", allor: true)));
        }
    }
}
