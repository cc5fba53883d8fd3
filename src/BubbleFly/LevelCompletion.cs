/*
 * Runs a level's timer, score and results/options overlays, and is reached by other code through
 * one static instance returned by GetInstance. OnLevelWasLoaded resets the counters and parks
 * every panel at its off-screen position. Update then adds unscaled play time, derives the running
 * score from it, and pauses the game whenever the results or options screen is up. LateUpdate
 * folds the many message flags into one popup flag, sets the pelicula transform's depth, follows
 * the main camera and slides panels in and out. LevelTransition freezes the score and locks the
 * player, then calls UpdateResults and then SaveLevelInformation.
 */
namespace BubbleFly
{
    using System;
    using UnityEngine;
    using UnityScript.Lang;

    [Serializable]
    public class LevelCompletion : MonoBehaviour
    {
        /// <summary>
        /// Set by Start. It stays null until some LevelCompletion has run Start, and the last one
        /// to start replaces it.
        /// </summary>
        [NonSerialized]
        public static LevelCompletion thisInstance;
        public bool showTutorial;
        public bool showResultsScreen;
        public bool showOptionsScreen;
        /// <summary>
        /// LateUpdate overwrites this every frame from the other show* message flags, so setting it
        /// directly has no lasting effect. It is true while any one of them is true.
        /// </summary>
        public bool showPopupMessage;
        public bool showWConfirmForfeit;
        public bool showRateThisGame;
        public bool showTwitterLogin;
        public bool showTwitterPost;
        public bool showTwitterRetry;
        public bool showTwitterFeedback;
        public bool showTwitterConnecting;
        public string twitterPostText = string.Empty;
        public bool showNewPetMessage;
        public bool showNewLevelMessage;
        public bool showCongratsMessage;
        public string congratsMessage = string.Empty;
        public bool showProcessingPurchaseRequestMessage;
        public bool showUnlockAllPurchasedMessage;
        public bool showAdsRemovedPurchasedMessage;
        public bool showBuyTransformationsBoard;
        public bool showConsumablePurchasedMessage;
        public bool showGameCenterUpdate;
        public bool showGameCenterFail;
        public string tLogin = string.Empty;
        public string tPass;
        public bool showFacebookLogin;
        public bool showFacebookPost;
        public bool showFacebookRetry;
        public bool showFacebookFeedback;
        public string facebookPostText = string.Empty;
        public string fLogin;
        public string fPass;
        public bool showResetGame;
        public bool showResetFeedback;
        public bool hasTutorial;
        public bool isGameplayLevel;
        public string levelName;
        public MenuMovementState resultScreenMove;
        public MenuMovementState resultScreenBottomMove;
        public MenuMovementState optionsScreenMove;
        public MenuMovementState optionsScreenBottomMove;
        public MenuMovementState pauseButtonMove;
        public MenuMovementState tutorialMove;
        /// <summary>
        /// Only its local z is changed: peliculaMensagemZ while a popup is up, peliculaMenuZ behind
        /// the results or options screen, and 100 otherwise.
        /// </summary>
        public Transform pelicula;
        public float peliculaMensagemZ;
        public float peliculaMenuZ = 3f;
        public float peliculaLoadingZ = -3f;
        public ScoreInfo scoreInfo;
        /// <summary>
        /// Starting score of every level. OnLevelWasLoaded copies it into finalScore, and Update
        /// lowers it by time times timePenalty.
        /// </summary>
        public int baseScore = 50000;
        /// <summary>
        /// Seconds a panel takes to slide the full distance between its out and in positions.
        /// </summary>
        public float transitionsTime = 1f;
        public Transform feedbackUi;
        public Digit showStars;
        public Digit showTrophy;
        public DigitGroup showScore;
        public DigitGroup showMinutes;
        public DigitGroup showSeconds;
        /// <summary>
        /// All three groups are given the same level number on load.
        /// </summary>
        public DigitGroup[] currentLevelNum;
        public Digit resStars;
        public Digit resTrophy;
        public DigitGroup resScore;
        public DigitGroup resTimeSecs;
        public DigitGroup resTimeMins;
        public DigitGroup resJumps;
        public float lastScoredSecond;
        /// <summary>
        /// Holds Time.realtimeSinceStartup at the last level load, so differences from it are
        /// unscaled and keep counting while Time.timeScale is 0.
        /// </summary>
        public float timeOfLevelLoad;
        public Transform improvedRes;
        public Transform consumableButtons;
        public GUIStyle guiStyle;
        /// <summary>
        /// Real time since load as of the previous Update. Only the gap since then is added to the
        /// clock, and it is refreshed even while paused, so paused stretches are never counted.
        /// </summary>
        private float lastTimeUpdate;
        /// <summary>
        /// Set by LevelTransition and cleared on load. While it is true, Update stops recomputing
        /// finalScore from elapsed time.
        /// </summary>
        private bool scoreFinished;
        public string nextLevelName = string.Empty;
        public int currentLevelNumber;

