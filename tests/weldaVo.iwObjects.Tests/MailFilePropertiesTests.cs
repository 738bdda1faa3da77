/*
 * Round-trips mail filing tags through their XML form and checks how a tag set matches new tags by
 * sender domain.
 */
using System;
using System.Linq;
using weldaVo.IWInterfaces;
using weldaVo.iwObjects;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    public class MailFilePropertiesTests
    {
        /// <summary>
        /// Builds a tag in which only the sender address varies between calls.
        /// </summary>
        private static WMailFileProperties Tag(string email) => new WMailFileProperties
        {
            DocumentId = "DB!42.1",
            SenderId = "jdoe",
            SenderEmail = email,
            Database = "DB",
            LastModified = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc)
        };

        [Fact]
        public void ToXml_FromXml_RoundTrip()
        {
            var back = WMailFileProperties.FromXml(Tag("jdoe@example.com").ToXml());

            Assert.Equal("DB!42.1", back.DocumentId);
            Assert.Equal("jdoe", back.SenderId);
            Assert.Equal("jdoe@example.com", back.SenderEmail);
            Assert.Equal("DB", back.Database);
            // Compared after ToUniversalTime, so the check holds whatever kind the parsed date
            // carries.
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc), back.LastModified.ToUniversalTime());
        }

        [Fact]
        public void FromXml_OlderFormatTakesDatabaseFromDocumentId()
        {
            // An older document with no database element; FromXml takes "OLD" from the part of the
            // document ID before '!'.
            var xml = "<properties xmlns=\"http://www.weldavo.com/work/xmlschema\"><documentid>OLD!7.1</documentid>" +
                      "<senderid>a</senderid><senderemail>a@b.com</senderemail></properties>";

            Assert.Equal("OLD", WMailFileProperties.FromXml(xml).Database);
        }

        [Fact]
        public void SmartPDFDocTags_AddedTagIsFoundByDomainAfterReload()
        {
            var tags = SmartPDFDocTags.Create(null);
            Assert.True(tags.Add(Tag("jdoe@example.com")));

            // ToString serialises the set and Create reads it back, so the matches below run on
            // reloaded data.
            var reloaded = SmartPDFDocTags.Create(tags.ToString());

            Assert.Single(reloaded.Tags);
            // The same domain matches even under another user name; a different domain doesn't
            // match.
            Assert.True(reloaded.FindMatch(Tag("other@example.com")));
            Assert.False(reloaded.FindMatch(Tag("jdoe@elsewhere.org")));
        }
    }
}
