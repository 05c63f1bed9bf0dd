/*
 * Unit tests for the wCoreX library, each exercising one piece: change notification on
 * BindableItem, cloning, the null-tolerant wRaiser, the level-filtered wLogger and its message
 * hook, and wStream's readers for each Ufi kind. Others cover the three serializers and their
 * wrappers, the model's store, and wFilesX file handling. Some tests swap the shared
 * wLogger.I.wMessage or wFilesX.InstalledLocation and then put the old value back, so other tests
 * depend on that restore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using wCoreX;
using wCoreX.IO;
using wCoreX.Model;
using wCoreX.Serialization;
using Xunit;

namespace wTests
{
    public class wCoreXTests
    {
        [Fact]
        public void BindableItemRaisesPropertyChangedOnlyForANewValue()
        {
            var item = new BindableItem();
            var names = new List<string>();
            PropertyChangedEventHandler handler = (s, e) => names.Add(e.PropertyName);
            item.PropertyChanged += handler;
            item.Title = "T1";
            // An identical second assignment raises nothing, so Title is recorded once here.
            item.Title = "T1";
            item.Image = "i.png";
            // RaisePropertyChange raises for the given name even though the value is unchanged.
            item.RaisePropertyChange("Title");
            item.PropertyChanged -= handler;
            // With the handler removed, this change is not recorded, so the list ends with three
            // names.
            item.Title = "T2";
            Assert.Equal(new[] { "Title", "Image", "Title" }, names);
        }

        [Fact]
        public void CloneCopiesTheProperties()
        {
            var clone = ObjectHelper.Clone(new BindableItem { Title = "T1", Image = "i.png" });
            Assert.Equal("T1", clone.Title);
            Assert.Equal("i.png", clone.Image);
            // Clone also works on a value type, giving a Point with the same X of 3.
            Assert.Equal(3, ObjectHelper.Clone(new Point { X = 3 }).X);
        }

        struct Point { public int X { get; set; } }

        [Fact]
        public void RaiserSkipsNullDelegatesAndNeverPassesNullArgs()
        {
            var got = new List<object>();
            // A null delegate is skipped without throwing.
            wRaiser.Action(null);
            wRaiser.Action(() => got.Add("action"));
            wRaiser.Action<int>(p => got.Add(p), 5);
            wRaiser.Event(this, null);
            wRaiser.Event(this, (s, e) => got.Add(e));
            wRaiser.Event<EventArgs>(this, (s, e) => got.Add(e));
            // The third entry is the non-generic Event's EventArgs.Empty. The generic call's
            // argument is only checked to be a non-null EventArgs.
            Assert.Equal(new object[] { "action", 5, EventArgs.Empty }, got.Take(3));
            Assert.IsType<EventArgs>(got[3]);
        }

        [Fact]
        public void LoggerKeepsTheNewestItemsAtOrAboveItsLevel()
        {
            // Level Warning drops Info, MaxCacheRecords 2 keeps the two newest entries, and
            // ShowMessage false keeps any message from showing.
            var logger = new wLogger { Level = enLogLevel.Warning, MaxCacheRecords = 2, ShowMessage = false };
            logger.Add(new Exception("i1"), enLogLevel.Info);
            logger.Add(new Exception("w2"), enLogLevel.Warning);
            logger.Add(new Exception("e3"));
            logger.Add(new Exception("w4"), enLogLevel.Warning);
            // Trace: i1 is below Warning and never stored, w2 is pushed out when w4 arrives, and
            // Items lists the newest first.
            Assert.Equal(new[] { "w4", "e3" }, logger.Items.Select(i => i.Message));
            // Add without a level records Error.
            Assert.Equal(enLogLevel.Error, logger.Items[1].Level);
        }

        [Fact]
        public async Task LoggerShowsTheMessageAtAnyLevel()
        {
            var shown = new List<string>();
            var logger = new wLogger { wMessage = new RecordingMessage(shown) };
            logger.Add(new Exception("boom"));
            // With default settings the message is shown even though no item is kept in Items.
            Assert.Equal(new[] { "boom" }, shown);
            Assert.Empty(logger.Items);
            // The shared wLogger.I has its own wMessage, whose Show answers OK, unlike
            // RecordingMessage's Cancel.
            Assert.Equal(enwMessageResult.OK, await wLogger.I.wMessage.Show("hello"));
        }

        /// <summary>
        /// Records each shown message and answers Cancel, so a test can count what reached it.
        /// </summary>
        class RecordingMessage : wMessageBase
        {
            readonly List<string> shown;
            public RecordingMessage(List<string> shown) { this.shown = shown; }
            public override Task<enwMessageResult> Show(string message, string title = "")
            {
                shown.Add(message);
                return Task.FromResult(enwMessageResult.Cancel);
            }
        }

        [Fact]
        public async Task StreamReadsStringMemoryAndResourceKinds()
        {
            var ws = new wStream();
            Assert.Equal("text", await ws.GetString(new Ufi("text", UfiKind.String)));
            // A Memory Ufi does not read its String as content, so the result is empty.
            Assert.Equal("", await ws.GetString(new Ufi("text", UfiKind.Memory)));
            Assert.Contains("<title>From resource</title>", await ws.GetString(new Ufi("wTests.Data.item.xml", UfiKind.Resource)));
            // A missing embedded resource, or a name without a dot, gives an empty string rather
            // than throwing.
            Assert.Equal("", await ws.GetString(new Ufi("wTests.Data.missing.xml", UfiKind.Resource)));
            Assert.Equal("", await ws.GetString(new Ufi("nodot", UfiKind.Resource)));
            // An absolute path that does not exist gives a null stream.
            Assert.Null(await ws.GetStreamAsync(new Ufi("/nowhere.xml", UfiKind.Absolute)));
        }

        public static IEnumerable<object[]> Serializers() => new[]
        {
            new object[] { new wXmlSerializer() },
            new object[] { new wDataContractSerializer() },
            new object[] { new wDataContractJsonSerializer() },
        };

        [Theory, MemberData(nameof(Serializers))]
        public async Task SerializerRoundTripsABindableItem(wISerializer serializer)
        {
            var stream = new MemoryStream();
            // SerializeAsync returns null on success. Writing to the read-only stream below gives
            // a non-null result instead.
            Assert.Null(await serializer.SerializeAsync(stream, new BindableItem { Title = "T1", Image = "i.png" }));
            // The stream is rewound so that deserializing reads from the start.
            stream.Position = 0;
            var item = await serializer.DeserializeAsync<BindableItem>(stream);
            Assert.Equal("T1", item.Title);
            Assert.Equal("i.png", item.Image);
            Assert.NotNull(await serializer.SerializeAsync(new MemoryStream(new byte[0], false), item));
            // Unlike the static helpers, async deserializing of invalid text throws.
            await Assert.ThrowsAnyAsync<Exception>(() => serializer.DeserializeAsync<BindableItem>("bad".ToStream()));
        }

        [Fact]
        public void StaticSerializersSuppressFailuresByDefault()
        {
            var item = new BindableItem { Title = "T1" };
            var readOnly = new MemoryStream(new byte[0], false);
            // The static Serialize returns false instead of throwing by default. Passing false as
            // the last argument lets the exception through.
            Assert.False(wXmlSerializer.Serialize(readOnly, item));
            Assert.False(wDataContractSerializer.Serialize(readOnly, item));
            Assert.False(wDataContractJsonSerializer.Serialize(readOnly, item));
            Assert.ThrowsAny<Exception>(() => wDataContractJsonSerializer.Serialize(readOnly, item, false));
            // On bad input the XML helper returns an object with a null Title, while both
            // data-contract helpers return null.
            Assert.Null(wXmlSerializer.Deserialize<BindableItem>("bad".ToStream()).Title);
            Assert.Null(wDataContractSerializer.Deserialize<BindableItem>("bad".ToStream()));
            Assert.Null(wDataContractJsonSerializer.Deserialize<BindableItem>("bad".ToStream()));
        }

        [Fact]
        public async Task SerializerXGivesANewObjectWhenReadingFails()
        {
            var serializer = new wSerializerX<BindableItem, wDataContractJsonSerializer>();
            var stream = new MemoryStream();
            Assert.Null(await serializer.Serialize(stream, new BindableItem { Title = "T1" }));
            stream.Position = 0;
            Assert.Equal("T1", (await serializer.Deserialize(stream)).Title);
            // A failed read gives a fresh object rather than null or an exception.
            Assert.Null((await serializer.Deserialize("bad".ToStream())).Title);
        }

        [Fact]
        public async Task ModelSavesAndLoadsThroughItsSerializer()
        {
            IwStore<BindableItem> store = new wBaseModel<BindableItem, wStream>().Serializer;
            // A String Ufi with an empty String makes Save return the XML text, and Load reads a
            // String Ufi's text as the content.
            string xml = await store.Save(new Ufi("", UfiKind.String), new BindableItem { Title = "T1" });
            Assert.Contains("<title>T1</title>", xml);
            Assert.Equal("T1", (await store.Load(new Ufi(xml, UfiKind.String))).Title);
            Assert.Equal("From resource", (await store.Load(new Ufi("wTests.Data.item.xml", UfiKind.Resource))).Title);
            // A path that does not exist loads a new object and saves to an empty string.
            Assert.Null((await store.Load(new Ufi("/nowhere.xml", UfiKind.Absolute))).Title);
            Assert.Equal("", await store.Save(new Ufi("/nowhere.xml", UfiKind.Absolute), new BindableItem()));
            // A failed serialization is logged, and so shown, and gives "".
            var shown = new List<string>();
            var message = wLogger.I.wMessage;
            // The shared message hook is swapped here and restored after the save, so the logged
            // failure can be counted.
            wLogger.I.wMessage = new RecordingMessage(shown);
            Assert.Equal("", await new wStreamSerializer<Failing, wStream>().Save(new Ufi("", UfiKind.String), new Failing()));
            wLogger.I.wMessage = message;
            Assert.Single(shown);
        }

        public class Failing
        {
            /// <summary>
            /// Reading B throws, so serializing a Failing always fails.
            /// </summary>
            public string B { get { throw new InvalidOperationException("no B"); } set { } }
        }

        [Fact]
        public async Task FilesCreateReadAndDelete()
        {
            // A unique temp folder keeps separate runs apart.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var file = new Ufi(Path.Combine(dir, "sub", "a.txt"), UfiKind.Absolute);
            // Before the file exists, reading gives a null stream and the folder check with create
            // false reports false.
            Assert.Null(await wFilesX.I.GetStream(file, wStreamMode.Read));
            Assert.False(await wFilesX.I.DirectoryExists(file, false));
            // OpenOrCreate also makes the missing sub folder, since the file's existence is
            // confirmed below.
            using (var writer = new StreamWriter(await wFilesX.I.GetStream(file, wStreamMode.OpenOrCreate)))
                writer.Write("hello");
            Assert.True(await wFilesX.I.Exists(file));
            using (var reader = new StreamReader(await wFilesX.I.GetStream(file, wStreamMode.Read)))
                Assert.Equal("hello", reader.ReadToEnd());
            Assert.True(await wFilesX.I.Delete(file));
            Assert.False(await wFilesX.I.Exists(file));
            // An installed-location Ufi is deleted where GetFullPath puts it, not under the working folder.
            var installed = wFilesX.InstalledLocation;
            // InstalledLocation is a shared static. It is pointed at the temp folder for the
            // relative Ufi and restored afterward.
            wFilesX.InstalledLocation = dir;
            var relative = new Ufi(Path.Combine("sub", "b.txt"));
            (await wFilesX.I.GetStream(relative, wStreamMode.OpenOrCreate)).Dispose();
            Assert.True(await wFilesX.I.Delete(relative));
            Assert.False(await wFilesX.I.Exists(relative));
            wFilesX.InstalledLocation = installed;
            // A path without an extension removes its parent folder, only while that is empty.
            Assert.False(await wFilesX.I.Delete(new Ufi(Path.Combine(dir, "x"), UfiKind.Absolute)));
            Assert.True(await wFilesX.I.Delete(new Ufi(Path.Combine(dir, "sub", "x"), UfiKind.Absolute)));
            Assert.False(Directory.Exists(Path.Combine(dir, "sub")));
            // dir is empty by now, so it can be removed.
            Directory.Delete(dir);
            // A Ufi built from a path alone resolves under the installed location, where the test
            // assembly lies.
            Assert.True(await wFilesX.I.Exists(new Ufi("wTests.dll")));
        }
    }
}
