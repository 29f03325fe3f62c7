using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

// The tests share the registry and MapDataFileWriter's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElreNex.Tests
{
    /// <summary>
    /// A new empty game root folder, stored as the custom game path the way Options > Use Custom
    /// Game Path stores it; disposing removes both.
    /// </summary>
    public sealed class TestRoot : IDisposable
    {
        public const string AppKey = @"Software\PELVETO Script Placer";
        public string Folder { get; private set; }

        public TestRoot()
        {
            Folder = Path.Combine(Path.GetTempPath(), "ElreNexRoot" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Registry.CurrentUser.CreateSubKey(AppKey).SetValue(null, Folder);
        }

        /// <summary>
        /// The full path of a file under the root, from parts that may hold backslashes.
        /// </summary>
        public string PathOf(params string[] Parts)
        {
            return Path.Combine(Folder, Path.Combine(Parts.SelectMany(Part => Part.Split('\\')).ToArray()));
        }

        public string Read(params string[] Parts)
        {
            return File.ReadAllText(PathOf(Parts));
        }

        public string Write(string Text, params string[] Parts)
        {
            string FilePath = PathOf(Parts);
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, Text);
            return FilePath;
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(AppKey, false);
            Directory.Delete(Folder, true);
        }

        /// <summary>
        /// Reads or calls a member that the program keeps private.
        /// </summary>
        public static T Get<T>(object Target, string Name)
        {
            Type OwnerType = Target as Type ?? Target.GetType();
            FieldInfo Field = OwnerType.GetField(Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)Field.GetValue(Target is Type ? null : Target);
        }

        public static void Set(object Target, string Name, object Value)
        {
            Type OwnerType = Target as Type ?? Target.GetType();
            OwnerType.GetField(Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Target is Type ? null : Target, Value);
        }

        public static object Call(object Target, string Name, params object[] Arguments)
        {
            Type OwnerType = Target as Type ?? Target.GetType();
            return OwnerType.GetMethod(Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Target is Type ? null : Target, Arguments);
        }
    }
}
