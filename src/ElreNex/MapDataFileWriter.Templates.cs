using System.IO;
using System.Linq;
using System.Reflection;

namespace ElreNex
{
    public static partial class MapDataFileWriter
    {
        /// <summary>
        /// Fills each field of the Files region from the text file of the same name under
        /// Templates\, embedded in this assembly. A file's last line break is left out.
        /// </summary>
        static MapDataFileWriter()
        {
            Assembly Self = typeof(MapDataFileWriter).Assembly;
            const string Prefix = "ElreNex.Templates.";
            foreach (string Resource in Self.GetManifestResourceNames().Where(Name => Name.StartsWith(Prefix)))
            {
                string FieldName = Path.GetFileNameWithoutExtension(Resource.Substring(Prefix.Length));
                using (StreamReader Reader = new StreamReader(Self.GetManifestResourceStream(Resource)))
                {
                    typeof(MapDataFileWriter).GetField(FieldName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, Reader.ReadToEnd().TrimEnd('\r', '\n'));
                }
            }
        }
    }
}
