using System;
using System.IO;
using System.Threading.Tasks;
using wCoreX;
using wCoreX.IO;
using wCoreX.Model;

namespace wCoreXExample
{
    /// <summary>
    /// Saves an item titled from the command line to XML, loads it back, and keeps that XML in a
    /// file under the installed location.
    /// </summary>
    class Program
    {
        static async Task Main(string[] args)
        {
            var model = new wBaseModel<BindableItem, wStream>();
            var item = new BindableItem { Title = args.Length > 0 ? args[0] : "First item", Image = "item.png" };
            item.PropertyChanged += (s, e) => Console.WriteLine("changed: " + e.PropertyName);
            item.Image = "item2.png";

            string xml = await model.Serializer.Save(new Ufi("", UfiKind.String), item);
            Console.WriteLine("saved:" + Environment.NewLine + xml);
            var loaded = await model.Serializer.Load(new Ufi(xml, UfiKind.String));
            Console.WriteLine("loaded: " + loaded.Title + ", " + loaded.Image);

            var file = new Ufi(Path.Combine("data", "item.xml"));
            using (var writer = new StreamWriter(await wFilesX.I.GetStream(file, wStreamMode.OpenOrCreate)))
            {
                // OpenOrCreate keeps an earlier run's text; drop it before writing.
                writer.BaseStream.SetLength(0);
                writer.Write(xml);
            }
            using (var reader = new StreamReader(await wFilesX.I.GetStream(file, wStreamMode.Read)))
                Console.WriteLine("read back from " + file.GetFullPath() + ": " + (reader.ReadToEnd() == xml ? "the saved XML" : "other text"));
        }
    }
}
