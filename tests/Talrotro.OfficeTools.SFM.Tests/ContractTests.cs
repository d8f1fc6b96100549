/*
 * Round-trips the service's request and response contract types through XmlSerializer and checks
 * that the fields the plug-in reads survive. RoundTrip writes a value into memory and reads it
 * straight back, so each assertion compares a deserialized copy with the value that was built.
 */
using System.IO;
using System.Xml.Serialization;
using SFMSVC;
using Xunit;

namespace Talrotro.OfficeTools.SFM.Tests
{
    public class ContractTests
    {
        private static T RoundTrip<T>(T value)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, value);
                // After writing, the stream sits at its end; without rewinding, Deserialize would
                // find no document to read and throw.
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }

        [Fact]
        public void RequestAndResponseComeBackThroughXml()
        {
            rqSfm rqSfm = new rqSfm { pathUnderUser = true, userContext = new UserContext { owner = new Uuid { value = 7 }, applicationId = "xl" } };
            // Setting rqFoldersSpecified makes XmlSerializer write the optional rqFolders value;
            // left false, the value is not written and would come back false.
            rqSfm.rqSfmChoice = new rqSfmChoice { Item = new rqInitialListing { rqFolders = true, rqFoldersSpecified = true } };

            rqSfm sent = (rqSfm)RoundTrip(new Request { Item = rqSfm }).Item;
            Assert.True(sent.pathUnderUser);
            Assert.Equal(7, sent.userContext.owner.value);
            Assert.Equal("xl", sent.userContext.applicationId);
            Assert.True(((rqInitialListing)sent.rqSfmChoice.Item).rqFolders);

            UiEntry root = new UiEntry { name = "Home", pathName = "Home", uiEntryId = new UiEntryId { stringValue = "0000000000000001" }, uiEntryType = EntryType.ENTRY_TYPE_FOLDER };
            rsUiEntryList listing = new rsUiEntryList { uiEntries = new[] { root }, folderTree = new[] { new FolderTree { uiEntry = root } } };

            // ItemElementName picks the element name the choice Item is written under, and it must
            // come back as listing for the cast below to hold.
            Response answer = RoundTrip(new Response { Item = listing, ItemElementName = ItemChoiceType1.listing });
            Assert.Equal(ItemChoiceType1.listing, answer.ItemElementName);
            rsUiEntryList back = (rsUiEntryList)answer.Item;
            Assert.Equal("0000000000000001", back.folderTree[0].uiEntry.uiEntryId.stringValue);
            Assert.Equal(EntryType.ENTRY_TYPE_FOLDER, back.uiEntries[0].uiEntryType);
            Assert.Equal("Home", back.uiEntries[0].pathName);
        }
    }
}