        /// <summary>
        /// Returns the instance stored by Start, or null if none has started.
        /// </summary>
        public static LevelCompletion GetInstance()
        {
            return thisInstance;
        }

        /// <summary>
        /// Clamps the score counters to 999999, adds the collected tempScore into finalScore, and
        /// schedules the results digits to scroll in one after another. It then compares the new
        /// finalScore with the best stored in PlayerPrefs for this difficulty and level. It starts
        /// the improved-result banner only when a previous nonzero best was beaten, so a first
        /// clear never shows it.
        /// </summary>
        public virtual void UpdateResults(DifficultyChoice difficulty, int levelNum)
        {
            if (this.scoreInfo.tempScore > 999999)
            {
                this.scoreInfo.tempScore = 999999;
            }
            if (this.scoreInfo.finalScore > 999999)
            {
                this.scoreInfo.finalScore = 999999;
            }
            if (!(this.scoreInfo.time <= 999999f))
            {
                this.scoreInfo.time = 999999f;
            }
            if (this.scoreInfo.jumpCount > 999999)
            {
                this.scoreInfo.jumpCount = 999999;
            }
            // Whole minutes are split off by repeated subtraction. For time 125.7 the cast gives
            // 125, which leaves 2 minutes and 5 seconds.
            int remainingSeconds = (int) this.scoreInfo.time;
            int minutes = 0;
            while (remainingSeconds >= 60)
            {
                remainingSeconds -= 60;
                minutes++;
            }
            int seconds = remainingSeconds;
            // At this point finalScore is the time-based value from Update, so the total is that
            // plus the points collected during play.
            this.scoreInfo.finalScore += this.scoreInfo.tempScore;
            // Reveal order in seconds: jumps at 2, minutes and seconds at 2.3, stars reset at 2.4
            // and then scrolling at 3.4, trophy at 3.5, improved banner at 3.7, and score at 4.
            float delay = 2f;
            this.resJumps.SetValueScroll((float) this.scoreInfo.jumpCount, delay);
            this.resTimeSecs.SetValueScroll((float) seconds, delay + 0.3f);
            this.resTimeMins.SetValueScroll((float) minutes, delay + 0.3f);
            this.resStars.SetValueHorizontalDelay(0, delay + 0.4f);
            this.resStars.SetValueHorizontalScroll(this.scoreInfo.estrelas, delay + 1.4f);
            this.resTrophy.SetValueHorizontalDelay(this.scoreInfo.trofeu, delay + 1.5f);
            this.resScore.SetValueScroll((float) this.scoreInfo.finalScore, delay + 2f);
            // KIDS, and any value not matched below, maps to "Kids".
            string str = "Kids";
            if (difficulty == DifficultyChoice.EASY)
            {
                str = "Easy";
            }
            else if (difficulty == DifficultyChoice.NORMAL)
            {
                str = "Normal";
            }
            else if (difficulty == DifficultyChoice.HARD)
            {
                str = "Hard";
            }
            else if (difficulty == DifficultyChoice.VERYHARD)
            {
                str = "VeryHard";
            }
            else if (difficulty == DifficultyChoice.INSANE)
            {
                str = "Insane";
            }
            // The key is built like "levelsInformation.HardScore.12". A missing key reads as 0,
            // which counts as no previous best.
            int savedScore = PlayerPrefs.GetInt("levelsInformation." + str + "Score." + levelNum, 0);
            if ((this.scoreInfo.finalScore > savedScore) && (savedScore != 0))
            {
                this.improvedRes.gameObject.GetComponent<ImprovedResult>().SetOn(delay + 1.7f);
            }
        }

