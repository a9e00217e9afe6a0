/*
 * Checks FileDataLib against JSON files in a site's data folder. Most tests pass Site.Run a lambda
 * that writes files with Site.Write, then builds a new FileDataLib, so it reads them while a
 * request is handled. Files stay between tests, so each test writes every file it reads. Tabulate
 * needs no site, as it parses a given string.
 */
using QCDataLib.FileData;
using System;
using Xunit;

namespace QCDataLib.Tests
{
    // These share one site's data folder, so they stay in one class, whose tests xunit runs one at a time.
    public class FileDataLibTests
    {
        [Fact]
        public void CampaignList()
        {
            // Every value is made inside the lambda, since Site.Run needs an action that captures
            // nothing.
            Site.Run(() =>
            {
                Site.Write("CampaignData.json", "[{'CampaignCode':'C1','NumberofFiles':'3'},{'CampaignCode':'C2'}]");
                var campaigns = new FileDataLib().GetCampaignData();
                Assert.Equal(2, campaigns.Count);
                Assert.Equal("3", campaigns[0].NumberofFiles);
            });
        }

        [Fact]
        public void CampaignRunsMatchTheCodeExactly()
        {
            Site.Run(() =>
            {
                // Matching is expected to be exact and case-sensitive: "C1" gets 1 and 3 but not
                // 2, null matches only the entry with no code, and "C" matches none.
                Site.Write("CampaignDetails.json", "[{'CampaignCode':'C1','ExecutionID':'1'},{'CampaignCode':'c1','ExecutionID':'2'},{'CampaignCode':'C1','ExecutionID':'3'},{'ExecutionID':'4'}]");
                var lib = new FileDataLib();
                Assert.Equal(new[] { "1", "3" }, lib.GetCampaignDetails("C1").ConvertAll(x => x.ExecutionID));
                Assert.Equal(new[] { "2" }, lib.GetCampaignDetails("c1").ConvertAll(x => x.ExecutionID));
                Assert.Equal(new[] { "4" }, lib.GetCampaignDetails(null).ConvertAll(x => x.ExecutionID));
                Assert.Empty(lib.GetCampaignDetails("C"));
            });
        }

        [Fact]
        public void AllRuns()
        {
            Site.Run(() =>
            {
                Site.Write("CampaignDetails.json", "[{'CampaignCode':'C1'},{'CampaignCode':'C2'},{}]");
                Assert.Equal(3, new FileDataLib().GetAllCampaignDetails().Count);
            });
        }

        [Fact]
        public void ReportsComeUnparsedFromTheirOwnFiles()
        {
            Site.Run(() =>
            {
                // Contents need not be JSON, since each getter is expected to return its file's
                // text as it is.
                Site.Write("CellReport.json", "cells");
                Site.Write("FileGenerated.json", "files");
                Site.Write("TargetCellCount.json", "targets");
                Site.Write("TestData.json", "test");
                var lib = new FileDataLib();
                Assert.Equal("cells files targets test", string.Join(" ", lib.GetCellReport(), lib.GetFileGenerated(), lib.GetTargetCellCount(), lib.GetTestData()));
            });
        }

        [Fact]
        public void TabulateKeepsObjectRowsAndSimpleCells()
        {
            // Only the two top-level objects are expected to become rows: 5 and the inner array
            // are skipped, Nested and List give no column, and "Cell Name" comes back as
            // "CellName".
            var table = FileDataLib.Tabulate("[{'Cell Name':'A','Count':1,'Nested':{'x':1},'List':[1]},5,[{'Cell Name':'C'}],{'Cell Name':'B','Count':2}]");
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(2, table.Columns.Count);
            Assert.Equal("A", table.Rows[0]["CellName"]);
            // JSON integers are expected to come back as long.
            Assert.Equal(2L, table.Rows[1]["Count"]);
            // Two keys that both become "CellName" are expected to throw.
            Assert.ThrowsAny<ArgumentException>(() => FileDataLib.Tabulate("[{'Cell Name':'A','CellName':'B'}]"));
        }
    }
}
