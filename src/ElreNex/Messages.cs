/*
 * Shows message boxes with a fixed caption and keeps the message templates passed to them. Throw
 * appends an optional detail line, fills the {0} and {1} placeholders, and returns the button the
 * user pressed.
 */
using System;
using System.Windows.Forms;

namespace ElreNex
{
	public static class Messages
	{
		public static DialogResult Throw(string Text, MessageBoxButtons Buttons, MessageBoxIcon Icon, string SpecificDescription = "", string Add1 = "", string Add2 = "")
		{
			// A null, empty or whitespace-only description is skipped, so no stray newline is
			// added.
			if(!string.IsNullOrWhiteSpace(SpecificDescription))
				Text += "\n" + SpecificDescription;

			// Plain Replace runs after the description is appended, so placeholders in it are
			// filled too; FileDoesntExist with " map" and "." reads "The map file does not exist."
			Text = Text.Replace("{0}", Add1);
			Text = Text.Replace("{1}", Add2);

			return MessageBox.Show(Text, "PELVETO Script Placer", Buttons, Icon);
		}
		public static string CreateMapName = "A valid name must be entered to create a map. A map name can only contain:\n\nA-z, 0-9, _, -";
		public static string FileDoesntExist = "The{0} file does not exist{1}";
		public static string WritingFilesOutputMessage = "{0} has been created. Information:\n\n{1}";
		public static string CouldNotFindRoot = "PELVETO Script Placer was unable to find your root folder at:\n{0}\nCan not create map.";
		public static string CantUseScreen = "The {0} selected for this map is not allowed because the resulting name is longer than 42 characters ({1}). This is a limit by CoD's stupid converter.exe, not mine :(";
		public static string MapNameIsLongWarning = "Your map name is very long (> 30 chars). This is okay, but not recommended. Do you still want to use this name?";
		public static string LauncherIsOpen = "Please close Launcher.exe before creating a map.\n\nLauncher prevents this program from creating or modifying some files that are needed to create a map.";
	}
}
