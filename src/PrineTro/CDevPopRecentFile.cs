/*
 * Maintains a most-recently-used file list in a DevExpress popup menu and persists it under
 * HKEY_CURRENT_USER. RecentFileData carries a file name, a type and a shortened display name.
 * DevPopRecentFile keeps a fixed pool of buttons where menu link i is always bound to barItems[i],
 * and the entry's data sits in both the button's Tag and the link's Data. AddNewItem puts an entry
 * at the top, moves a duplicate up instead of adding it, and drops the bottom entry when full.
 * Registry loads and saves take a named mutex so every instance using the same key takes turns.
 */
using Microsoft.Win32;
using System.Threading;
using DevExpress.XtraBars;

namespace PrineTro
{
    public class RecentFileData
    {
        /// <summary>
        /// Only filled by the caller through the constructor or setters; DisplayName is set by
        /// AddNewItem.
        /// </summary>
        string fileName;
        string displayName;
        string fileType;

        public RecentFileData()
        {

        }

        public RecentFileData(string fileName, string fileType)
        {
            this.fileName = fileName;
            this.fileType = fileType;
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }
        public string FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        //compare by fileName and fileType
        public bool DataEqual(RecentFileData attachedData)
        {
            if (attachedData == null) return false;
            // Equality needs a non-empty name on both sides, and both the name and the type must
            // match case-sensitively.
            if (!string.IsNullOrEmpty(attachedData.fileName) && !string.IsNullOrEmpty(fileName)
                && attachedData.fileName.Equals(fileName) && attachedData.fileType.Equals(fileType))
                return true;
            else
                return false;
        }
    }

    public class DevPopRecentFile
    {
        // Delegate declaration.
        public delegate void ClickedHandler(RecentFileData recentFileData);

        // The registry key (under the current user) used for file storage.
        string registryKeyName;
        /// <summary>
        /// Count of entries currently in the menu, kept in step with popMenu.ItemLinks and never
        /// above maxEntries.
        /// </summary>
        int numEntries;

        /// <summary>
        /// A fixed pool created once in the constructor; buttons are reused and re-bound as entries
        /// move, never replaced.
        /// </summary>
        BarButtonItem[] barItems;
        //parent item
        BarButtonItem parentBarItem;

        // Maximum recent files (clamped to 5..15 in the constructor)
        int maxEntries = 4;

        //pop menu
        PopupMenu popMenu;

        // When a file from the recent file list is clicked,
        // this method is called to handle it.
        ClickedHandler clickedHandler;

        // either display caption or caption[type]
        bool bDisplayType = true;

        // The RecentFileStrip uses this object to lock out other instances when
        // operating on the registry.
        protected Mutex mruStripMutex;

        // Maximum characters per line in recent file list
        protected int maxShortenPathLength = 96;

        // c'tors
        public DevPopRecentFile(BarButtonItem parentBarItem, PopupMenu popMenu, int maxItem, string registryKeyName, bool loadFromRegistry, ClickedHandler eventHandler, bool bDisplayType)
        {
            // The given registry key name is stored only further down, and only when it is
            // non-null.
            this.clickedHandler = eventHandler;
            this.parentBarItem = parentBarItem;
            this.maxEntries = maxItem;
            this.parentBarItem = parentBarItem;
            this.popMenu = popMenu;
            this.bDisplayType = bDisplayType;

            // Example: a maxItem of 3 becomes 5 and 20 becomes 15, so the pool and menu hold 5 to
            // 15 entries.
            if (maxEntries < 5)
                maxEntries = 5;
            else if (maxEntries > 15)
                maxEntries = 15;

            barItems = new BarButtonItem[maxEntries];
            for (int i = 0; i < maxEntries; i++)
            {
                BarButtonItem button = new BarButtonItem();
                barItems[i] = button;
                button.ItemClick += new ItemClickEventHandler(BarItemClick);
            }


            // The parent item starts disabled because the list is empty; AddNewItem enables it on
            // the first insert.
            Disable();

            // With a null key no mutex is created, and the parameterless load and save methods
            // then do nothing.
            if (registryKeyName != null)
            {
                // Initialize entries from the registry.
                this.registryKeyName = registryKeyName;
                EnsureMutex();
                if (loadFromRegistry)
                    LoadFromRegistry();
            }
        }

