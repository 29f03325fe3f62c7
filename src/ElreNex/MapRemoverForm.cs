/*
 * Searches fixed subfolders of a root folder for files and folders tied to a typed map name, and
 * lets the user open or recycle each hit. The search button locks the controls and starts
 * SearchThread on a worker thread. SearchThread runs SearchFolder over each subfolder, matching
 * names and, for most files, contents, and gets back tree nodes whose Tag holds the full path.
 * Every UI change from the worker goes through the private Invoke wrapper. The nodes then fill
 * ItemList, whose selection drives the delete button and whose double click opens the path.
 * MapName and RootFolder are shared between the UI thread and the worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Microsoft.VisualBasic.FileIO;
using System.Diagnostics;
using SearchOption = System.IO.SearchOption;

namespace ElreNex
{
    public class MapRemoverForm : Form
    {
        /// <summary>
        /// Set by SearchThread from the text box before any SearchFolder call, and read by
        /// SearchFolder for every name and content match.
        /// </summary>
        private string MapName = null;
        /// <summary>
        /// Read once at construction and again on each search click, so a changed root is picked up
        /// by the next search. SearchFolder strips its length from each hit to build the displayed
        /// path.
        /// </summary>
        private string RootFolder = MapDataFileWriter.GetRootFolder();

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)]string lParam);

        private Thread WorkerThread;
        /// <summary>
        /// Set true for the whole of SearchThread and false on each of its exits; FormClosing
        /// refuses to close the form while it is true.
        /// </summary>
        private bool Searching;

        private IContainer components;
        private TextBox MapNameTextbox;
        private Label label1;
        private Button SearchForFilesButton;
        private TreeView ItemList;
        private Button DeleteSelectedButton;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;

        /// <summary>
        /// Chooses which loops in SearchFolder run: Files scans files only, Folders matches folder
        /// names only, and Both does files first, then folders.
        /// </summary>
        private enum SearchType
        {
            Files,
            Folders,
            Both
        }

        public MapRemoverForm()
        {
            this.InitializeComponent();
            // Sends a raw Win32 message straight to the text box's native window, with a sample
            // map name as its string. Reading Handle creates that window if it does not exist yet,
            // so this must come after InitializeComponent.
            SendMessage(this.MapNameTextbox.Handle, 0x1501, 0, "nazi_zombie_example");
        }

        private void SearchForFilesButton_Click(object sender, EventArgs e)
        {
            // Locks the form while the worker runs: no close box, no second search, and no edit to
            // the name the worker reads. SearchThread restores these controls on each of its three
            // exits.
            this.ControlBox = false;
            this.SearchForFilesButton.Enabled = false;
            this.MapNameTextbox.Enabled = false;
            this.ItemList.Enabled = false;
            this.Text = "PELVETO Script Placer - Map Remover";
            this.RootFolder = MapDataFileWriter.GetRootFolder();
            // A plain Thread is a foreground thread, so the process stays alive until the search
            // ends.
            this.WorkerThread = new Thread(delegate()
            {
                this.SearchThread();
            });
            this.WorkerThread.Start();
        }

        private void DeleteSelectedButton_Click(object sender, EventArgs e)
        {
            if (this.ItemList.SelectedNode == null)
            {
                return;
            }

            // Tag holds the full path set by NewGoodItem; the node text is only the root-relative
            // display path.
            string Path = this.ItemList.SelectedNode.Tag as string;
            if (Path == null)
            {
                MessageBox.Show("Unable to delete the selected file or folder for an unknown reason.", "PELVETO Map Remover", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            try
            {
                // The attributes decide between the directory and file delete calls. A path
                // already gone from disk throws here and lands in the catch, which leaves the node
                // in the list.
                FileAttributes fAttr = System.IO.File.GetAttributes(Path);
                if ((fAttr & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    // Both calls send the item to the Recycle Bin rather than erasing it, and show
                    // only error dialogs.
                    FileSystem.DeleteDirectory(Path, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin, UICancelOption.DoNothing);
                }
                else
                {
                    FileSystem.DeleteFile(Path, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin, UICancelOption.DoNothing);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("Unable to delete the selected file or folder. You may not have proper permissions, or this file may be currently in use.\n\n\n" + er.Message, "PELVETO Map Remover", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The node is removed only after the delete call returns. The tree may then select
            // another node, and the button follows whatever is selected.
            this.ItemList.SelectedNode.Remove();
            if (this.ItemList.SelectedNode == null)
            {
                this.DeleteSelectedButton.Enabled = false;
            }
            else
            {
                this.DeleteSelectedButton.Enabled = true;
            }

            this.ItemList.Focus();
        }

        private void ItemList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Keeps the delete button enabled exactly while a node is selected; it starts disabled
            // in InitializeComponent.
            if (this.ItemList.SelectedNode == null)
            {
                this.DeleteSelectedButton.Enabled = false;
                return;
            }

            this.DeleteSelectedButton.Enabled = true;
        }

        private void SearchThread()
        {
            // Runs on the worker thread.
            this.Searching = true;
            this.MapName = this.MapNameTextbox.Text.Trim();
            List<TreeNode> GoodItems = new List<TreeNode>();

            // After Trim, a blank name is the empty string, which every file name contains, so
            // every file would match; the search stops here instead.
            if (string.IsNullOrWhiteSpace(this.MapName))
            {
                MessageBox.Show("Nothing to search for!", "PELVETO Map Remover", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Invoke(delegate
                {
                    this.ControlBox = true;
                    this.SearchForFilesButton.Enabled = true;
                    this.MapNameTextbox.Enabled = true;
                    this.ItemList.Enabled = true;
                    this.Text = "PELVETO Script Placer - Map Remover";
                });
                this.Searching = false;
                return;
            }

            // With an empty root, every SearchFolder path would be relative to the process's
            // current directory.
            if (string.IsNullOrWhiteSpace(this.RootFolder))
            {
                MessageBox.Show("Could not find your CoD5 Root Folder!", "PELVETO Map Remover", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Invoke(delegate
                {
                    this.ControlBox = true;
                    this.SearchForFilesButton.Enabled = true;
                    this.MapNameTextbox.Enabled = true;
                    this.ItemList.Enabled = true;
                    this.Text = "PELVETO Script Placer - Map Remover";
                });
                this.Searching = false;
                return;
            }

            // Each subfolder is appended to RootFolder with no separator, so RootFolder must end
            // in a backslash, e.g. "C:\Tools\" + "mods\". Hits appear in the tree in this call
            // order.
            // A folder whose listing is denied ends the search there; the hits found so far are
            // still listed.
            try
            {
                // Top-level .exe and .dll files match by name only; other root files are also
                // scanned for the name inside them.
                GoodItems.AddRange(this.SearchFolder("", SearchType.Both, SearchOption.TopDirectoryOnly, ".exe", ".dll"));
                GoodItems.AddRange(this.SearchFolder("mods\\", SearchType.Folders, SearchOption.TopDirectoryOnly));
                GoodItems.AddRange(this.SearchFolder("bin\\Launcher\\map_settings\\", SearchType.Files, SearchOption.TopDirectoryOnly));
                // main\ is scanned recursively; .iwd, .bik, .log and .dat files there match only
                // by name.
                GoodItems.AddRange(this.SearchFolder("main\\", SearchType.Files, SearchOption.AllDirectories, ".iwd", ".bik", ".log", ".dat"));
                GoodItems.AddRange(this.SearchFolder("map_source\\", SearchType.Both, SearchOption.AllDirectories));
                GoodItems.AddRange(this.SearchFolder("zone_source\\", SearchType.Files, SearchOption.AllDirectories));
                GoodItems.AddRange(this.SearchFolder("texture_assets\\", SearchType.Files, SearchOption.AllDirectories));
                GoodItems.AddRange(this.SearchFolder("source_data\\", SearchType.Files, SearchOption.AllDirectories));
                // With map name nazi_zombie_test, raw\maps\nazi_zombie_test.d3dbsp is listed by
                // its name, while raw\maps\other.d3dbsp is passed over unread.
                GoodItems.AddRange(this.SearchFolder("raw\\maps\\", SearchType.Files, SearchOption.AllDirectories, ".radtrans", ".d3dbsp", ".grid_auto", ".d3dprt", ".d3dpoly"));
                GoodItems.AddRange(this.SearchFolder("raw\\clientscripts\\", SearchType.Files, SearchOption.AllDirectories));
                GoodItems.AddRange(this.SearchFolder("raw\\ui\\", SearchType.Files, SearchOption.AllDirectories));
                GoodItems.AddRange(this.SearchFolder("raw\\ui_mp\\", SearchType.Files, SearchOption.AllDirectories));
            }
            catch (Exception er)
            {
                MessageBox.Show("Unable to search every folder. You may not have proper permissions for some folders.\n\n\n" + er.Message, "PELVETO Map Remover", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // Replaces the previous result list wholesale, so a search that stopped early still
            // clears older hits.
            this.Invoke(delegate
            {
                this.ItemList.Nodes.Clear();
                this.ItemList.Nodes.AddRange(GoodItems.ToArray());
                this.ControlBox = true;
                this.SearchForFilesButton.Enabled = true;
                this.MapNameTextbox.Enabled = true;
                this.ItemList.Enabled = true;
                this.Text = "PELVETO Script Placer - Map Remover";
            });
            this.Searching = false;
        }

        /// <summary>
        /// Returns one node per hit under RootFolder + Search, files first and then folders, in
        /// enumeration order; a missing folder yields an empty list. A file is a hit when its name
        /// contains MapName, or else, unless its extension is in the ignore list, when its text
        /// does. A folder is a hit only by name. All matches are case-sensitive, and extensions
        /// compare with their leading dot, as in ".dll".
        /// </summary>
        private List<TreeNode> SearchFolder(string Search, SearchType SearchType = SearchType.Both, SearchOption SearchOption = SearchOption.TopDirectoryOnly, params string[] IgnoreTheseExtensionsWhenSearchingFileContents)
        {
            Search = this.RootFolder + Search;

            if (!Directory.Exists(Search))
            {
                return new List<TreeNode>();
            }

            List<TreeNode> GoodFiles = new List<TreeNode>();

            if (SearchType == SearchType.Files || SearchType == SearchType.Both)
            {
                // Enumeration is lazy, so a listing error surfaces inside the loop and propagates
                // to SearchThread.
                var files = Directory.EnumerateFiles(Search, "*", SearchOption);
                foreach (string file in files)
                {
                    // With root C:\CoD\ and file C:\CoD\main\a.iwd, this gives main\a.iwd.
                    string rootedPath = file.Substring(this.RootFolder.Length);
                    // Invoke blocks the worker until the UI thread has updated the title, once per
                    // file.
                    this.Invoke(delegate
                    {
                        this.Text = "Map Remover - Searching " + rootedPath;
                    });

                    // The name test comes before the extension filter, so a file with an ignored
                    // extension can still be listed by its name.
                    if (Path.GetFileName(file).Contains(this.MapName))
                    {
                        GoodFiles.Add(NewGoodItem(file, rootedPath));
                        continue;
                    }
                    else if (IgnoreTheseExtensionsWhenSearchingFileContents.Contains(Path.GetExtension(file)))
                    {
                        continue;
                    }
                    else
                    {
                        // Reads the whole file into memory as text. A file that another process
                        // holds, or that may not be read, is passed over.
                        try
                        {
                            if (File.ReadAllText(file).Contains(this.MapName))
                            {
                                GoodFiles.Add(NewGoodItem(file, rootedPath));
                                continue;
                            }
                        }
                        catch (IOException) { }
                        catch (UnauthorizedAccessException) { }
                    }
                }
            }

            if (SearchType == SearchType.Folders || SearchType == SearchType.Both)
            {
                // Folders are tested by name only; their contents are never read here.
                var folders = Directory.EnumerateDirectories(Search, "*", SearchOption);
                foreach (string Folder in folders)
                {
                    string rootedPath = Folder.Substring(this.RootFolder.Length);
                    this.Invoke(delegate
                    {
                        this.Text = "Map Remover - Searching " + rootedPath;
                    });

                    if (Path.GetFileName(Folder).Contains(this.MapName))
                    {
                        GoodFiles.Add(NewGoodItem(Folder, rootedPath, true));
                    }
                }
            }

            return GoodFiles;
        }

        /// <summary>
        /// Text is the display path, with " (Folder)" added for folders; Tag keeps the unchanged
        /// full path that delete and double-click use.
        /// </summary>
        private TreeNode NewGoodItem(string Path, string RootedPath, bool IsFolder = false)
        {
            TreeNode Node = new TreeNode(RootedPath);
            Node.Tag = Path;
            if (IsFolder)
            {
                Node.Text += " (Folder)";
            }
            return Node;
        }

        /// <summary>
        /// This overload takes an Action, so the anonymous delegates in this class bind here. The
        /// inner call resolves to Control.Invoke because a MethodInvoker is not an Action. Any
        /// exception, whether from the UI-thread work or from Invoke itself, is discarded, so the
        /// worker thread keeps going.
        /// </summary>
        private void Invoke(Action invoke)
        {
            try
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    invoke();
                }));
            }
            catch { }
        }

        private void MapRemoverForm_Load(object sender, EventArgs e)
        {
        }

        private void MapRemoverForm_Shown(object sender, EventArgs e)
        {
            this.SearchForFilesButton.Focus();
        }

        private void ItemList_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }

            // Nodes without a string Tag are ignored; otherwise the full path is handed to
            // Process.Start.
            string Path = e.Node.Tag as string;
            if (Path == null)
            {
                return;
            }

            Process.Start(Path);
        }

        private void MapRemoverForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels every close attempt while the worker thread is searching.
            if (this.Searching)
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MapRemoverForm));
            this.MapNameTextbox = new TextBox();
            this.label1 = new Label();
            this.SearchForFilesButton = new Button();
            this.ItemList = new TreeView();
            this.DeleteSelectedButton = new Button();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.SuspendLayout();
            this.MapNameTextbox.Location = new Point(80, 77);
            this.MapNameTextbox.Name = "MapNameTextbox";
            this.MapNameTextbox.Size = new Size(199, 20);
            this.MapNameTextbox.TabIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 80);
            this.label1.Name = "label1";
            this.label1.Size = new Size(62, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Map Name:";
            this.SearchForFilesButton.Location = new Point(285, 75);
            this.SearchForFilesButton.Name = "SearchForFilesButton";
            this.SearchForFilesButton.Size = new Size(268, 23);
            this.SearchForFilesButton.TabIndex = 1;
            this.SearchForFilesButton.Text = "Search For Files (This will not remove your map)";
            this.SearchForFilesButton.UseVisualStyleBackColor = true;
            this.SearchForFilesButton.Click += new EventHandler(this.SearchForFilesButton_Click);
            this.ItemList.Location = new Point(15, 104);
            this.ItemList.Name = "ItemList";
            this.ItemList.ShowLines = false;
            this.ItemList.ShowPlusMinus = false;
            this.ItemList.ShowRootLines = false;
            this.ItemList.Size = new Size(538, 277);
            this.ItemList.TabIndex = 8;
            this.ItemList.AfterSelect += new TreeViewEventHandler(this.ItemList_AfterSelect);
            this.ItemList.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.ItemList_NodeMouseDoubleClick);
            this.DeleteSelectedButton.Enabled = false;
            this.DeleteSelectedButton.Location = new Point(15, 387);
            this.DeleteSelectedButton.Name = "DeleteSelectedButton";
            this.DeleteSelectedButton.Size = new Size(538, 23);
            this.DeleteSelectedButton.TabIndex = 4;
            this.DeleteSelectedButton.Text = "Delete Selected File/Folder";
            this.DeleteSelectedButton.UseVisualStyleBackColor = true;
            this.DeleteSelectedButton.Click += new EventHandler(this.DeleteSelectedButton_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(548, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Use the Map Remover to delete maps that you don't want in your Root folder anymore. Enter the map's name in the";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 22);
            this.label3.Name = "label3";
            this.label3.Size = new Size(538, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "text box below. Click the Search For Files button to search for files related to your map. Then, you can delete files";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 35);
            this.label4.Name = "label4";
            this.label4.Size = new Size(541, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "that you no longer want. Double click an item in the list to open it, or click Delete Selected File/Folder to send it to";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 48);
            this.label5.Name = "label5";
            this.label5.Size = new Size(474, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "the Recycling Bin. Note: This search does not search your entire Root folder - only common folders.";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 413);
            this.label6.Name = "label6";
            this.label6.Size = new Size(542, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Don't just delete everything in the list after you search for files! Check to make sure that the file you're deleting isn't";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(12, 426);
            this.label7.Name = "label7";
            this.label7.Size = new Size(553, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "necessary for other things. Deleting incorrect files could mess up your Mod Tools install, so make sure you delete the";
            this.label8.AutoSize = true;
            this.label8.Location = new Point(12, 439);
            this.label8.Name = "label8";
            this.label8.Size = new Size(434, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "right things. If you do delete something you didn't want to, it should be in the Recycling Bin.";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(565, 457);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DeleteSelectedButton);
            this.Controls.Add(this.ItemList);
            this.Controls.Add(this.SearchForFilesButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.MapNameTextbox);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MapRemoverForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PELVETO Script Placer - Map Remover";
            this.FormClosing += new FormClosingEventHandler(this.MapRemoverForm_FormClosing);
            this.Load += new EventHandler(this.MapRemoverForm_Load);
            this.Shown += new EventHandler(this.MapRemoverForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Immutable pair of a path and whether it names a folder, both set only through the
    /// constructor.
    /// </summary>
    public class MapRelatedFileItem
    {
        public bool IsFolder { get; private set; }
        public string Path { get; private set; }

        public MapRelatedFileItem(bool IsFolder, string Path)
        {
            this.IsFolder = IsFolder;
            this.Path = Path;
        }
    }
}
