/// <summary>
/// Named value sets for the game: store modes, app variants, box types, control, jump and lock
/// modes, difficulty, menu and pet states, and teleport settings. No member has an explicit number,
/// so each member's value is its position, counting from 0.
/// </summary>
public enum AppStoreMode {
  MOREGAMES,
  REMOVEADS,
  UNLOCKALL,
  BUYTRANSFORMATIONS
}
public enum AppVariation {
  SD,
  HD,
  LITE,
  HDLITE
} 
public enum ArrowDirection {
  UP,
  DOWN
}
public enum BoxType {
  PAPER,
  METAL,
  RUBBER,
  ICE,
  ADHESIVE,
  ZERO_GRAVITY,
  BUBBLE,
  SPIDER,
  FLOAT,
  TENTH,
  ELEVENTH,
  TWELFTH,
  /// <summary>
  /// RANDOM is last. Inserting a member above it changes RANDOM's integer value.
  /// </summary>
  RANDOM
}
public enum ControlMode {
  DRAGSTICK,
  CLICKSTICK,
  CLICKTARGET
}
public enum DifficultyChoice {
    /// <summary>
    /// NONE is first, so an unset DifficultyChoice field defaults to NONE (0).
    /// </summary>
    NONE,
    KIDS,
    EASY,
    NORMAL,
    HARD,
    VERYHARD,
    INSANE
}
public enum GameCenterTarget {
  RANKING,
  ACHIEVEMENTS
}
public enum JumpDirectionMode {
  DEFAULT,
  SPLIT_HORIZONTAL,
  SPLIT_VERTICAL,
  SPLIT_ALL
}
/// <summary>
/// TutorialTips compares against these values to pick an image. A new language would show no tip
/// image there.
/// </summary>
public enum Language {
  PORTUGUESE,
  ENGLISH,
  SPANISH
}
public enum LevelState {
  TOP,
  BOTTOM
}
public enum LockMode {
  LEVELS,
  STARS,
  TROPHIES,
  SPECIAL
}
public enum MainMenuState {
MAIN_MENU,
OPTIONS,
CREDITS,
CREATE_PROFILE,
EDIT_PROFILE,
PET_SELECTION,
LEVEL_SELECTION,
HIGHSCORE_MAIN
}
public enum MenuState{
	SPLASH,
	MAIN,
	MODES,
	LEVELS,
	OPTIONS,
	CREDITS
}
public enum PetAction {
  STAND_BY,
  JUMP_UP,
  DEATH_FALL,
  DEAD,
  DEAD_FALL,
  DEAD_SHOCK,
  SPIDER_WEB,
  DEATH_ALERT
}
public enum PushingDirection {
  /// <summary>
  /// NONE is 0, so it is the default for an unset PushingDirection field.
  /// </summary>
  NONE,
  FORWARD,
  BACKWARD
}
public enum SlideBarTarget {
  MUSIC,
  EFFECTS,
  SPEED
}
public enum TeleportRule {
 TIME,
 SWITCH
}
public enum TeleportSide {
  LEFT,
  RIGHT,
  UP, 
  DOWN
}
public enum TeleportingDirection {
  FORWARD,
  BACKWARD
}
public enum TeleportingPath {
  STRAIGHT,
  ZIGZAG
}