        void BarItemClick(object sender, ItemClickEventArgs e)
        {
            // The clicked button's Tag holds the RecentFileData bound to it by AddNewItem or
            // SetFirstFile, and that is what the handler receives.
            BarButtonItem item = (BarButtonItem)e.Item;
            if (item != null)
                if (clickedHandler != null)
                {
                    RecentFileData data = item.Tag as RecentFileData;
                    if (data != null)
                        if (clickedHandler != null)
                            clickedHandler(data);
                }
        }

        //public methods
        public void AddNewItem(RecentFileData newAttachedData)
        {
            RecentFileData tempAttachedData = null;

            // The display name is shortened to at most maxShortenPathLength characters before any
            // caption is built from it.
            if (newAttachedData.FileName != null)
            {
                newAttachedData.DisplayName = ShortenPathname(newAttachedData.FileName, maxShortenPathLength);
            }

            if (numEntries > 0)
            {
                // A duplicate by DataEqual is moved to the top instead of being added, so the list
                // never holds the same name and type twice.
                int index = FindMenuIndex(newAttachedData);
                if (index >= 0)
                {
                    // the same item is already in list, make current
                    SetFirstFile(index, bDisplayType);
                    return;
                }
            }
            if (numEntries <= maxEntries)
            {
                // remove last one if max
                if (numEntries == maxEntries)
                    popMenu.ItemLinks.RemoveAt(numEntries - 1);

                // was 0, enable on insert
                if (numEntries == 0)
                {
                    Enable();
                }

                // make new first
                popMenu.ItemLinks.Insert(0, barItems[0]);
                barItems[0].Tag = newAttachedData;
                popMenu.ItemLinks[0].Data = newAttachedData;

                DisplayCaption(0, newAttachedData);

                // make rest following
                for (int i = 1; i <= numEntries && i <= maxEntries - 1; i++)
                {

                    // Data is read before RemoveAt because the removed link carries it.
                    tempAttachedData = popMenu.ItemLinks[i].Data as RecentFileData;

                    popMenu.ItemLinks.RemoveAt(i);
                    popMenu.ItemLinks.Insert(i, barItems[i]);
                    barItems[i].Tag = tempAttachedData;
                    popMenu.ItemLinks[i].Data = tempAttachedData;
                    DisplayCaption(i, tempAttachedData);
                }
                // At capacity the count stays the same because one entry was dropped above.
                if (numEntries < maxEntries)
                    numEntries++;
            }
        }

        public void RemoveAll()
        {
            // Does nothing on an already empty menu, so the parent item's enabled state is left as
            // it is.
            if (popMenu.ItemLinks.Count > 0)
            {
                popMenu.ItemLinks.Clear();

                Disable();
                numEntries = 0;
            }
        }

        #region Helper Functions

        // enable parent menu
        protected void Enable()
        {
            parentBarItem.Enabled = true;
        }

        // disable parent menu
        protected void Disable()
        {
            parentBarItem.Enabled = false;
        }

        // set the caption of the item at index
        private void DisplayCaption(int index, RecentFileData recentFileData)
        {
            // Indexes outside the button pool are ignored.
            if (index < 0 || index >= maxEntries) return;

            string displayCaption = null;
            // Indexes 0 to 8 get the access keys &1 to &9 and index 9 gets "1&0" so 0 is its key;
            // later entries get a plain number with no access key.
            if (index < 9)
            {
                displayCaption = "&" + (index + 1) + "  ";
            }
            else if (index == 9)
            {
                displayCaption = "1&0 ";
            }
            else
            {
                displayCaption = (index + 1) + " ";
            }
            //display type
            if (bDisplayType)
            {
                // With bDisplayType set the type is appended in brackets, e.g. index 0 gives "&1
                // report.txt[Project]".
                popMenu.ItemLinks[index].Caption = displayCaption + recentFileData.DisplayName + "[" + recentFileData.FileType + "]";
            }
            else
            {
                popMenu.ItemLinks[index].Caption = displayCaption + recentFileData.DisplayName;
            };
        }

