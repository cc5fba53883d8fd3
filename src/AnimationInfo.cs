using UnityEngine;

[System.Serializable]
public class AnimationInfo {
	
	public string name = "Pet Name"; // animation name
	public string box = "Box Name"; // The box this animation corresponds with.
	public Texture spriteAtlas;
	public float yTiling = 0.5f; // Fraction of the spriteAtlas height taken by one row
	public float xTiling = 0.2f; // Fraction of the spriteAtlas width taken by one column

	// Which frame in the spriteAtlas is used during each action.
	public int[] standBy = new int[] {1,2,3,4,5,4,3,2,1,2,3,4,6,4,3,2}; // Frames used during the PetAction.STAND_BY
	public int[] jumpUp = new int[] {7}; // Frames used during the PetAction.JUMP_UP
	public int[] deathFall = new int[] {8,9}; // Frames used during the PetAction.DEATH_FALL
	public int[] deadBody = new int[] {10}; // Frames used during the PetAction.DEAD
	public int[] deathShock = new int[] {7,9,8,10}; // Frames used during the PetAction.DEAD_SHOCK
	public int[] spiderWeb = new int[] {3}; // Frames used during the PetAction.SPIDER_WEB
}
