/*
 * Platform records, deserialized as a list under a "wPlatforms" root. StrID is the value sent in
 * app request URLs.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace wAppStoreWebAPI.wClasses
{
    public class wPlatform
    {
        public int ID { get; set; }
        public string StrID { get; set; }
        public string Title { get; set; }
    }

    [XmlRoot("wPlatforms")]
    public class wPlatforms : List<wPlatform>
    {
    }
}
