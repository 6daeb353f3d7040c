/*
 * Builds a flat, ordered list of rows describing a directory tree for display. A read call adds
 * the start directory, then either walks subdirectories recursively or, when locked, lists only
 * the start directory's files. Each directory's files arrive as a header row followed by padded
 * name-and-date rows sorted per OrderBy, and the shared CurrentSubLevel tags each row's depth. Any
 * exception replaces the whole list with a single message row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanlefen.Plugin.Entities;

namespace Lanlefen.Plugin.RestrictedFileBrowser
{
    public class RestrictedFileBrowser
    {
        private List<RestrictedFileBrowserData> fileBrowserData = new List<RestrictedFileBrowserData>();
        private string json;
        /// <summary>
        /// Column width for the name part of row text; PadRight never truncates, so a name of 80 or
        /// more characters runs straight into the date.
        /// </summary>
        private int filenameHeaderLength = 80;
        /// <summary>
        /// Per-instance marker stored as FileName on each header row, letting a consumer tell
        /// header rows from file rows.
        /// </summary>
        public string DirectoryHeaderText = $"HEADER_{Guid.NewGuid().ToString()}";

        /// <summary>
        /// Must be set before any scan, because ScanFiles calls Equals on it and a null value
        /// throws, which ends up as an error row. Matching is case-sensitive, and any other value
        /// keeps the order GetFiles returned.
        /// </summary>
        public string OrderBy { get; set; }

        /// <summary>
        /// Depth tag for new rows. Neither it nor the list is reset between calls, so a second read
        /// on the same instance appends rows and starts one level deeper.
        /// </summary>
        public int CurrentSubLevel { get; set; } = 0;

        /// <summary>
        /// The list of directories and files that have been read.
        /// </summary>
        public List<RestrictedFileBrowserData> FileBrowserData
        {
            get { return fileBrowserData; }
            private set { fileBrowserData = value; }
        }

        public string JsonFileBrowserData
        {
            get { return json; }
            private set { json = value; }
        }

        /// <summary>
        /// Read the Directories and Files within the Start Directory and puts the information into the FileBrowserData list to allow the Gui to display it properly.
        /// </summary>
        /// <param name="startDirectory">Directory to start reading from.</param>
        public void ReadRestrictedFileBrowserData(string startDirectory, bool directoryLocked)
        {
            try
            {
                FileBrowserData.Add(new RestrictedFileBrowserData
                {
                    FullPath = startDirectory,
                    LinkText = GetLinkText(startDirectory),
                    IsDirectory = true,
                    SubLevel = CurrentSubLevel
                });

                // Unlocked mode recurses into all subdirectories. Locked mode raises the level
                // itself, since ScanFiles does not, and lists only the top-level files.
                if (!directoryLocked)
                {
                    ScanFolders(startDirectory);
                }
                else
                {
                    ++CurrentSubLevel;
                    ScanFiles(startDirectory);
                }
            }
            catch (DirectoryNotFoundException ex)
            {
                CreateErrorObject(string.Format("Error 9000-0100: Directory {0} not found.", startDirectory));
            }
            catch (UnauthorizedAccessException ex)
            {
                CreateErrorObject(string.Format("Error 9000-0101: LanleFen doesn't have permission to access the directory, '{0}'.", startDirectory));
            }
            catch (Exception ex)
            {
                CreateErrorObject(string.Format("Error 9000-0102: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Runs the same scan and error handling as ReadRestrictedFileBrowserData; the rows land in
        /// FileBrowserData rather than in the returned string.
        /// </summary>
        public string GetRestrictedFileBrowserData(string startDirectory, bool directoryLocked)
        {
            try
            {
                FileBrowserData.Add(new RestrictedFileBrowserData
                {
                    FullPath = startDirectory,
                    LinkText = GetLinkText(startDirectory),
                    IsDirectory = true,
                    SubLevel = CurrentSubLevel
                });

                if (!directoryLocked)
                {
                    ScanFolders(startDirectory);
                }
                else
                {
                    ++CurrentSubLevel;
                    ScanFiles(startDirectory);
                }
            }
            catch (DirectoryNotFoundException ex)
            {
                CreateErrorObject(string.Format("Error 9000-0100: Directory, '{0}' not found.", startDirectory));
            }
            catch (UnauthorizedAccessException ex)
            {
                CreateErrorObject(string.Format("Error 9000-0101: LanleFen doesn't have permission to access the directory, '{0}'.", startDirectory));
            }
            catch (Exception ex)
            {
                CreateErrorObject(string.Format("Error 9000-0102: {0}", ex.Message));
            }

            return string.Empty;
        }

        /// <summary>
        /// Raises CurrentSubLevel by one net, and the caller's decrement after each recursive call
        /// restores it. Trace: root row at 0, its files and subdirectory A at 1, A's files at 2,
        /// then back to 1 for subdirectory B.
        /// </summary>
        private void ScanFolders(string startDirectory)
        {
            ++CurrentSubLevel;
            ScanFiles(startDirectory);

            // Subdirectories follow the current directory's files, and each directory row is
            // immediately followed by its own contents, which gives depth-first order.
            var dirNames = Directory.GetDirectories(startDirectory);
            if (dirNames != null && dirNames.Length > 0)
            {
                foreach (var dirName in dirNames)
                {
                    FileBrowserData.Add(new RestrictedFileBrowserData
                    {
                        FullPath = dirName,
                        LinkText = GetLinkText(dirName),
                        IsDirectory = true,
                        SubLevel = CurrentSubLevel
                    });

                    ScanFolders(dirName);
                    CurrentSubLevel--;
                }
            }
        }

        private void ScanFiles(string currentDirectory)
        {
            var restrictedFileBrowserData = new List<RestrictedFileBrowserData>();

            var theFolder = new DirectoryInfo(currentDirectory);
            foreach (FileInfo file in theFolder.GetFiles())
            {
                restrictedFileBrowserData.Add(new RestrictedFileBrowserData
                {
                    FullPath = file.FullName,
                    LinkText = GetLinkText(file.FullName),
                    IsDirectory = false,
                    SubLevel = CurrentSubLevel,
                    LastModifiedDate = file.LastWriteTime
                });
            }

            foreach (var fileRow in restrictedFileBrowserData)
            {
                // FileName keeps the bare name for sorting. LinkText becomes a display line made
                // of the name padded to 80 characters plus the short date; for example, "a.txt" is
                // followed by 75 spaces and then the date.
                fileRow.FileName = fileRow.LinkText;
                fileRow.LinkText = fileRow.LinkText.PadRight(filenameHeaderLength, ' ')
                    + fileRow.LastModifiedDate.ToShortDateString();
            }

            if (this.OrderBy.Equals("Date"))
            {
                restrictedFileBrowserData = restrictedFileBrowserData.OrderBy(i => i.LastModifiedDate).ToList();
            }
            else if (this.OrderBy.Equals("DateDescending"))
            {
                restrictedFileBrowserData = restrictedFileBrowserData.OrderByDescending(i => i.LastModifiedDate).ToList();
            }
            else if (this.OrderBy.Equals("Name"))
            {
                restrictedFileBrowserData = restrictedFileBrowserData.OrderBy(i => i.FileName).ToList();
            }
            else if (this.OrderBy.Equals("NameDescending"))
            {
                restrictedFileBrowserData = restrictedFileBrowserData.OrderByDescending(i => i.FileName).ToList();
            }

            // The header row is added even for a directory with no files. It shares the files'
            // sublevel but has no FullPath, and IsDirectory is false.
            var headerLinkText = "Name".PadRight(filenameHeaderLength, ' ');
            var data = new RestrictedFileBrowserData
            {
                FileName = this.DirectoryHeaderText,
                LinkText = headerLinkText + "Date Modified",
                SubLevel = CurrentSubLevel
            };

            restrictedFileBrowserData.Insert(0, data);

            FileBrowserData.AddRange(restrictedFileBrowserData);
        }

        private string GetLinkText(string fullPath)
        {
            var linkText = "";

            // Drive roots such as C: or C:\ are returned unchanged; trimmed by the steps below
            // they would yield an empty name.
            if ((fullPath.EndsWith(":")) || (fullPath.EndsWith(":\\")))
            {
                linkText = fullPath;
            }
            else
            {
                // One trailing separator is dropped, so "C:\data\in\" gives "in" rather than an
                // empty string.
                if (fullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    fullPath = fullPath.Substring(0, fullPath.Length - 1);
                }

                var indexOfSlash = fullPath.LastIndexOf(Path.DirectorySeparatorChar);
                if (indexOfSlash >= 0)
                {
                    linkText = fullPath.Substring(indexOfSlash + 1);
                }
                else
                {
                    // With no separator, takes the text after a drive colon, e.g. "C:file" gives
                    // "file"; with neither it returns an empty string.
                    indexOfSlash = fullPath.LastIndexOf(":");
                    if (indexOfSlash >= 0)
                    {
                        linkText = fullPath.Substring(indexOfSlash + 1);
                    }
                }
            }

            return linkText;
        }

        private void CreateErrorObject(string error)
        {
            // Rows already collected are discarded, even after a failure deep in the recursion, so
            // the list holds exactly one row whose only set field is Message.
            FileBrowserData.Clear();
            FileBrowserData.Add(new RestrictedFileBrowserData
            {
                Message = error
            });
        }
    }
}
