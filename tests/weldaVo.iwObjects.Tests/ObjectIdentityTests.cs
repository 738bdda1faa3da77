/*
 * Checks how object IDs of the form database!number.version, and moniker strings, are parsed into
 * WObject.
 */
using System;
using weldaVo.IWInterfaces;
using weldaVo.iwObjects;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    public class ObjectIdentityTests
    {
        [Fact]
        public void FromID_ReadsDatabaseNumberAndVersion()
        {
            // "DB!123.2" splits at '!' and '.' into DB, 123 and version 2, and ID rebuilds the
            // same text.
            var obj = (WObject)WObject.FromID("DB!123.2");

            Assert.Equal("DB", obj.Database);
            Assert.Equal(123, obj.BaseNumber);
            Assert.Equal(2, obj.BaseVersion);
            Assert.Equal("DB!123.2", obj.ID);
        }

        [Fact]
        public void FromID_RejectsIdWithoutSingleBang()
        {
            Assert.Throws<ArgumentException>(() => WObject.FromID("DB!1!2"));
        }

        [Fact]
        public void TryFromMoniker_BuildsIdFromDatabaseAndDocumentNodes()
        {
            // The database node gives DB, and the document node "1001,2" gives the number and the
            // version.
            Assert.True(WObject.TryFromMoniker("!nrtdms:0:!session:SRV:!database:DB:!document:1001,2:", out IWObject obj));
            Assert.Equal("DB!1001.2", obj.ID);
            Assert.Equal("DB", obj.Database);
        }

        [Fact]
        public void TryFromMoniker_FailsWithoutSession()
        {
            // The same moniker without its session node is rejected.
            Assert.False(WObject.TryFromMoniker("!nrtdms:0:!database:DB:!document:1001,2:", out _));
        }
    }
}
