/*
 * Holds the settings used to create a map: its names, the image paths for the load, mission and
 * pause screens, the starting console and cheat flags, and extra launch and weather options. A new
 * instance has null screens, every boolean flag false and Weather 0, while Name and DisplayName
 * are left unset and stay null.
 */
namespace ElreNex
{
	public class MapCreateOptions
	{
		public string Name { get; set; }
		public string DisplayName { get; set; }
		/* ======================================================================================
		 * Start Pictures
		 * ======================================================================================== */
		public string LoadScreen { get; set; }
		public string SoloLoadScreen { get; set; }
		public string MissionScreen { get; set; }
		public string PauseScreen { get; set; }

		/* ======================================================================================
		 * Starting Options 
		 * ======================================================================================== */
		public bool UseConsole { get; set; }
		public bool UseGodmode { get; set; }
		public bool UseNoclip { get; set; }
		public bool UseNotarget { get; set; }
		/* ======================================================================================
		 * Additional Options
		 * ======================================================================================== */
		public bool MainMenuLaunchButton { get; set; }
		public bool KillOnLeavePlayable { get; set; }
		public bool StartWithBlankMap { get; set; }
		public bool WeatherSounds { get; set; }
		public bool WeatherConstant { get; set; }
		public bool EasyFX { get; set; }
		/// <summary>
		/// Weather is a plain integer, and nothing in this class checks its range.
		/// </summary>
		public int Weather { get; set; }


		/// <summary>
		/// These assignments restate the C# defaults, so removing any of them would not change what
		/// a new instance holds.
		/// </summary>
		public MapCreateOptions()
		{
			LoadScreen = null;
			MissionScreen = null;
			PauseScreen = null;
			SoloLoadScreen = null;

			UseConsole = false;
			UseGodmode = false;
			UseNoclip = false;
			UseNotarget = false;

			KillOnLeavePlayable = false;
			StartWithBlankMap = false;
			WeatherSounds = false;
			WeatherConstant = false;
			EasyFX = false;
			Weather = 0;
			MainMenuLaunchButton = false;
		}
	}
}
