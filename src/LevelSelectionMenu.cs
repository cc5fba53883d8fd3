/*
 * Holds settings for the level selection menu and two helpers: one copies a level's saved trophy
 * and star counts for a difficulty from PlayerPrefs into the GameInfo score info, the other tells
 * whether a level index lies beyond the last level index for a difficulty. Scroll, damping and
 * layout fields get their defaults in the constructor.
 */
using UnityEngine;

[System.Serializable]
public class LevelSelectionMenu : MonoBehaviour
{
    // GUI Controls ===============================================================
    public bool drawMenus;
    public bool everythingOpen;

    public float masterPos;
    public float targetPos;
    public int targetScreen;

    public bool dampPosition;
    public float deadDamp;
    public float dampForce;

    public float lastMouseX;
    public float totalScroll;
    public float maxScrollSize;
    public bool buttonAction;
    public float inerciaSpeed;

    public bool isClickingMouse;
    // =============================================================================
    public bool dontDestroyOnLoad;
    public GUISkin guiSkin;

    public int starSpace;
    public MainMenuState mainMenuState;
    public DifficultyChoice difficultyChoice;
    public PetTextures petTextures;

    public Texture trofeuTexture;
    public Texture cadeadoTexture;

    public Texture estrelaTexture;

    public LevelCounter levelCounter;

    public ProfileInfo[] profileInfo = new ProfileInfo[6];

    public ProfileSelectionInfo profileSelectionInfo;

    public PetSelectionInfo petSelectionInfo;

    public LevelSelectionInfo levelSelectionInfo;

    public MenuLayoutInfo menuLayoutInfo;
    
    public LevelSelectionMenu()
    {
        // Defaults: damping on with dampForce 0.93 and deadDamp 0.5, inertia speed 3 and a star
        // spacing of 12.
        drawMenus = true;
        dampPosition = true;
        deadDamp = 0.5f;
        dampForce = 0.93f;

        buttonAction = true;

        inerciaSpeed = 3.0f;
        starSpace = 12;
    }
    public virtual void Start()
    {
        // With dontDestroyOnLoad set in the inspector, the object is kept across scene loads.
        if (dontDestroyOnLoad) DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Keys are built from the difficulty name and the level number, so NORMAL level 3 reads
    /// levelsInformation.NormalTrofeu.3 and levelsInformation.NormalStars.3; an unsaved key reads
    /// as 0, and a difficulty outside the six listed leaves the score info unchanged.
    /// </summary>
    public virtual void loadDataTrofeu(DifficultyChoice difficultyChoice, int level)
    {
        // Requires a GameObject named GameInfo with a LevelCompletion in the current scene.
        LevelCompletion levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        if (difficultyChoice == DifficultyChoice.KIDS)
        {
            levelCompletion.scoreInfo.trofeu = PlayerPrefs.GetInt("levelsInformation.KidsTrofeu." + level);
            levelCompletion.scoreInfo.estrelas = PlayerPrefs.GetInt("levelsInformation.KidsStars." + level);
        }
        else if (difficultyChoice == DifficultyChoice.EASY)
        {
            levelCompletion.scoreInfo.trofeu = PlayerPrefs.GetInt("levelsInformation.EasyTrofeu." + level);
            levelCompletion.scoreInfo.estrelas = PlayerPrefs.GetInt("levelsInformation.EasyStars." + level);
        }
        else if (difficultyChoice == DifficultyChoice.NORMAL)
        {
            levelCompletion.scoreInfo.trofeu = PlayerPrefs.GetInt("levelsInformation.NormalTrofeu." + level);
            levelCompletion.scoreInfo.estrelas = PlayerPrefs.GetInt("levelsInformation.NormalStars." + level);
        }
        else if (difficultyChoice == DifficultyChoice.HARD)
        {
            levelCompletion.scoreInfo.trofeu = PlayerPrefs.GetInt("levelsInformation.HardTrofeu." + level);
            levelCompletion.scoreInfo.estrelas = PlayerPrefs.GetInt("levelsInformation.HardStars." + level);
        }
        else if (difficultyChoice == DifficultyChoice.VERYHARD)
        {
            levelCompletion.scoreInfo.trofeu = PlayerPrefs.GetInt("levelsInformation.VeryHardTrofeu." + level);
            levelCompletion.scoreInfo.estrelas = PlayerPrefs.GetInt("levelsInformation.VeryHardStars." + level);
        }
        else if (difficultyChoice == DifficultyChoice.INSANE)
        {
            levelCompletion.scoreInfo.trofeu = PlayerPrefs.GetInt("levelsInformation.InsaneTrofeu." + level);
            levelCompletion.scoreInfo.estrelas = PlayerPrefs.GetInt("levelsInformation.InsaneStars." + level);
        }
    }
    /// <summary>
    /// Returns true when level exceeds the last level index for the given difficulty: with
    /// EasyLastLevelIndex 4, level 5 gives true and level 4 false. Any value not matching the first
    /// five difficulties falls through to the Insane index.
    /// </summary>
    public virtual bool canDisableLevel(DifficultyChoice pet, int level)
    {
        return !(pet == DifficultyChoice.KIDS ? LevelsInformation.KidsLastLevelIndex >= level : pet == DifficultyChoice.EASY ? LevelsInformation.EasyLastLevelIndex >= level : pet == DifficultyChoice.NORMAL ? LevelsInformation.NormalLastLevelIndex >= level : pet == DifficultyChoice.HARD ? LevelsInformation.HardLastLevelIndex >= level : pet == DifficultyChoice.VERYHARD ? LevelsInformation.VeryHardLastLevelIndex >= level : LevelsInformation.InsaneLastLevelIndex >= level);
    }
}