        // find index of dup
        private int FindMenuIndex(RecentFileData newAttachedData)
        {
            // Only the first numEntries links are scanned, matching with DataEqual.
            for (int i = 0; i < numEntries; i++)
            {
                if ((popMenu.ItemLinks[i].Data as RecentFileData).DataEqual(newAttachedData))
                    return i;
            }
            return -1;
        }

        // some file already on list, move to front
        private void SetFirstFile(int index, bool bDisplayType)
        {
            RecentFileData recentFileData = popMenu.ItemLinks[index].Data as RecentFileData;

            popMenu.ItemLinks.RemoveAt(index);
            popMenu.ItemLinks.Insert(0, barItems[0]);

            barItems[0].Tag = recentFileData;
            barItems[0].Caption = recentFileData.FileName; //just make sure.
            popMenu.ItemLinks[0].Data = recentFileData;

            DisplayCaption(0, recentFileData);

            // Re-binds every remaining link to the button matching its new position, as AddNewItem
            // does.
            for (int i = 1; i <= numEntries - 1 && i <= maxEntries - 1; i++)
            {
                recentFileData = popMenu.ItemLinks[i].Data as RecentFileData;

                popMenu.ItemLinks.RemoveAt(i);
                popMenu.ItemLinks.Insert(i, barItems[i]);

                barItems[i].Tag = recentFileData;
                popMenu.ItemLinks[i].Data = recentFileData;

                DisplayCaption(i, recentFileData);
            }
        }

        /// <summary>
        /// Returns the path unchanged if it fits; otherwise it replaces leading or middle folders
        /// with "...", and truncates the file name as a last resort.
        /// </summary>
        public static string ShortenPathname(string pathname, int maxLength)
        {
            if (pathname.Length <= maxLength)
                return pathname;

            string root = System.IO.Path.GetPathRoot(pathname);
            // Roots longer than three characters, such as a UNC share root, get a separator
            // appended so the Substring below skips it.
            if (root.Length > 3)
                root += System.IO.Path.DirectorySeparatorChar;

            string[] elements = pathname.Substring(root.Length).Split(
                new char[] { System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar });

            int filenameIndex = elements.GetLength(0) - 1;

            if (elements.GetLength(0) == 1) // pathname is just a root and filename
            {
                if (elements[0].Length > 5) // long filename
                {
                    // just truncate the long filename
                    if (root.Length + 6 >= maxLength)
                        return root + elements[0].Substring(0, 3) + "...";
                    else
                        return pathname.Substring(0, (maxLength - 3)) + "...";
                }
                // else just one short filename, so just return it
            }
            else if (root.Length + 4 + elements[filenameIndex].Length > maxLength) // we have to shorten it
            {
                root += @"...\";

                int len = elements[filenameIndex].Length;
                if (len < 6)
                    return root + elements[filenameIndex];

                if (root.Length + 6 >= maxLength)
                    len = 3;
                else
                    len = maxLength - root.Length - 3;

                return root + elements[filenameIndex].Substring(0, len) + "...";
            }
            else if (elements.GetLength(0) == 2)
            {
                return root + "...\\" + elements[1];
            }
            else
            {
                int len = 0;
                int begin = 0;

                // Starts from the longest folder before the file name, then widens the elided
                // range one folder at a time on each side until the estimate fits or no folder is
                // left.
                for (int i = 0; i < filenameIndex; i++)
                {
                    if (elements[i].Length > len)
                    {
                        begin = i;
                        len = elements[i].Length;
                    }
                }

                // Example with maxLength 20 and "C:\alpha\longdirectoryname\b\file.txt" (37
                // characters): the longest folder is index 1 (17), so totalLength is 23. Widening
                // back to index 0 gives 19, which fits, and the result is "C:\...\b\file.txt".
                int totalLength = pathname.Length - len + 3;
                int end = begin + 1;

                while (totalLength > maxLength)
                {
                    if (begin > 0)
                        totalLength -= (elements[--begin].Length - 1);

                    if (totalLength <= maxLength)
                        break;

                    if (end < filenameIndex)
                        totalLength -= (elements[++end].Length - 1);

                    // of course we are screwed if both counters (begin & end) have finally reached
                    // each other, therefore, we have to stop right there !!!
                    if (begin == 0 && end == filenameIndex)
                        break;
                }

                // Folders before begin are kept, those from begin up to end - 1 become "...", and
                // those from end onward are kept.
                for (int i = 0; i < begin; i++)
                {
                    root += elements[i] + '\\';
                }

                root += @"...\";

                for (int i = end; i < filenameIndex; i++)
                {
                    root += elements[i] + '\\';
                }
                return root + elements[filenameIndex];
            }
            return pathname;
        }

