using Lanlefen.Plugin.Entities.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Browser = Lanlefen.Plugin.RestrictedFileBrowser.RestrictedFileBrowser;

namespace Lanlefen.Plugin.Tests
{
    public class RestrictedFileBrowserTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "browse-" + Guid.NewGuid().ToString("N"));

        public RestrictedFileBrowserTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "sub", "deeper"));
            string[] names = { "a.txt", "b.txt", "c.txt", Path.Combine("sub", "s.txt"), Path.Combine("sub", "deeper", "d.txt") };
            int[] years = { 2021, 2019, 2020, 2020, 2020 };
            for (int i = 0; i < names.Length; i++)
            {
                File.WriteAllText(Path.Combine(root, names[i]), names[i]);
                File.SetLastWriteTime(Path.Combine(root, names[i]), new DateTime(years[i], 1, 1));
            }
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        /// <summary>
        /// One entry a row: its SubLevel, then "/name" for a folder, "#" for a header row, or the file name.
        /// </summary>
        private string Rows(bool directoryLocked, string orderBy = "Name")
        {
            Browser browser = new Browser { OrderBy = orderBy };
            browser.ReadRestrictedFileBrowserData(root, directoryLocked);
            return string.Join(" ", browser.FileBrowserData.Select(row => row.SubLevel + (row.IsDirectory ? "/" + row.LinkText
                : row.FileName == browser.DirectoryHeaderText ? "#" : row.FileName)));
        }

        [Fact]
        public void RowsAreDepthFirstWithEachFoldersHeaderAndFilesBeforeItsSubfolders()
        {
            string name = Path.GetFileName(root);
            Assert.Equal("0/" + name + " 1# 1a.txt 1b.txt 1c.txt 1/sub 2# 2s.txt 2/deeper 3# 3d.txt", Rows(false));
            Assert.Equal("0/" + name + " 1# 1a.txt 1b.txt 1c.txt", Rows(true));
        }

        [Fact]
        public void FilesSortByNameOrDateEitherWay()
        {
            Assert.StartsWith("0/" + Path.GetFileName(root) + " 1# 1c.txt 1b.txt 1a.txt ", Rows(false, "NameDescending"));
            Assert.Contains(" 1# 1b.txt 1c.txt 1a.txt", Rows(true, "Date"));
            Assert.Contains(" 1# 1a.txt 1c.txt 1b.txt", Rows(true, "DateDescending"));
        }

        [Fact]
        public void RowsShowTheNameThenTheDate()
        {
            Browser browser = new Browser { OrderBy = "Name" };
            browser.ReadRestrictedFileBrowserData(root, true);

            Assert.Equal("Name".PadRight(80) + "Date Modified", browser.FileBrowserData[1].LinkText);
            Assert.Equal("a.txt".PadRight(80) + new DateTime(2021, 1, 1).ToShortDateString(), browser.FileBrowserData[2].LinkText);
            Assert.Equal(Path.Combine(root, "a.txt"), browser.FileBrowserData[2].FullPath);
        }

        [Fact]
        public void TheTreeShowsEachFolderUnderItsOwnParent()
        {
            Directory.CreateDirectory(Path.Combine(root, "sub", "other"));
            Directory.CreateDirectory(Path.Combine(root, "tub", "x"));
            Directory.CreateDirectory(Path.Combine(root, "tub", "y"));
            string[] paths = null;
            ScreenUser.RunTask("UploadFromRestrictedFolder", new Request { StartDirectory = root }, form =>
            {
                paths = Nodes(ScreenUser.Controls(form).OfType<TreeView>().Single().Nodes).Select(node => node.FullPath).ToArray();
                ScreenUser.Click(form, "Cancel");
            });

            foreach (string folder in new[] { @"sub\deeper", @"sub\other", @"tub\x", @"tub\y" })
            {
                Assert.Contains(Path.GetFileName(root) + @"\" + folder, paths);
            }
        }

        [Fact]
        public void SelectingTheHeaderRowSortsByTheColumnUnderThePointer()
        {
            string[] files = null;
            ScreenUser.RunTask("UploadFromRestrictedFolder", new Request { StartDirectory = root, DirectoryLocked = true }, form =>
            {
                TreeView tree = ScreenUser.Controls(form).OfType<TreeView>().Single();
                Cursor.Position = tree.PointToScreen(new Point(700, tree.Nodes[0].Nodes[0].Bounds.Y + 2));
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                files = tree.Nodes[0].Nodes.Cast<TreeNode>().Skip(1).Select(node => node.Text.Split(' ')[0]).ToArray();
                ScreenUser.Click(form, "Cancel");
            });

            Assert.Equal(new[] { "b.txt", "c.txt", "a.txt" }, files);
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(Nodes(node.Nodes)));
        }

        [Fact]
        public void AMissingFolderLeavesOneErrorRowAndEndsTheDialogWithIt()
        {
            string missing = Path.Combine(root, "missing");
            Browser browser = new Browser { OrderBy = "Name" };
            browser.ReadRestrictedFileBrowserData(missing, false);

            Assert.Equal("Error 9000-0100: Directory " + missing + " not found.", browser.FileBrowserData.Single().Message);
            Response response = ScreenUser.RunTask("UploadFromRestrictedFolder", new Request { StartDirectory = missing });
            Assert.Equal("Error 9000-0100: Directory " + missing + " not found.", response.ErrorMessage);
        }
    }
}
