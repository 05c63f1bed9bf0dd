/*
 * Defines the XML shapes for app data: a list wrapper under an "apps" root and the per-app record
 * with nested author, links, files and screenshots. XmlSerializer fills them from elements whose
 * names match the property names.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace wAppStoreWebAPI.wClasses
{
    [XmlRoot("apps")]
    public class wAppsList : List<wApp>
    {
    }

    /// <summary>
    /// This root name applies when a single app is deserialized on its own, as the detail request
    /// does.
    /// </summary>
    [XmlRoot("app")]
    public class wApp
    {
        public uint ID { get; set; }
        public string GUID { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public bool DrawBG { get; set; }
        public string ShortInfo { get; set; }
        public string Description { get; set; }
        public wCategory Category { get; set; }
        /// <summary>
        /// These values must use the XML Schema dateTime format, or deserialization throws.
        /// </summary>
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        public uint Downloads { get; set; }
        public uint Likes { get; set; }
        public wAuthor Author { get; set; }
        public List<wFile> Files { get; set; }
        public List<wScreen> Screenshots { get; set; }
        public wRealatedLinks RelatedLinks { get; set; }
    }

    public class wRealatedLinks
    {
        public string AuthorsPage { get; set; }
        public string Forum { get; set; }
        public string Review { get; set; }
        public string SourceCode { get; set; }
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string Youtube { get; set; }
    }

    public class wScreen
    {
        public uint ID { get; set; }
        public string Url { get; set; }
    }

    public class wAuthor
    {
        public uint ID { get; set; }
        public string Name { get; set; }
        public string Company { get; set; }
    }
}
