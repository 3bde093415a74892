/*
 * Publishes a fixed set of game-setup flags, edited as public booleans on one persistent object,
 * to PlayerPrefs under keys matching the field names. On Awake the object keeps itself across
 * scene loads and writes each flag as 1 for true or 0 for false, so the values can be read back
 * with PlayerPrefs.GetInt in any scene.
 */
using UnityEngine;

public class MenuSettings : MonoBehaviour
{

    public string _0 =                  "If the game has a garage to choose cars etc";
    public bool HasGarage;
    public string _1 =                  "Play a level before going to other scene.";
    public bool StartLevelFirst;
    public string _2 =                  "if StartLevelFirst continue to play after level 1";
    public string _2_1 =                "otherwise it goes to garage or levelselect.";
    public bool ContinueAfterFristLevel;
    public string _3 =                  "Use 2d NGUI text Tutorial [text on screen]";
    public bool UseTextTutorial;
    public string _4 =                  "No Level Selection And Random levels";
    public bool RandomLevels;
    public string _4_ =                "Choose Level In Game";
    public bool ChooseLevelInGame;
	[System.Serializable]
	public class StartingVehicle
	{
		public int[] v = new int[3];
	}
	[System.Serializable]
	public class GModes
	{
		public string _0 = "Text"; public bool Nothing;
	}
	/// <summary>
	/// Private but serialized, so GameModes can still be edited in the Inspector.
	/// </summary>
	[SerializeField]
	private GModes GameModes;
    public string _5 =                  "Use Google Services";
    public bool UseGoogleServices;
   
	
	void Awake()
	{


        // Only the object that GameObject.Find returns for the name MENU_SETTINGS is meant to
        // stay, and any other copy destroys itself.
        if(GameObject.Find("MENU_SETTINGS") != gameObject) { Destroy(this.gameObject); }
        DontDestroyOnLoad(this.transform.gameObject);
        SetAllVariables();

    }

    void SetAllVariables()
    {
        PlayerPrefs.SetInt("HasGarage", HasGarage ? 1 : 0);
        PlayerPrefs.SetInt("StartLevelFirst", StartLevelFirst ? 1 : 0);
        PlayerPrefs.SetInt("ContinueAfterFristLevel", ContinueAfterFristLevel ? 1 : 0);
        PlayerPrefs.SetInt("UseTextTutorial", UseTextTutorial ? 1 : 0);
        PlayerPrefs.SetInt("RandomLevels", RandomLevels ? 1 : 0);
        PlayerPrefs.SetInt("ChooseLevelInGame", ChooseLevelInGame ? 1 : 0);
        PlayerPrefs.SetInt("UseGoogleServices", UseGoogleServices ? 1 : 0);
    }
}
