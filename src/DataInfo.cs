/*
 * Holds static game data shared across scripts: two per-level time tables, string names for saved
 * settings and progress, mission briefing texts, and achievement keys.
 */
using UnityEngine;

public class DataInfo : MonoBehaviour {
	/// <summary>
	/// Each table has ten entries, the same count as InfomationLevel. From the third entry on, the
	/// hard table gives 300 where the single table gives 420. The first two entries are the same in
	/// both.
	/// </summary>
	public static float[] timeSingle={20f,600f,420f,420f,420f,420f,420f,420f,420f,420f};
	public static float[] timeHard={20f,600f,300f,300f,300f,300f,300f,300f,300f,300f};

	public static string currentLevel = "CurrentLevel";
	public static string maxLevel ="MaxLevel";
	public static string SoundSFX="SoundSFX";
	public static string SoundMusic="SoundMusic";
	public static string Tractor2="Tractor2";
	public static string Tractor3="Tractor3";
	public static string Harvester="Harvester";

	/// <summary>
	/// The name Dificult holds the value "Easy", while Difficult holds the key name "Difficult".
	/// The two are separate fields.
	/// </summary>
	public static string Dificult="Easy";
	public static string Money ="Money";
	public static string CurrentCar  ="CurrentCar";
	public static string CurrentHarvester="CurrentHarvester";
	public static string Difficult ="Difficult";
		

	/// <summary>
	/// These are mission briefings in play order, ten entries. Changing the count breaks the match
	/// with the time tables above.
	/// </summary>
	public static  string[] InfomationLevel={
		"You just bought a small farm, now you will go around the farm by rickshaw.You must complete this mission to be able to continue the next mission.",
		"A new beginning season, take control the tractor and connect to the plow. Then you control the tractor go to the small plots in front of the farm and start plowing, hoeing. You must complete this mission to be able to continue the next mission.",
		"Control small truck, go to town and buy 50 kg of wheat seed. You must complete this mission to be able to continue the next mission.",
		"Seed is stored in the repository, you need to get seed, bring and sow them in the land before the farm. You must complete this mission to be able to continue the next mission. Use the tractors and necessary farm equipments to plow, hoe, water and sow.",
		"You have a piece of land behind the farm, use it to grow vegetables and raise cattles. Go to town and buy 5 pigs, 500kg pig feed. Pigs will be released into the cage after it’s brought to farm.",
		"It’s too hot, the plots need water. Please use the tractor and tools to carry water to irrigate your plots.",
		"Your pig’s weight reached 100kg, they are ready for selling. Use small pickups, carry 5 pigs to town and sell them to traders. Then buy more 5 pigs, and bring back to the barn.",
		"Farm ripe yellow wheat field is ready for harvest now. Control the harvesting truck, take all wheat, and control tractor connect with trailer to pour wheat into the farm granary. ",
		"To prepare for the next growing season, please clean up your plots. Take a rickshaw driver and use farm tools to clean farm as directed",
		"Wheat are ready for selling. Use tractor connect trailer, carry wheat to town and sell them to traders."};


	/// <summary>
	/// These strings equal the "Achie" + index keys that Achievements reads from PlayerPrefs,
	/// covering indices 1 to 6.
	/// </summary>
	public static string Achievement1 ="Achie1";
	public static string Achievement2 ="Achie2";
	public static string Achievement3 ="Achie3";
	public static string Achievement4 ="Achie4";
	public static string Achievement5 ="Achie5";
	public static string Achievement6 ="Achie6";

}