        #endregion

        #region Read/Write Registry

        /// <summary>
        /// Replaces the key name, but a mutex created earlier under another key is kept, because
        /// EnsureMutex only creates one when none exists.
        /// </summary>
        public void LoadFromRegistry(string keyName)
        {
            registryKeyName = keyName;
            EnsureMutex();
            LoadFromRegistry();
        }

        /// <summary>
        /// Creates the mutex, named from the registry key, the first time a key is known.
        /// </summary>
        private void EnsureMutex()
        {
            if (mruStripMutex == null && registryKeyName != null)
                mruStripMutex = new Mutex(false, registryKeyName.Replace('\\', '_').Replace('/', '_') + "Mutex");
        }

        public void LoadFromRegistry()
        {
            if (registryKeyName != null)
            {
                mruStripMutex.WaitOne();

                // Loading replaces the current list rather than merging into it.
                RemoveAll();
                RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKeyName);
                if (key != null)
                {
                    // The stored "max" value is cast to int, so it has to be a DWORD, as
                    // SaveToRegistry writes it.
                    int max = (int)key.GetValue("max", 0);
                    // Reading from the highest number down and inserting each at the top leaves
                    // File1 first again; e.g. max 3 adds File3, File2, then File1. Pairs missing a
                    // name or a type are skipped.
                    for (int i = max; i > 0; i--)
                    {
                        string value = (string)key.GetValue("File" + i.ToString());
                        string type = (string)key.GetValue("Type" + i.ToString());
                        if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(type))
                        {
                            AddNewItem(new RecentFileData(value, type));
                        }
                    }
                    key.Close();
                }
                mruStripMutex.ReleaseMutex();
            }
        }

        public void SaveToRegistry(string keyName)
        {
            registryKeyName = keyName;
            EnsureMutex();
            SaveToRegistry();
        }

        public void SaveToRegistry()
        {
            if (registryKeyName != null)
            {
                mruStripMutex.WaitOne();

                RegistryKey key = Registry.CurrentUser.CreateSubKey(registryKeyName);
                if (key != null)
                {
                    // Values are numbered from 1 in menu order, so File1 is the most recent entry.
                    key.SetValue("max", numEntries);
                    int j = 1;
                    RecentFileData recentFileData;
                    for (int i = 0; i < numEntries; i++)
                    {
                        recentFileData = popMenu.ItemLinks[i].Data as RecentFileData;
                        key.SetValue("File" + j.ToString(), recentFileData.FileName);
                        key.SetValue("Type" + j.ToString(), recentFileData.FileType);
                        j++;
                    }
                    // do we have a bunch more to delete, clean up
                    while (j <= 16)
                    {
                        key.DeleteValue("File" + j.ToString(), false);
                        key.DeleteValue("Type" + j.ToString(), false);
                        j++;
                    }
                    key.Close();
                }

                mruStripMutex.ReleaseMutex();
            }
        }
        #endregion
    }
}
