/*
 * Unit tests that call the JalsaVik helpers directly, with no page, site or dispatcher: the
 * bar-and-comma location text both ways, merging of location lists, Ext.Execute and
 * GRole.ToString.
 */
using System;
using System.Collections.Generic;
using JalsaVik.Common;
using JalsaVik.Errors.LBS;
using JalsaVik.LBS;
using JalsaVik.LBS.Location;
using Xunit;

namespace Tests
{
    public class JalsaVikTests
    {
        /// <summary>
        /// Every location built here has the same timestamp, with 45 seconds, so the tests can show
        /// that writing drops the seconds.
        /// </summary>
        private static GLocation At(string title, double lng, double lat)
        {
            return new GLocation { Title = title, Location = new GPoint(lng, lat), GTimeStamp = new DateTime(2024, 1, 31, 15, 30, 45) };
        }

        [Fact]
        public void GetSplitSplitsRowsThenColumns()
        {
            List<string[]> rows = G.GetSplit("a#nb#$c");
            Assert.Equal(new[] { "a", "b" }, rows[0]);
            Assert.Equal(new[] { "c" }, rows[1]);
            Assert.Empty(G.GetSplit(null));
            Assert.Empty(G.GetSplit(""));
        }

        [Fact]
        public void LocationsAreWrittenInTheUploadFormat()
        {
            GLocation a = At("A", 121.5, 31.25);
            a.Speed = 1.5;
            a.Altitude = 10;
            // The time is written to the minute and then 00, so 15:30:45 becomes 20240131153000,
            // and B's unset speed and altitude come out as 0.
            Assert.Equal("A,121.5,31.25,20240131153000,1.5,10|B,120,30,20240131153000,0,0",
                GLocation.GetGLocationString(new List<GLocation> { a, At("B", 120, 30) }));
            Assert.Equal("", GLocation.GetGLocationString(null));
            Assert.Equal("", GLocation.GetGLocationString(new List<GLocation>()));
        }

        [Fact]
        public void LocationsAreReadBackSkippingEmptySegments()
        {
            // The empty segment in || and the one after the last | are skipped, giving two
            // entries; a 12-digit time reads as 15:30:00, and B, with no speed given, reads 0.
            List<GLocation> read = GLocation.GetGLocations("A,121.5,31.25,202401311530,1.5,10||B,120,30|");
            Assert.Equal(2, read.Count);
            Assert.Equal("A", read[0].Title);
            Assert.Equal(121.5, read[0].Location.Longitude);
            Assert.Equal(31.25, read[0].Location.Latitude);
            Assert.Equal(new DateTime(2024, 1, 31, 15, 30, 0), read[0].GTimeStamp);
            Assert.Equal(1.5, read[0].Speed);
            Assert.Equal(10, read[0].Altitude);
            Assert.Equal(0, read[1].Speed);
            Assert.Empty(GLocation.GetGLocations(null));
            Assert.Empty(GLocation.GetGLocations(""));
        }

        [Theory]
        [InlineData("A,121.5,31.25,2024x1311530|B,120,30")]
        [InlineData("A,121.5,31.25|B,east,30")]
        public void ABadEntryRejectsTheWholeString(string text)
        {
            // One malformed entry, in the time or in a coordinate, first or later, makes the whole
            // call throw, with the full input in brackets in the message.
            GLBSStringToLocation ex = Assert.Throws<GLBSStringToLocation>(() => GLocation.GetGLocations(text));
            Assert.Contains("[" + text + "]", ex.Message);
        }

        [Fact]
        public void CompareAddSkipsPointsAlreadyThere()
        {
            List<GLocation> source = new List<GLocation> { At("A", 121.5, 31.25) };
            GLocation b = At("B", 120, 30);
            // Matching goes by coordinates, not title: A again is skipped because A is there, B
            // again because B was added earlier in the same call, and B's own instance is kept.
            GLocation.CompareAdd(source, new List<GLocation> { At("A again", 121.5, 31.25), b, At("B again", 120, 30) });
            Assert.Equal(new[] { "A", "B" }, source.ConvertAll(l => l.Title));
            Assert.Same(b, source[1]);

            // A null list on either side leaves the source as it was, without throwing.
            GLocation.CompareAdd(source, null);
            GLocation.CompareAdd(null, source);
            Assert.Equal(2, source.Count);
        }

        [Fact]
        public void ExecuteSwallowsTheExceptionAndRunsTheFinalAction()
        {
            Ext ext = new Ext();
            int finals = 0;
            // A throwing function gives default(int), 0, and the final action runs on every call,
            // so three calls count 3.
            Assert.Equal(0, ext.Execute<int>(() => { throw new InvalidOperationException(); }, () => finals++));
            Assert.Equal(7, ext.Execute(() => 7, () => finals++));
            ext.Execute(() => { throw new InvalidOperationException(); }, () => finals++);
            Assert.Equal(3, finals);
        }

        [Fact]
        public void RoleIsWrittenAsIdRoleIdName()
        {
            // Id, RoleId and RoleName are joined with #n.
            Assert.Equal("1#n2#nadmin", new GRole { Id = 1, RoleId = 2, RoleName = "admin" }.ToString());
        }
    }
}
