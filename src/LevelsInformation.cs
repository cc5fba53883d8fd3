/*
 * Holds game-wide static state that all code shares without an instance: one Hashtable per
 * difficulty, a current and a last level index per difficulty that both start at 1, and a final
 * score and a trofeu counter that start at 0.
 */
using UnityEngine;
using System.Collections;

//static levels information list
[System.Serializable]
public class LevelsInformation {

	/// <summary>
	/// These Hashtables have no initializer, so each stays null until something assigns it.
	/// </summary>
	public static Hashtable KidsLevelsInformation;
	public static Hashtable EasyLevelsInformation;
	public static Hashtable NormalLevelsInformation;
	public static Hashtable HardLevelsInformation;
	public static Hashtable VeryHardLevelsInformation;
	public static Hashtable InsaneLevelsInformation;
	
	public static int KidsLevelIndex = 1;
	public static int KidsLastLevelIndex = 1;
	
	public static int EasyLevelIndex = 1;
	public static int EasyLastLevelIndex = 1;
	
	public static int NormalLevelIndex = 1;
	public static int NormalLastLevelIndex = 1;
	
	public static int HardLevelIndex = 1;
	public static int HardLastLevelIndex = 1;
	
	public static int VeryHardLevelIndex = 1;
	public static int VeryHardLastLevelIndex = 1;
	
	public static int InsaneLevelIndex = 1;
	public static int InsaneLastLevelIndex = 1;
	
	public static int finalScore = 0;
	public static int trofeu = 0;
}
