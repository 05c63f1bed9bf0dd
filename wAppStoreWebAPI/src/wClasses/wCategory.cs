/*
 * Category and download-file records for XmlSerializer, with wCategories holding categories under
 * a "categories" root.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace wAppStoreWebAPI.wClasses
{
    [XmlRoot("categories")]
    public class wCategories : List<wCategory>
    {

    }

    public class wFile
    {
        public string Version { get; set; }
        public bool Beta { get; set; }
        public string DownloadLink { get; set; }
    }


    public class wCategory
    {
        public wCategory()
        {
            // Parent stays -1 when the XML omits it, because XmlSerializer runs this constructor
            // and then sets only the elements that are present.
            Parent = -1;
        }
        public int ID { get; set; }
        public string Name { get; set; }
        public int Parent { get; set; }
    }
}
