/*
 * Checks the codes DDSxIWI.ConvertToIWI returns when it cannot convert: 6 when the root folder
 * does not exist, 2 when the source image is missing, and 3 for a file that is not an image. It
 * also checks that none of these cases creates a source_data folder.
 */
using System.IO;
using Utils;
using Xunit;

namespace ElreNex.Tests
{
    public class DDSxIWITests
    {
        [Fact]
        public void RefusesAMissingRootAMissingImageAndAnotherKindOfImage()
        {
            using (TestRoot Root = new TestRoot())
            {
                string Picture = Root.Write("not an image", "screen.png");
                DDSxIWI.Reset();

                DDSxIWI.RootFolder = Root.PathOf("missing") + "\\";
                Assert.Equal(6, DDSxIWI.ConvertToIWI(Root.PathOf("screen.dds"), "loadscreen_zm_test"));

                DDSxIWI.RootFolder = Root.Folder + "\\";
                Assert.Equal(2, DDSxIWI.ConvertToIWI(Root.PathOf("screen.dds"), "loadscreen_zm_test"));
                Assert.Equal(3, DDSxIWI.ConvertToIWI(Picture, "loadscreen_zm_test"));
                Assert.False(Directory.Exists(Root.PathOf("source_data")));
            }
        }
    }
}