        /// <summary>
        /// Registers this component as the shared instance. It marks the scene as gameplay unless
        /// it is MainMenu, Preloader or Loading, or the game time scale is 0. isGameplayLevel is
        /// only ever set to true here; OnLevelWasLoaded recomputes it with a longer list of
        /// excluded scenes.
        /// </summary>
        public virtual void Start()
        {
            thisInstance = this.gameObject.GetComponent<LevelCompletion>();
            this.levelName = Application.loadedLevelName;
            if (this.levelName != "MainMenu" && this.levelName != "Preloader" && this.levelName != "Loading" && GameplayInfo.gameTimeScale != 0)
            {
                this.isGameplayLevel = true;
            }
        }

        /// <summary>
        /// Draws a localized loading caption only in the Loading and Preloader scenes. Languages
        /// other than English and Portuguese get an empty label.
        /// </summary>
        public virtual void OnGUI()
        {
            if (this.levelName == "Loading" || this.levelName == "Preloader")
            {
                string loadingText = string.Empty;
                if (GameplayInfo.versionLanguage == VersionLanguage.English)
                {
                    loadingText = " Loading...";
                }
                else if (GameplayInfo.versionLanguage == VersionLanguage.Portuguese)
                {
                    loadingText = " Carregando...";
                }
                // Replaces the label style of the shared GUI skin, so later GUI labels drawn with
                // that skin use it too.
                GUI.skin.label = this.guiStyle;
                GUI.skin.label.font = GameplayInfo.GetInstance().FontSize();
                // A full-width strip 100 pixels tall, starting at 80% of the screen height.
                GUILayout.BeginArea(new Rect(0f, Screen.height * 0.8f, (float) Screen.width, 100f));
                GUILayout.Label(loadingText, new GUILayoutOption[0]);
                GUILayout.EndArea();
            }
        }

        /// <summary>
        /// Unscaled seconds since the last OnLevelWasLoaded, unaffected by Time.timeScale.
        /// </summary>
        public virtual float GetRealTimeSinceLevelLoad()
        {
            return (Time.realtimeSinceStartup - this.timeOfLevelLoad);
        }

        /// <summary>
        /// Runs the level clock and the pause state. With neither results nor options shown, the
        /// game runs at GameplayInfo.gameTimeScale and, outside the tutorial, the clock advances by
        /// real elapsed time. Otherwise Time.timeScale is 0. The timer digits are refreshed every
        /// frame.
        /// </summary>
        public virtual void Update()
        {
            if (!this.showResultsScreen && !this.showOptionsScreen)
            {
                Time.timeScale = GameplayInfo.gameTimeScale;
                if (!this.showTutorial)
                {
                    this.scoreInfo.time += this.GetRealTimeSinceLevelLoad() - this.lastTimeUpdate;
                }
            }
            else
            {
                Time.timeScale = 0f;
            }
            // The score tracks the clock only before the goal is reached and while results are
            // hidden. With a base of 50000 and a penalty of 17, it hits the floor of 0 after about
            // 2941 seconds.
            if (!this.scoreFinished && !(this.scoreInfo.time <= 0f) && !this.showResultsScreen)
            {
                // time*timePenalty is subtracted: with base 50000 and a penalty of 17, 10 seconds
                // gives 50000-170=49830.
                this.scoreInfo.finalScore = (int) (this.baseScore - (this.scoreInfo.time * this.scoreInfo.timePenalty));
                if (this.scoreInfo.finalScore < 0)
                {
                    this.scoreInfo.finalScore = 0;
                }
            }
            // The display shows one second less than the stored time. For time 75.4 this gives
            // (int)74.4 = 74, shown as 1 minute 14 seconds.
            int remainingSeconds = (int) (this.scoreInfo.time - 1f);
            int minutes = 0;
            while (remainingSeconds >= 60)
            {
                minutes++;
                remainingSeconds -= 60;
            }
            int seconds = remainingSeconds;
            // Past 99 minutes the timer shows zero minutes and zero seconds instead of a
            // three-digit minute count.
            if (minutes > 99)
            {
                minutes = 0;
                seconds = 0;
            }
            this.showMinutes.SetValue((float) minutes);
            this.showSeconds.SetValue((float) seconds);
            // Stored after the display is updated, so the next frame adds only its own slice of
            // real time.
            this.lastTimeUpdate = this.GetRealTimeSinceLevelLoad();
        }

