// Stand-in for the app catalogue's web server (appcatalog.example), which no machine here reaches.
// It answers /api/v1/*.php from catalog.xml beside it, filtered by the query as the client's
// wAppStoreAPI asks; clients reach it as an HTTP proxy (http_proxy=http://127.0.0.1:PORT).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var catalog = XElement.Load(Path.Combine(AppContext.BaseDirectory, "catalog.xml"));
var app = WebApplication.Create(args);

app.MapGet("/api/v1/platforms.php", () => Xml(catalog.Element("wPlatforms")));
app.MapGet("/api/v1/categories.php", () => Xml(catalog.Element("categories")));
app.MapGet("/api/v1/applist.php", (HttpRequest r) => Xml(new XElement("apps", Apps(r.Query).Where(a => Matches(a, r.Query)))));
app.MapGet("/api/v1/appdetail.php", (HttpRequest r) =>
{
    string appid = r.Query["appid"];
    var found = Apps(r.Query).FirstOrDefault(a => (string)a.Element("ID") == appid || (string)a.Element("GUID") == appid);
    return found == null ? Results.Text("no such app", "text/plain", statusCode: 404) : Xml(new XElement("app", found.Elements()));
});
app.Run();

IResult Xml(XElement answer) => Results.Text(answer.ToString(), "text/xml");

// Copies of the apps on the platform "plat"; without "beta" their Beta files are left out, and so
// is an app that has no other file.
IEnumerable<XElement> Apps(IQueryCollection query)
{
    foreach (var a in catalog.Element("apps").Elements())
    {
        if (!((string)a.Attribute("platforms")).Split(' ').Contains((string)query["plat"]))
            continue;
        var copy = new XElement("wApp", a.Elements());
        if (!query.ContainsKey("beta"))
            copy.Element("Files").Elements().Where(f => (bool)f.Element("Beta")).Remove();
        if (copy.Element("Files").HasElements)
            yield return copy;
    }
}

// "cats" (IDs split at '|') matches the app's category or its parent, any of them or, with
// "catsand", all; "q" matches Name, ShortInfo or Description ignoring case. Both filters must
// pass, or with "allor" either.
bool Matches(XElement a, IQueryCollection query)
{
    var tests = new List<bool>();
    if (query.ContainsKey("cats"))
    {
        var ids = query["cats"].ToString().Split('|', StringSplitOptions.RemoveEmptyEntries);
        var own = new[] { (string)a.Element("Category").Element("ID"), (string)a.Element("Category").Element("Parent") };
        tests.Add(ids.Length > 0 && (query.ContainsKey("catsand") ? ids.All(own.Contains) : ids.Any(own.Contains)));
    }
    if (query.ContainsKey("q"))
        tests.Add(new[] { "Name", "ShortInfo", "Description" }.Any(n => ((string)a.Element(n) ?? "").Contains(query["q"], StringComparison.OrdinalIgnoreCase)));
    return tests.Count == 0 || (query.ContainsKey("allor") ? tests.Contains(true) : !tests.Contains(false));
}
