/*
 * Checks the lookup rules of three collection types without any server: ACL and event IDs compare
 * ignoring case, and additional properties match by a normalised name.
 */
using weldaVo.IWInterfaces;
using weldaVo.iwObjects;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    public class CollectionsTests
    {
        [Fact]
        public void WACLs_FindsByIdIgnoringCase_AndRejectsBadIndex()
        {
            var acls = new WACLs();
            acls.Add(new WACL { id = "JDoe", access = WSAccessRights.read_write });

            Assert.Equal(WSAccessRights.read_write, acls.ItemById("jdoe").access);
            acls.RemoveById("JDOE");
            Assert.Equal(0, acls.Count);
            // With the only entry removed, index 0 is out of range and raises RangeException.
            Assert.Throws<RangeException>(() => acls.ItemByIndex(0));
        }

        [Fact]
        public void WEvents_RejectsSecondEventWithSameIdInOtherCase()
        {
            var events = new WEvents();
            events.Add(new WEvent("OnSave", "run", "asm"));

            // The second add clashes on ID written in another case and throws; the first event
            // stays in place.
            Assert.Throws<CollectionException>(() => events.Add(new WEvent("ONSAVE", "run", "asm")));
            Assert.Equal("run", events.ItemByEventId("onsave").OnAction);
        }

        [Fact]
        public void WAdditionalProperties_ReplacesByNormalisedName_AndFindsAttributeEntries()
        {
            var props = new WAdditionalProperties();
            props.AddItem("Color", "red");
            // Trimmed and case-folded, " color " replaces "Color", so three adds leave two
            // entries.
            props.AddItem(" color ", "blue");
            props.AddItem("iMan___25", "c1");

            Assert.Equal(2, props.Count);
            Assert.Equal("blue", props.ItemByName("COLOR").Value);
            Assert.Equal("c1", props.ItemByAttributeID(WSProfileAttributeID.imProfileCustom1).Value);
        }
    }
}
