using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using Talrotro.OfficeTools.SFM.Common;
using Talrotro.OfficeTools.SFM.Model;
using Talrotro.OfficeTools.SFM.ViewModel;
using Talrotro.Util;
using Xunit;

namespace Talrotro.OfficeTools.SFM.Tests
{
    public class PipeLayoutTests
    {
        [Fact]
        public void StructsHaveTheLayoutTheTerminalReads()
        {
            // Marshal sizes and offsets are asserted directly, so a change in packing or in a
            // field's type shows up here rather than as shifted bytes on the pipe.
            Assert.Equal(10, Marshal.SizeOf(typeof(Header)));
            Assert.Equal(279, Marshal.SizeOf(typeof(RequestData)));
            Assert.Equal(19, (int)Marshal.OffsetOf(typeof(RequestData), "fname"));
            Assert.Equal(275, (int)Marshal.OffsetOf(typeof(RequestData), "n_url"));
            Assert.Equal(22, Marshal.SizeOf(typeof(ResponseData)));
            // status and progressUpdate both sit at offset 10, so the two fields overlay the same
            // bytes.
            Assert.Equal(10, (int)Marshal.OffsetOf(typeof(ResponseData), "status"));
            Assert.Equal(10, (int)Marshal.OffsetOf(typeof(ResponseData), "progressUpdate"));
        }
    }

    public class NodeInfoTests
    {
        [Fact]
        public void NodesAreTheSameEntryByIdElseByPath()
        {
            // An entry with the same id but a different path must be equal and hash alike, so a
            // renamed entry still matches. A different id differs even on the same path.
            NodeInfo first = new NodeInfo { UiEntryId = "0000000000000017", FullPath = "Home/a.xlsx" };
            NodeInfo renamed = new NodeInfo { UiEntryId = "0000000000000017", FullPath = "Home/b.xlsx" };
            NodeInfo other = new NodeInfo { UiEntryId = "0000000000000018", FullPath = "Home/a.xlsx" };
            Assert.Equal(first, renamed);
            Assert.Equal(first.GetHashCode(), renamed.GetHashCode());
            Assert.NotEqual(first, other);

            // With no id, identity falls back to FullPath alone, so Name takes no part in equality
            // or the hash.
            NodeInfo lookup = new NodeInfo { FullPath = "Home/Reports" };
            Assert.Equal(new NodeInfo { FullPath = "Home/Reports", Name = "Reports" }, lookup);
            Assert.Equal(lookup.GetHashCode(), new NodeInfo { FullPath = "Home/Reports" }.GetHashCode());
            Assert.NotEqual(new NodeInfo { FullPath = "Home/Other" }, lookup);
        }

        [Fact]
        public void FullPathJoinsWithSlash()
        {
            Assert.Equal("Home/Reports/a.xlsx", NodeInfo.GetFullPath("Home/Reports", "a.xlsx"));
        }
    }

    public class FoldersTreeViewModelTests
    {
        /// <summary>
        /// Builds a folder model with the given path and attaches each child through AddChild.
        /// </summary>
        private static FolderInfo Folder(string name, string path, params NodeInfo[] children)
        {
            FolderInfo folder = new FolderInfo(name) { FullPath = path };
            foreach (NodeInfo child in children)
                folder.AddChild(child);
            return folder;
        }

        private static FoldersTreeViewModel Tree()
        {
            return new FoldersTreeViewModel(Folder("Home", "Home", Folder("B", "Home/B", Folder("Sub", "Home/B/Sub"))));
        }

        [Fact]
        public void AddNodeSortsSiblingsAndRewritesPathsBelow()
        {
            FoldersTreeViewModel tree = Tree();
            // The added folder has no path of its own, and its child carries a stale Old/Deep
            // path. AddNode is expected to set A to Home/A, rewrite Deep to Home/A/Deep and place
            // A before the existing B.
            tree.AddNode("Home", Folder("A", null, Folder("Deep", "Old/Deep")), "Home/A", null);

            NodeInfoViewModel root = tree.FirstGeneration[0];
            Assert.Equal(new[] { "A", "B" }, root.Children.Select(c => c.Name));
            Assert.Equal("Home/A", root.Children[0].FullPath);
            Assert.Equal("Home/A/Deep", root.Children[0].Children[0].FullPath);
        }

        [Fact]
        public void RemoveAndPurgeDropNodes()
        {
            FoldersTreeViewModel tree = Tree();
            // PurgeNode empties the folder at the given path but keeps the folder itself.
            // RemoveNode then takes B out of Home by parent path and name.
            tree.PurgeNode("Home/B");
            Assert.Empty(tree.FirstGeneration[0].Children[0].Children);

            tree.RemoveNode("Home", "B");
            Assert.Empty(tree.FirstGeneration[0].Children);
        }

        [Fact]
        public void TreePathSelectsTheNodeAndExpandsItsAncestors()
        {
            FoldersTreeViewModel tree = Tree();
            // Setting TreePath is expected to select the target, clear its update-required flag
            // and expand its ancestors.
            tree.TreePath = "Home/B/Sub";

            NodeInfoViewModel folderB = tree.FirstGeneration[0].Children[0];
            NodeInfoViewModel sub = folderB.Children[0];
            Assert.True(sub.IsSelected);
            Assert.False(sub.IsUpdateRequired);
            Assert.True(folderB.IsExpanded);

            // A node whose model has no child list, met before the path, is passed over.
            tree = new FoldersTreeViewModel(Folder("Home", "Home", new FolderInfo("A") { FullPath = "Home/A", Children = null }, Folder("B", "Home/B")));
            tree.TreePath = "Home/B";
            Assert.True(tree.FirstGeneration[0].Children[1].IsSelected);
        }
    }

