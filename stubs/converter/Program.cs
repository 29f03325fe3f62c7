// STAND-IN: a plain replacement for the World at War mod tools' asset converter (bin\converter.exe),
// a host program that this machine lacks. It does only what DDSxIWI asks of it: given a GDT that
// names one 2D material and its colour map, it writes raw\images\<material>.iwi (the image's bytes
// behind a short IWi header), raw\materials\<material> and raw\material_properties\<material>. It
// runs from the game root's bin folder, and ends with 1, writing nothing, when the GDT or its image
// is missing or the image is neither a DDS nor a TGA.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Converter
{
    static class Program
    {
        static int Main(string[] Args)
        {
            if (Args.Length == 0 || !File.Exists(Args[0]))
                return 1;
            string Gdt = File.ReadAllText(Args[0]);
            Match Material = Regex.Match(Gdt, "\"([^\"]+)\"\\s*\\(\\s*\"material\\.gdf\"\\s*\\)");
            Match ColorMap = Regex.Match(Gdt, "\"colorMap\"\\s*\"([^\"]+)\"");
            if (!Material.Success || !ColorMap.Success || !File.Exists(ColorMap.Groups[1].Value))
                return 1;
            string Name = Material.Groups[1].Value;
            string ImageFile = ColorMap.Groups[1].Value;
            byte[] Image = File.ReadAllBytes(ImageFile);
            if (!IsReadable(Image, Path.GetExtension(ImageFile).ToLower()))
                return 1;

            string Raw = Path.Combine("..", "raw");
            Directory.CreateDirectory(Path.Combine(Raw, "images"));
            Directory.CreateDirectory(Path.Combine(Raw, "materials"));
            Directory.CreateDirectory(Path.Combine(Raw, "material_properties"));
            byte[] Header = Encoding.ASCII.GetBytes("IWi\x05");
            File.WriteAllBytes(Path.Combine(Raw, "images", Name + ".iwi"), Header.Concat(Image).ToArray());
            File.WriteAllText(Path.Combine(Raw, "materials", Name), "material " + Name + "\ncolorMap " + Name + "\n");
            File.WriteAllText(Path.Combine(Raw, "material_properties", Name), "material " + Name + "\nmaterialType 2d\ncolorMap " + Name + "\n");
            return 0;
        }

        /// <summary>
        /// A DDS starts with "DDS " and a 124-byte header; a TGA has an 18-byte header whose third
        /// byte is a known image type.
        /// </summary>
        static bool IsReadable(byte[] Image, string Extension)
        {
            if (Extension == ".dds")
                return Image.Length >= 128 && Encoding.ASCII.GetString(Image, 0, 4) == "DDS ";
            if (Extension == ".tga")
                return Image.Length >= 18 && new byte[] { 1, 2, 3, 9, 10, 11 }.Contains(Image[2]);
            return false;
        }
    }
}
