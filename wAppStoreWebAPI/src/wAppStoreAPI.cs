/*
 * Fetches XML from a fixed remote catalog service over HTTP and deserializes it into the catalog
 * types. Each public method builds a request URL, opens the response through GetUrlStream, runs an
 * XmlSerializer for the expected root type over it, and disposes the stream afterward.
 * GetUrlStream blocks until the response arrives, so every call is synchronous for the caller.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using wAppStoreWebAPI;
using wAppStoreWebAPI.wClasses;
using System.Net;

namespace wAppStoreWebAPI
{
    public class wAppStoreAPI
    {
        public static wPlatforms getPlatfroms()
        {
            using (Stream stream = GetUrlStream("http://appcatalog.example/api/v1/platforms.php"))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(wPlatforms));
                return (wPlatforms)serializer.Deserialize(stream);
            }
        }

        protected static Stream GetUrlStream(string url)
        {
            try
            {
                var webRequest = WebRequest.CreateHttp(new Uri(url));
                var result = webRequest.BeginGetResponse(
                    new AsyncCallback(callback),
                    null);
                // EndGetResponse waits for the request to complete, so the stream is returned only
                // once a response is available.
                var webResponse = webRequest.EndGetResponse(result);
                return webResponse.GetResponseStream();
            }
            catch (WebException wex)
            {
                // When the WebException carries an HTTP response, such as a 404, that response is
                // disposed and its status text is thrown as a plain Exception. Failures with no
                // response, such as connection errors, are rethrown unchanged.
                var httpResponse = wex.Response as HttpWebResponse;
                if (httpResponse != null)
                {
                    using (httpResponse)
                        throw new Exception(httpResponse.StatusDescription);
                }
                throw wex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        private static void callback(IAsyncResult ar)
        {
        }

        /// <summary>
        /// Builds the query string from the optional filters. Category IDs are joined with "|", so
        /// IDs 3 and 7 give "&amp;cats=3|7". An empty array gives "&amp;cats=" with nothing after
        /// it. The beta, categoriesand and allor flags add parameters with no value.
        /// </summary>
        public static wAppsList GetAppsList(wPlatform platform, bool beta = false, wCategory[] category = null, bool categoriesand = false, string search = null, bool allor = false)
        {
            string suburl = "";
            if (beta) suburl += "&beta";
            if (category != null)
            {
                suburl += "&cats=";
                for (int i = 0; i < category.Length; i++)
                {
                    if (i > 0) suburl += "|";
                    suburl += category[i].ID;
                }
            }
            // Escaping keeps spaces and ampersands in the search text from breaking the query.
            if (search != null) suburl += "&q=" + Uri.EscapeDataString(search);
            if (categoriesand) suburl += "&catsand";
            if (allor) suburl += "&allor";

            using (Stream stream = GetUrlStream("http://appcatalog.example/api/v1/applist.php?plat=" + platform.StrID + suburl))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(wAppsList));
                return (wAppsList)serializer.Deserialize(stream);
            }
        }

        public static wApp GetAppDetail(wPlatform platform, string appid, bool beta = false)
        {
            string suburl = "";
            if (beta) suburl += "&beta";

            using (Stream stream = GetUrlStream("http://appcatalog.example/api/v1/appdetail.php?plat=" + platform.StrID + "&appid=" + appid + suburl))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(wApp));
                return (wApp)serializer.Deserialize(stream);
            }
        }

        public static wCategories GetCategories()
        {
            using (Stream stream = GetUrlStream("http://appcatalog.example/api/v1/categories.php"))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(wCategories));
                return (wCategories)serializer.Deserialize(stream);
            }
        }
    }
}
