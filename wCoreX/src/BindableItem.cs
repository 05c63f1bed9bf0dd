/*
 * Serializable item with a title and an image, mapped to the names "item", "title" and "image" for
 * both XML and data-contract serialization; each setter raises PropertyChanged only when the value
 * actually differs.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace wCoreX
{
  [XmlRootAttribute(ElementName = "item", Namespace = "")]
  [DataContractAttribute(Name = "item", Namespace = "")]
  public class BindableItem : BindableBase
  {
    protected string title;
    protected string image;

    [XmlElementAttribute(ElementName = "title")]
    [DataMemberAttribute(Name = "title")]
    public string Title
    {
      get { return title; }
      set { SetProperty(ref title, value); }
    }

    [DataMemberAttribute(Name = "image")]
    [XmlElementAttribute(ElementName = "image")]
    public string Image
    {
      get { return image; }
      set { SetProperty(ref image, value); }
    }
  }
}