    public class OfficeComponentTests
    {
        [Fact]
        public void NoOpenDocumentGivesNoPath()
        {
            RunningTableUtil.Register("excel-empty", new ExcelApplication());
            RunningTableUtil.Register("word-empty", new Microsoft.Office.Interop.Word.WordApplication());
            RunningTableUtil.Register("powerpoint-empty", new Microsoft.Office.Interop.PowerPoint.PowerPointApplication());
            // None of the applications has an open document, and each component must report an
            // empty string, not null.
            Assert.Equal(string.Empty, new ExcelComponent("excel-empty").ActiveComponentPath);
            Assert.Equal(string.Empty, new WordComponent("word-empty").ActiveComponentPath);
            Assert.Equal(string.Empty, new PowerPointComponent("powerpoint-empty").ActiveComponentPath);
        }
    }

    public class OrderingTests
    {
        [Fact]
        public void SiblingsAreFoldersFirstThenNamesIgnoringCase()
        {
            FolderInfo home = new FolderInfo("Home");
            home.AddChild(new ExcelFileInfo("b.xlsx"));
            home.AddChild(new FolderInfo("Zeta"));
            home.AddChild(new ExcelFileInfo("A.xlsx"));
            home.AddChild(new FolderInfo("alpha"));

            // Folders come before files, and names within each group sort ignoring case. Insertion
            // order was b, Zeta, A, alpha, yet the result is alpha, Zeta, A.xlsx, b.xlsx.
            Assert.Equal(new[] { "alpha", "Zeta", "A.xlsx", "b.xlsx" }, new NodeInfoViewModel(home).Children.Select(c => c.Name));
        }

        /// <summary>
        /// Each row gives a header and the expected ascending order of the files. For example, by
        /// Size the files are c 7, a 10 and b 5, giving bca.
        /// </summary>
        [Theory]
        [InlineData("Name", "abc")]
        [InlineData("Size", "bca")]
        [InlineData("Last Modified", "bac")]
        [InlineData("Creation Date", "cba")]
        [InlineData("Access Date", "cab")]
        public void EachColumnSortsFilesBothWaysAfterFolders(string header, string ascending)
        {
            DateTime day = new DateTime(2026, 1, 1);
            // The values are chosen so that every column gives a different order: LastModified c
            // 3, a 2, b 1 gives bac; CreationDate c 1, a 3, b 2 gives cba; AccessDate c 1, a 2, b
            // 3 gives cab.
            List<NodeInfo> nodes = new List<NodeInfo>
            {
                new ExcelFileInfo("c") { FileSize = 7, LastModified = day.AddDays(3), CreationDate = day.AddDays(1), AccessDate = day.AddDays(1) },
                new ExcelFileInfo("a") { FileSize = 10, LastModified = day.AddDays(2), CreationDate = day.AddDays(3), AccessDate = day.AddDays(2) },
                new FolderInfo("z"),
                new ExcelFileInfo("b") { FileSize = 5, LastModified = day.AddDays(1), CreationDate = day.AddDays(2), AccessDate = day.AddDays(3) }
            };

            nodes.Sort(ColumnComparer.GetComparer(header, ListSortDirection.Ascending).Compare);
            Assert.Equal("z" + ascending, string.Concat(nodes.Select(n => n.Name)));

            nodes.Sort(ColumnComparer.GetComparer(header, ListSortDirection.Descending).Compare);
            // Descending reverses only the files; folder z stays first in both directions.
            Assert.Equal("z" + new string(ascending.Reverse().ToArray()), string.Concat(nodes.Select(n => n.Name)));
        }
    }

    public class NameRuleTests
    {
        [Fact]
        public void UploadNamesArePercentEncoded()
        {
            // The class is internal to the plug-in, so it is reached by name.
            Type names = typeof(NodeInfo).Assembly.GetType("Talrotro.OfficeTools.SFM.Model.DRQSSwitchForFileName");
            // Spaces become %20, each é becomes its UTF-8 bytes %C3%A9 and the ampersand becomes
            // %26, while letters, digits and the dot are left as they are.
            Assert.Equal("Q1%20r%C3%A9sum%C3%A9%26co.xlsx", names.GetMethod("EscapeFileName").Invoke(null, new object[] { "Q1 résumé&co.xlsx" }));
        }

        [Fact]
        public void ColumnSettingsMatchTrimmedIgnoringCase()
        {
            ObservableCollection<SettingsColumnData> columns = new ObservableCollection<SettingsColumnData>
            {
                new SettingsColumnData { ColumnName = "Name" },
                new SettingsColumnData { ColumnName = " last modified " }
            };
            // IndexOf uses SettingsColumnData equality, which is expected to trim and ignore case.
            // So " last modified " matches "Last Modified" at index 1, and a name not in the list
            // gives -1.
            Assert.Equal(1, columns.IndexOf(new SettingsColumnData { ColumnName = "Last Modified" }));
            Assert.Equal(-1, columns.IndexOf(new SettingsColumnData { ColumnName = "Size" }));
        }
    }
}
