using UnityEngine;

//keep all values for levels
[System.Serializable]
public class MainMenuInfo {
	
	/// <summary>
	/// Plain serializable state holding the current menu, level and difficulty choice plus page
	/// indexes.
	/// </summary>
	public MenuState menuState;
	public LevelState levelState;
	
	public DifficultyChoice difficultyChoice;
	
	public int petPage;
	
	public int levelPage;
}
