/*
 * Fills a game root with files that do and do not mention zm_test, runs MapRemoverForm's search on
 * its worker thread, then checks the listed hits and that deleting the selected hit removes both
 * the file and its tree node. The expected hits show the rules: file names containing the map
 * name, a folder named after it listed once as a folder rather than file by file, and a .csv whose
 * text contains it. A non-matching .csv, an .iwd holding the name and a file locked by another
 * stream are not listed.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ElreNex.Tests
{
    public class MapRemoverTests
    {
        [Fact]
        public void SearchesTheRootForTheMapAndRecyclesTheSelectedHit()
        {
            using (TestRoot Root = new TestRoot())
            using (MapRemoverForm Remover = new MapRemoverForm())
            {
                Root.Write("", "zm_test_notes.txt");
                Root.Write("", "mods", "zm_test", "mod.csv");
                Root.Write("include,zm_test", "zone_source", "common.csv");
                Root.Write("nothing here", "zone_source", "other.csv");
                Root.Write("zm_test", "main", "sounds.iwd");
                Remover.Show();
                // The spaces around the name must be trimmed, or no hit would match.
                TestRoot.Get<TextBox>(Remover, "MapNameTextbox").Text = " zm_test ";

                // A file held open by another process is passed over, and the search goes on.
                using (new FileStream(Root.Write("zm_test", "main", "held.cfg"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    TestRoot.Get<Button>(Remover, "SearchForFilesButton").PerformClick();
                    Thread Worker = TestRoot.Get<Thread>(Remover, "WorkerThread");
                    // The search runs on WorkerThread; pumping messages until it ends, and once
                    // more afterwards, lets queued updates to the tree view run before the nodes
                    // are read.
                    while (Worker.IsAlive)
                        Application.DoEvents();
                    Application.DoEvents();
                }

                TreeView ItemList = TestRoot.Get<TreeView>(Remover, "ItemList");
                // Mono's file listing adds a separator after the root's backslash.
                string[] Hits = ItemList.Nodes.Cast<TreeNode>().Select(Node => Regex.Replace(Node.Text, @"[\\/]+", "/").TrimStart('/')).ToArray();
                Assert.Equal(new[] { "zm_test_notes.txt", "mods/zm_test (Folder)", "zone_source/common.csv" }, Hits);

                // Node 2 is zone_source/common.csv; after deletion it is gone from disk and the
                // list drops from three nodes to two.
                ItemList.SelectedNode = ItemList.Nodes[2];
                TestRoot.Get<Button>(Remover, "DeleteSelectedButton").PerformClick();
                Assert.False(File.Exists(Root.PathOf("zone_source", "common.csv")));
                Assert.Equal(2, ItemList.Nodes.Count);
            }
        }
    }
}