        /// <summary>
        /// Resets timing, all score counters and the overlay flags for the new scene. It parks the
        /// pause button and the results and options panels at their out positions, so later slides
        /// start from there. For gameplay scenes it also zeroes the HUD digits, shows the level
        /// number and broadcasts CustomStart.
        /// </summary>
        public virtual void OnLevelWasLoaded()
        {
            // Both timing fields restart here, so the first Update adds no time from the previous
            // scene.
            this.timeOfLevelLoad = Time.realtimeSinceStartup;
            this.lastTimeUpdate = this.GetRealTimeSinceLevelLoad();
            this.scoreFinished = false;
            this.hasTutorial = false;
            if (GameObject.Find("TutorialScreen") != null)
            {
                this.hasTutorial = true;
            }
            // LateUpdate later moves this object to follow the main camera in gameplay levels.
            base.transform.position = Vector3.zero;
            Vector3 localPosition = this.pauseButtonMove.axis.localPosition;
            localPosition.x = this.pauseButtonMove.mainOutPos.x;
            this.pauseButtonMove.axis.localPosition = localPosition;
            localPosition = this.pauseButtonMove.axis.localPosition;
            localPosition.y = this.pauseButtonMove.mainOutPos.y;
            this.pauseButtonMove.axis.localPosition = localPosition;
            this.resultScreenMove.axis.localPosition = this.resultScreenMove.mainOutPos;
            this.resultScreenBottomMove.axis.localPosition = this.resultScreenBottomMove.mainOutPos;
            this.optionsScreenMove.axis.localPosition = this.optionsScreenMove.mainOutPos;
            this.optionsScreenBottomMove.axis.localPosition = this.optionsScreenBottomMove.mainOutPos;
            localPosition = this.feedbackUi.transform.localPosition;
            // feedbackUi is pushed to z -100 by default and brought back to z 1 only for gameplay
            // scenes below.
            localPosition.z = -100;
            this.feedbackUi.transform.localPosition = localPosition;
            this.scoreInfo.tempScore = 0;
            // finalScore starts at baseScore, not 0, and Update lowers it from there.
            this.scoreInfo.finalScore = this.baseScore;
            this.scoreInfo.jumpCount = 0;
            this.scoreInfo.touchCount = 0;
            this.scoreInfo.time = 0f;
            this.scoreInfo.deathCount = 0;
            this.scoreInfo.estrelas = 0;
            this.scoreInfo.trofeu = 0;
            this.scoreInfo.trofeuRoxo = 0;
            this.showResultsScreen = false;
            this.showOptionsScreen = false;
            this.levelName = Application.loadedLevelName;
            // Any scene not in this list counts as gameplay, as long as gameTimeScale is nonzero.
            if (this.levelName != "MainMenu" && this.levelName != "Preloader" && this.levelName != "Loading" && this.levelName != "StoryOpenning" && this.levelName != "BubbleOpenning" && GameplayInfo.gameTimeScale != 0)
            {
                this.isGameplayLevel = true;
                localPosition = this.feedbackUi.transform.localPosition;
                localPosition.z = 1f;
                this.feedbackUi.transform.localPosition = localPosition;
                this.showTrophy.SetValueHorizontal(0);
                this.showStars.SetValueHorizontal(0);
                this.showScore.SetValue(0f);
                this.showMinutes.SetValue(0f);
                this.showSeconds.SetValue(0f);
                this.showStars.SetValue(0);
                this.showTrophy.SetValue(0);
                // The thousands part of the scene number is removed before display. For scene
                // "3012", 3000 is subtracted and 12 is shown.
                int levelNumber = UnityBuiltins.parseInt(Application.loadedLevelName);
                if (levelNumber > 6000)
                {
                    levelNumber -= 6000;
                }
                else if (levelNumber > 5000)
                {
                    levelNumber -= 5000;
                }
                else if (levelNumber > 4000)
                {
                    levelNumber -= 4000;
                }
                else if (levelNumber > 3000)
                {
                    levelNumber -= 3000;
                }
                else if (levelNumber > 2000)
                {
                    levelNumber -= 2000;
                }
                else if (levelNumber > 1000)
                {
                    levelNumber -= 1000;
                }
                this.currentLevelNum[0].SetValue((float) levelNumber);
                this.currentLevelNum[1].SetValue((float) levelNumber);
                this.currentLevelNum[2].SetValue((float) levelNumber);
                // Sent to this object and its children. Objects without a CustomStart method are
                // skipped without error.
                this.gameObject.BroadcastMessage("CustomStart", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                this.isGameplayLevel = false;
            }
        }

        /// <summary>
        /// Recomputes showPopupMessage, then places the pelicula layer and animates the panels. As
        /// LateUpdate, it runs after Update and sees the flags set this frame. In gameplay levels
        /// this object follows the main camera at z -13, and the live tempScore is shown.
        /// </summary>
        public virtual void LateUpdate()
        {
            if (this.showTwitterLogin || this.showTwitterPost || this.showTwitterRetry || this.showTwitterFeedback || this.showFacebookLogin || this.showFacebookPost || this.showFacebookRetry || this.showFacebookFeedback || this.showResetGame || this.showResetFeedback || this.showTwitterConnecting || this.showNewPetMessage || this.showCongratsMessage || this.showNewLevelMessage || this.showProcessingPurchaseRequestMessage || this.showUnlockAllPurchasedMessage || this.showAdsRemovedPurchasedMessage || this.showBuyTransformationsBoard || this.showConsumablePurchasedMessage || this.showGameCenterUpdate || this.showGameCenterFail || this.showRateThisGame || this.showWConfirmForfeit)
            {
                this.showPopupMessage = true;
            }
            else
            {
                this.showPopupMessage = false;
            }
            // Re-read every frame, so the scene checks below match the scene currently loaded.
            this.levelName = Application.loadedLevelName;
            if (this.levelName == "MainMenu")
            {
                if (this.showPopupMessage)
                {
                    Vector3 localPosition = this.pelicula.localPosition;
                    localPosition.z = this.peliculaMensagemZ;
                    this.pelicula.localPosition = localPosition;
                }
                else
                {
                    Vector3 vector = this.pelicula.localPosition;
                    vector.z = 100f;
                    this.pelicula.localPosition = vector;
                }
            }
            else if (this.levelName != "MainMenu" && this.levelName != "Preloader" && this.levelName != "Loading")
            {
                // This branch covers every scene except MainMenu, Preloader and Loading. The layer
                // defaults to z 100 and moves only when a screen is open.
                Vector3 vector2 = this.pelicula.localPosition;
                vector2.z = 100f;
                this.pelicula.localPosition = vector2;
                if (this.isGameplayLevel)
                {
                    // Looked up by name every frame. If no object is named "Main Camera", this
                    // object keeps its last position.
                    GameObject mainCamera = GameObject.Find("Main Camera");
                    if (mainCamera)
                    {
                        this.transform.position = mainCamera.transform.position;
                        Vector3 position = this.transform.position;
                        position.z = -13f;
                        this.transform.position = position;
                    }
                    this.showScore.SetValue((float) this.scoreInfo.tempScore);
                    if (this.showResultsScreen || this.showOptionsScreen)
                    {
                        Vector3 vector4 = this.feedbackUi.localPosition;
                        vector4.z = -100f;
                        this.feedbackUi.localPosition = vector4;
                    }
                    else
                    {
                        Vector3 vector5 = this.feedbackUi.localPosition;
                        vector5.z = 1f;
                        this.feedbackUi.localPosition = vector5;
                    }
                }
                if (this.showResultsScreen)
                {
                    if (this.showPopupMessage)
                    {
                        Vector3 vector6 = this.pelicula.localPosition;
                        vector6.z = this.peliculaMensagemZ;
                        this.pelicula.localPosition = vector6;
                    }
                    else
                    {
                        Vector3 vector7 = this.pelicula.localPosition;
                        vector7.z = this.peliculaMenuZ;
                        this.pelicula.localPosition = vector7;
                    }
                    // Showing results forces options off, so results win when both flags are set
                    // in the same frame.
                    this.showOptionsScreen = false;
                    Vector3 vector8 = this.optionsScreenMove.axis.localPosition;
                    vector8.y = this.optionsScreenMove.mainOutPos.y;
                    this.optionsScreenMove.axis.localPosition = vector8;
                    Vector3 vector9 = this.optionsScreenBottomMove.axis.localPosition;
                    vector9.y = this.optionsScreenBottomMove.mainOutPos.y;
                    this.optionsScreenBottomMove.axis.localPosition = vector9;
                    // Slides down toward mainInPos at (out.y - in.y) / transitionsTime units per
                    // second. With out.y 10, in.y 0 and transitionsTime 1, that is 10 units per
                    // second, or 0.16 in a 0.016 s frame. Update has set Time.timeScale to 0 while
                    // results show, so the step uses GameplayInfo.realDeltaTime. The next check
                    // snaps any overshoot to mainInPos.
                    if (!(this.resultScreenMove.axis.localPosition.y <= this.resultScreenMove.mainInPos.y))
                    {
                        Vector3 vector10 = this.resultScreenMove.axis.localPosition;
                        vector10.y = this.resultScreenMove.axis.localPosition.y - (((this.resultScreenMove.mainOutPos.y - this.resultScreenMove.mainInPos.y) / this.transitionsTime) * GameplayInfo.realDeltaTime);
                        this.resultScreenMove.axis.localPosition = vector10;
                    }
                    if (!(this.resultScreenMove.axis.localPosition.y >= this.resultScreenMove.mainInPos.y))
                    {
                        Vector3 vector11 = this.resultScreenMove.axis.localPosition;
                        vector11.y = this.resultScreenMove.mainInPos.y;
                        this.resultScreenMove.axis.localPosition = vector11;
                    }
                    // The bottom panel moves the other way, up toward its in position, over its
                    // own out-to-in distance in transitionsTime. It is then clamped so it never
                    // passes that position.
                    if (!(this.resultScreenBottomMove.axis.localPosition.y >= this.resultScreenBottomMove.mainInPos.y))
                    {
                        Vector3 vector12 = this.resultScreenBottomMove.axis.localPosition;
                        vector12.y = this.resultScreenBottomMove.axis.localPosition.y + (((this.resultScreenBottomMove.mainInPos.y - this.resultScreenBottomMove.mainOutPos.y) / this.transitionsTime) * GameplayInfo.realDeltaTime);
                        this.resultScreenBottomMove.axis.localPosition = vector12;
                    }
                    if (!(this.resultScreenBottomMove.axis.localPosition.y <= this.resultScreenBottomMove.mainInPos.y))
                    {
                        Vector3 vector13 = this.resultScreenBottomMove.axis.localPosition;
                        vector13.y = this.resultScreenBottomMove.mainInPos.y;
                        this.resultScreenBottomMove.axis.localPosition = vector13;
                    }
                }
                else
                {
                    // Moves back toward mainOutPos, stepped by Time.deltaTime and so at the
                    // current game time scale. Each move is followed by a clamp to mainOutPos.
                    if (!(this.resultScreenMove.axis.localPosition.y >= this.resultScreenMove.mainOutPos.y))
                    {
                        Vector3 vector14 = this.resultScreenMove.axis.localPosition;
                        vector14.y = this.resultScreenMove.axis.localPosition.y + (((this.resultScreenMove.mainOutPos.y - this.resultScreenMove.mainInPos.y) / this.transitionsTime) * Time.deltaTime);
                        this.resultScreenMove.axis.localPosition = vector14;
                    }
                    if (!(this.resultScreenMove.axis.localPosition.y <= this.resultScreenMove.mainOutPos.y))
                    {
                        Vector3 vector15 = this.resultScreenMove.axis.localPosition;
                        vector15.y = this.resultScreenMove.mainOutPos.y;
                        this.resultScreenMove.axis.localPosition = vector15;
                    }
                    if (!(this.resultScreenBottomMove.axis.localPosition.y <= this.resultScreenBottomMove.mainOutPos.y))
                    {
                        Vector3 vector16 = this.resultScreenBottomMove.axis.localPosition;
                        vector16.y = this.resultScreenBottomMove.axis.localPosition.y + (((this.resultScreenBottomMove.mainOutPos.y - this.resultScreenBottomMove.mainInPos.y) / this.transitionsTime) * Time.deltaTime);
                        this.resultScreenBottomMove.axis.localPosition = vector16;
                    }
                    if (!(this.resultScreenBottomMove.axis.localPosition.y >= this.resultScreenBottomMove.mainOutPos.y))
                    {
                        Vector3 vector17 = this.resultScreenBottomMove.axis.localPosition;
                        vector17.y = this.resultScreenBottomMove.mainOutPos.y;
                        this.resultScreenBottomMove.axis.localPosition = vector17;
                    }
                }
                // The options screen appears at its in position at once, while its exit below is
                // animated.
                if (this.showOptionsScreen)
                {
                    if (this.showPopupMessage)
                    {
                        Vector3 vector18 = this.pelicula.localPosition;
                        vector18.z = this.peliculaMensagemZ;
                        this.pelicula.localPosition = vector18;
                    }
                    else
                    {
                        Vector3 vector19 = this.pelicula.localPosition;
                        vector19.z = this.peliculaMenuZ;
                        this.pelicula.localPosition = vector19;
                    }
                    // Only y is set, so any x placement of the panels is kept.
                    Vector3 vector20 = this.optionsScreenMove.axis.localPosition;
                    vector20.y = this.optionsScreenMove.mainInPos.y;
                    this.optionsScreenMove.axis.localPosition = vector20;
                    Vector3 vector21 = this.optionsScreenBottomMove.axis.localPosition;
                    vector21.y = this.optionsScreenBottomMove.mainInPos.y;
                    this.optionsScreenBottomMove.axis.localPosition = vector21;
                }
                else
                {
                    // The options panels slide back out using realDeltaTime and are clamped at
                    // mainOutPos.
                    if (!(this.optionsScreenMove.axis.localPosition.y >= this.optionsScreenMove.mainOutPos.y))
                    {
                        Vector3 vector22 = this.optionsScreenMove.axis.localPosition;
                        vector22.y = this.optionsScreenMove.axis.localPosition.y + (((this.optionsScreenMove.mainOutPos.y - this.optionsScreenMove.mainInPos.y) / this.transitionsTime) * GameplayInfo.realDeltaTime);
                        this.optionsScreenMove.axis.localPosition = vector22;
                    }
                    if (!(this.optionsScreenMove.axis.localPosition.y <= this.optionsScreenMove.mainOutPos.y))
                    {
                        Vector3 vector23 = this.optionsScreenMove.axis.localPosition;
                        vector23.y = this.optionsScreenMove.mainOutPos.y;
                        this.optionsScreenMove.axis.localPosition = vector23;
                    }
                    if (!(this.optionsScreenBottomMove.axis.localPosition.y <= this.optionsScreenBottomMove.mainOutPos.y))
                    {
                        Vector3 vector24 = this.optionsScreenBottomMove.axis.localPosition;
                        vector24.y = this.optionsScreenBottomMove.axis.localPosition.y + (((this.optionsScreenBottomMove.mainOutPos.y - this.optionsScreenBottomMove.mainInPos.y) / this.transitionsTime) * GameplayInfo.realDeltaTime);
                        this.optionsScreenBottomMove.axis.localPosition = vector24;
                    }
                    if (!(this.optionsScreenBottomMove.axis.localPosition.y >= this.optionsScreenBottomMove.mainOutPos.y))
                    {
                        Vector3 vector25 = this.optionsScreenBottomMove.axis.localPosition;
                        vector25.y = this.optionsScreenBottomMove.mainOutPos.y;
                        this.optionsScreenBottomMove.axis.localPosition = vector25;
                    }
                }
                // The pause button slides in along x only during unpaused gameplay outside the
                // tutorial. It slides out while a screen or the tutorial is up, and snaps out in
                // non-gameplay scenes.
                if (((!this.showOptionsScreen && !this.showResultsScreen) && this.isGameplayLevel) && !this.showTutorial)
                {
                    if (!(this.pauseButtonMove.axis.localPosition.x <= this.pauseButtonMove.mainInPos.x))
                    {
                        Vector3 vector26 = this.pauseButtonMove.axis.localPosition;
                        vector26.x = this.pauseButtonMove.axis.localPosition.x - (((this.pauseButtonMove.mainOutPos.x - this.pauseButtonMove.mainInPos.x) / this.transitionsTime) * GameplayInfo.realDeltaTime);
                        this.pauseButtonMove.axis.localPosition = vector26;
                    }
                    if (!(this.pauseButtonMove.axis.localPosition.x >= this.pauseButtonMove.mainInPos.x))
                    {
                        Vector3 vector27 = this.pauseButtonMove.axis.localPosition;
                        vector27.x = this.pauseButtonMove.mainInPos.x;
                        this.pauseButtonMove.axis.localPosition = vector27;
                    }
                }
                else if (this.isGameplayLevel)
                {
                    if (!(this.pauseButtonMove.axis.localPosition.x >= this.pauseButtonMove.mainOutPos.x))
                    {
                        Vector3 vector28 = this.pauseButtonMove.axis.localPosition;
                        vector28.x = this.pauseButtonMove.axis.localPosition.x + (((this.pauseButtonMove.mainOutPos.x - this.pauseButtonMove.mainInPos.x) / this.transitionsTime) * GameplayInfo.realDeltaTime);
                        this.pauseButtonMove.axis.localPosition = vector28;
                    }
                    if (!(this.pauseButtonMove.axis.localPosition.x <= this.pauseButtonMove.mainOutPos.x))
                    {
                        Vector3 vector29 = this.pauseButtonMove.axis.localPosition;
                        vector29.x = this.pauseButtonMove.mainOutPos.x;
                        this.pauseButtonMove.axis.localPosition = vector29;
                    }
                }
                else
                {
                    Vector3 vector30 = this.pauseButtonMove.axis.localPosition;
                    vector30.x = this.pauseButtonMove.mainOutPos.x;
                    this.pauseButtonMove.axis.localPosition = vector30;
                }
            }
        }

        /// <summary>
        /// pet holds a DifficultyChoice. It selects that difficulty's list, stores the entry at
        /// index level as nextLevelName, and stores the difficulty's level index as
        /// currentLevelNumber. A value not matched leaves both unchanged; saveLastLevel is called
        /// in every case.
        /// </summary>
        public virtual void SaveLevelInformation(DifficultyChoice pet, int level)
        {
            if (pet == DifficultyChoice.KIDS)
            {
                // The as cast leaves nextLevelName null if the entry is not a string.
                this.nextLevelName = LevelsInformation.KidsLevelsInformation[level] as string;
                this.currentLevelNumber = LevelsInformation.KidsLevelIndex;
            }
            else if (pet == DifficultyChoice.EASY)
            {
                this.nextLevelName = LevelsInformation.EasyLevelsInformation[level] as string;
                this.currentLevelNumber = LevelsInformation.EasyLevelIndex;
            }
            else if (pet == DifficultyChoice.NORMAL)
            {
                this.nextLevelName = LevelsInformation.NormalLevelsInformation[level] as string;
                this.currentLevelNumber = LevelsInformation.NormalLevelIndex;
            }
            else if (pet == DifficultyChoice.VERYHARD)
            {
                this.nextLevelName = LevelsInformation.VeryHardLevelsInformation[level] as string;
                this.currentLevelNumber = LevelsInformation.VeryHardLevelIndex;
            }
            else if (pet == DifficultyChoice.HARD)
            {
                this.nextLevelName = LevelsInformation.HardLevelsInformation[level] as string;
                this.currentLevelNumber = LevelsInformation.HardLevelIndex;
            }
            else if (pet == DifficultyChoice.INSANE)
            {
                this.nextLevelName = LevelsInformation.InsaneLevelsInformation[level] as string;
                this.currentLevelNumber = LevelsInformation.InsaneLevelIndex;
            }
            GameplayInfo.GetInstance().saveLastLevel(pet, level);
        }

        /// <summary>
        /// Ends the level for the colliding player. It freezes the score, makes the body kinematic
        /// with no gravity and a trigger collider, and removes control with godMode set. The scene
        /// number is then decoded into a difficulty and level before results are shown and progress
        /// is saved.
        /// </summary>
        public virtual void LevelTransition(Collider other, PlayerInfo playerInfo)
        {
            // Set first, so Update stops lowering finalScore before UpdateResults adds tempScore
            // to it.
            this.scoreFinished = true;
            other.rigidbody.isKinematic = true;
            other.rigidbody.useGravity = false;
            other.collider.isTrigger = true;
            playerInfo.hasControl = false;
            playerInfo.godMode = true;
            int sceneNumber = UnityBuiltins.parseInt(Application.loadedLevelName);
            int levelNumber = sceneNumber;
            DifficultyChoice difficulty = DifficultyChoice.KIDS;
            // Numbers strictly between two thousands pick the difficulty; 2015 gives NORMAL and
            // level 15. Anything else, including exact thousands and 6000 or more, stays KIDS with
            // the full number.
            if (sceneNumber > 1000 && sceneNumber < 2000)
            {
                difficulty = DifficultyChoice.EASY;
                levelNumber = sceneNumber - 1000;
            }
            else if (sceneNumber > 2000 && sceneNumber < 3000)
            {
                difficulty = DifficultyChoice.NORMAL;
                levelNumber = sceneNumber - 2000;
            }
            else if (sceneNumber > 3000 && sceneNumber < 4000)
            {
                difficulty = DifficultyChoice.HARD;
                levelNumber = sceneNumber - 3000;
            }
            else if (sceneNumber > 4000 && sceneNumber < 5000)
            {
                difficulty = DifficultyChoice.VERYHARD;
                levelNumber = sceneNumber - 4000;
            }
            else if (sceneNumber > 5000 && sceneNumber < 6000)
            {
                difficulty = DifficultyChoice.INSANE;
                levelNumber = sceneNumber - 5000;
            }
            // UpdateResults runs before SaveLevelInformation, so its PlayerPrefs comparison reads
            // the stored best before saveLastLevel is called.
            this.UpdateResults(difficulty, levelNumber);
            this.SaveLevelInformation(difficulty, levelNumber);
        }
    }
}
