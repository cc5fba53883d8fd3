/*
 * Shows one popup message at a time and drives its buttons, reading and writing show flags on a
 * shared LevelCompletion component. Start finds that component, turns percentage settings into
 * pixel sizes and fills the localized texts. OnGUI then draws the text for the first raised flag
 * in a fixed priority order. LateUpdate walks the same order to place the confirm, cancel and
 * log-out buttons and to react to their clicks by clearing or raising flags, so the flags form
 * small state chains such as Twitter login, connecting, post and feedback. Helpers build the
 * social post text, wipe saved progress while keeping chosen settings, and reload a scene after a
 * purchase.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// This component holds no popup state of its own: which message is up lives entirely in
/// LevelCompletion flags, and this class only keeps layout numbers, button references and texts.
/// </summary>
[Serializable]
public class MessageBox : MonoBehaviour
{
    /// <summary>
    /// Layout settings are in percent of the screen. Width and the horizontal skip are taken from
    /// the longer screen side, and the other four from the shorter side; Start turns them into
    /// pixels.
    /// </summary>
    public int msgBoxWidth = 40;

    public int msgBoxHeigth = 38;

    public int msgBoxSkipH = 30;

    public int msgBoxSkipV = 30;

    public int msgTextHeigth = 7;

    public int msgButtonHeigth = 10;

    /// <summary>
    /// In OnGUI this replaces both the label and the box style of the current GUI skin before any
    /// popup text is drawn.
    /// </summary>
    public GUIStyle guiStyle;

    /// <summary>
    /// The popup's clickable objects are shown or parked by setting their local z in LateUpdate,
    /// and their CheckForClick result is the only input the popup reads.
    /// </summary>
    public BoxConfirmButton boxConfirmButton;

    public BoxCancelButton boxCancelButton;

    public BoxLogOutButton boxLogOutButton;

    /// <summary>
    /// This object is moved into place only while the buy-transformations board is the active
    /// message.
    /// </summary>
    public Transform transformationStore;

    /// <summary>
    /// This is the local z given to this object while any popup is up. When none is up, -100 is
    /// used instead.
    /// </summary>
    public float showPositionZ = -0.2f;

    /// <summary>
    /// Although named like an x offset, this is only ever passed as a local z value, given to each
    /// button the current message needs.
    /// </summary>
    public float showButtonX = -0.1f;

    /// <summary>
    /// This holds the realtimeSinceStartup stamp taken when the Twitter login is confirmed. The
    /// connecting state gives up 2 seconds after it.
    /// </summary>
    public float twitterConnectingTime;

    /// <summary>
    /// Pixel values are set once in Start from the percentages above. hSkip and vSkip are the popup
    /// area's left and top, hSize and vSize are its width and height, and tHeight is the height of
    /// title rows.
    /// </summary>
    public int hSkip;

    public int vSkip;

    public int hSize;

    public int vSize;

    public int bHeight;

    public int tHeight;

    /// <summary>
    /// Found in Start on the object named GameInfo. OnGUI and LateUpdate read its flags every frame
    /// without a null check, so they rely on Start having run first.
    /// </summary>
    public LevelCompletion levelCompletion;

    /// <summary>
    /// Texts are filled by UpdateLanguage. For a language other than English or Portuguese they
    /// keep their current values, which are empty until a supported language has been applied.
    /// </summary>
    public string wConfirmForfeit = string.Empty;

    public string rateThisGame1 = string.Empty;

    public string twitterLogin1 = string.Empty;

    public string twitterLogin2 = string.Empty;

    public string twitterLogin3 = string.Empty;

    public string twitterConnecting1 = string.Empty;

    public string twitterPost1 = string.Empty;

    public string twitterRetry1 = string.Empty;

    public string twitterRetry2 = string.Empty;

    public string twitterFeedback1 = string.Empty;

    public string facebookPost1 = string.Empty;

    public string facebookFeedback1 = string.Empty;

    public string resetGameMessage1 = string.Empty;

    public string resetGameMessage2 = string.Empty;

    public string resetFeedback1 = string.Empty;

    public string difficultyMessage1 = string.Empty;

    public string newLevelsMessage1 = string.Empty;

    public string congratulationsMessage1 = string.Empty;

    public string congratulationsMessage2 = string.Empty;

    public string processingPurchaseMessage = string.Empty;

    public string unlockAllPurchase1 = string.Empty;

    public string unlockAllPurchase2 = string.Empty;

    public string removeAdsPurchase1 = string.Empty;

    public string removeAdsPurchase2 = string.Empty;

    public string gamecenterUpdate1 = string.Empty;

    public string gamecenterFail1 = string.Empty;

    public string storeLabel = string.Empty;

    public string genericPurchaseSuccessful = string.Empty;

    /// <summary>
    /// Overwrites every display string at once from GameplayInfo.versionLanguage. It can be called
    /// again after the language changes, and OnGUI shows the new texts on its next pass because it
    /// reads these fields each time.
    /// </summary>
    public virtual void UpdateLanguage()
    {
        if (GameplayInfo.versionLanguage == VersionLanguage.English)
        {
            wConfirmForfeit = "Are you sure you want to leave the challenge?";
            rateThisGame1 = "Would you want to rate this version of the game now?";
            twitterLogin1 = "Connect With Twitter";
            twitterLogin2 = "Login";
            twitterLogin3 = "Password";
            twitterConnecting1 = "Connecting...";
            twitterPost1 = "Post stats on Twitter";
            twitterRetry1 = "Failed to Connect";
            twitterRetry2 = "Unable to Login.";
            twitterFeedback1 = "Your stats has been tweeted!";
            facebookPost1 = "Post stats on Facebook";
            facebookFeedback1 = "Your stats has been updated!";
            resetGameMessage1 = "Losing Game Progress!";
            resetGameMessage2 = "All your scores, stars and trophies will be set to zero.";
            resetFeedback1 = "Your game progress has been reset.";
            difficultyMessage1 = "A new difficulty is now available! Check out the main menu if you want to try it now!";
            newLevelsMessage1 = "New levels are now available! You can check it out at any time on the main menu!";
            congratulationsMessage1 = "Congratulations!";
            congratulationsMessage2 = "You have finished all levels currently available for this difficulty!";
            processingPurchaseMessage = "Processing Request. Please wait...";
            unlockAllPurchase1 = "Congratulations!";
            unlockAllPurchase2 = "You have succesfully unlocked all levels!";
            removeAdsPurchase1 = "Congratulations!";
            removeAdsPurchase2 = "You have successfully removed Ads from the game";
            gamecenterUpdate1 = "Updating Game Center, please wait...";
            gamecenterFail1 = "Comming soon.";
            storeLabel = "Packs of x50 transformations:";
            genericPurchaseSuccessful = "Purchase complete!";
        }
        else if (GameplayInfo.versionLanguage == VersionLanguage.Portuguese)
        {
            wConfirmForfeit = "Tem certeza de que deseja sair do desafio?";
            rateThisGame1 = "Gostaria de dar uma nota para este jogo agora?";
            twitterLogin1 = "Conectar ao Twitter";
            twitterLogin2 = "Usuário";
            twitterLogin3 = "Senha";
            twitterConnecting1 = "Conectando...";
            twitterPost1 = "Postar status no Twitter";
            twitterRetry1 = "Falha ao conectar";
            twitterRetry2 = "Impossível conectar.";
            twitterFeedback1 = "Seu status foi compartilhado!";
            facebookPost1 = "Postar status no Facebook";
            facebookFeedback1 = "Seu status foi compartilhado!";
            resetGameMessage1 = "Perdendo progresso do jogo!";
            resetGameMessage2 = "Todas suas pontuações, estrelas e troféus serão zerados!";
            resetFeedback1 = "Seu progresso no jogo foi zerado.";
            difficultyMessage1 = "Uma nova dificuldade está disponível no menu principal!";
            newLevelsMessage1 = "Novas fases estão disponíveis no menu principal.";
            congratulationsMessage1 = "Parabéns!";
            congratulationsMessage2 = "Você terminou todas as fases disponíveis nesta dificuldade!";
            processingPurchaseMessage = "Processando Pedido. Aguarde...";
            unlockAllPurchase1 = "Parabéns!";
            unlockAllPurchase2 = "Todos os níveis foram abertos!";
            removeAdsPurchase1 = "Parabéns!";
            removeAdsPurchase2 = "As propagandas foram removidas do seu jogo";
            gamecenterUpdate1 = "Atualizando Game Center...";
            gamecenterFail1 = "Não foi possível conectar no momento.";
            storeLabel = "Pacotes de x50 transformaçoes:";
            genericPurchaseSuccessful = "Compra finalizada!";
        }
    }

    /// <summary>
    /// Runs once before the first OnGUI and LateUpdate, so everything those read (levelCompletion,
    /// pixel sizes, texts) is ready. For example, on a 1920x1080 screen longSide is 1920 and
    /// shortSide is 1080, giving hSkip 576, vSkip 324, hSize 768, vSize 410 and tHeight 75.
    /// </summary>
    public virtual void Start()
    {
        levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        int shortSide = 0;
        int longSide = 0;
        // Picking the sides by size rather than by width and height keeps the proportions of the
        // box the same in portrait and landscape. In portrait, though, the long-side values still
        // go to the horizontal Rect fields.
        if (Screen.width > Screen.height)
        {
            shortSide = Screen.height;
            longSide = Screen.width;
        }
        else
        {
            shortSide = Screen.width;
            longSide = Screen.height;
        }
        // Integer math multiplies before dividing so the result is truncated only once. For
        // example, 1080 * 38 / 100 is 41040 / 100, which gives 410 rather than 0 from 38 / 100
        // first.
        hSkip = longSide * msgBoxSkipH / 100;
        vSkip = shortSide * msgBoxSkipV / 100;
        hSize = longSide * msgBoxWidth / 100;
        vSize = shortSide * msgBoxHeigth / 100;
        bHeight = shortSide * msgButtonHeigth / 100;
        tHeight = shortSide * msgTextHeigth / 100;
        // Texts are filled last. Nothing here depends on that order, but it runs only once, so
        // sizes do not follow later screen-size changes.
        UpdateLanguage();
    }

    /// <summary>
    /// Immediate-mode drawing of the popup text. It draws only the first message whose flag is set,
    /// checking flags in the same order LateUpdate uses, so the text and the buttons placed there
    /// always belong to the same message.
    /// </summary>
    public virtual void OnGUI()
    {
        if (levelCompletion.showPopupMessage)
        {
            // The font is set on all four element styles on every pass from GameplayInfo, so a
            // font change there takes effect without restarting this component.
            GUI.skin.label = guiStyle;
            GUI.skin.box = guiStyle;
            GUI.skin.textField.font = GameplayInfo.GetInstance().FontSize();
            GUI.skin.textArea.font = GameplayInfo.GetInstance().FontSize();
            GUI.skin.box.font = GameplayInfo.GetInstance().FontSize();
            GUI.skin.label.font = GameplayInfo.GetInstance().FontSize();
            // Every message is laid out inside this one fixed rectangle. The FlexibleSpace pairs
            // used by most branches push their content to the vertical middle of it.
            GUILayout.BeginArea(new Rect(hSkip, vSkip, hSize, vSize));
            // This starts true and is cleared by the first matching branch, so later flags are
            // ignored even if several are set at once. Reordering these blocks changes which
            // message wins.
            bool nothingShown = true;
            if (nothingShown && levelCompletion.showWConfirmForfeit)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Label(wConfirmForfeit);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showRateThisGame)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Label(rateThisGame1);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showTwitterLogin)
            {
                GUILayout.FlexibleSpace();
                GUILayout.BeginVertical();
                // The header box and the Login row use tHeight so they line up with the buttons
                // LateUpdate places.
                GUILayout.Box(twitterLogin1, GUILayout.Height(tHeight));
                GUILayout.BeginHorizontal();
                GUILayout.Label(twitterLogin2, GUILayout.Height(tHeight));
                // The text field keeps at most 50 characters and is 40% of the area's width. Its
                // value is written straight back into levelCompletion.tLogin on every pass, which
                // is how the typed name reaches the post label.
                levelCompletion.tLogin = GUILayout.TextField(levelCompletion.tLogin, 50, GUILayout.Width(hSize * 0.4f), GUILayout.Height(tHeight * 0.8f));
                GUILayout.EndHorizontal();
                levelCompletion.tPass = "******";
                GUILayout.EndVertical();
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showTwitterConnecting)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Box(twitterConnecting1, GUILayout.Height(tHeight));
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showTwitterPost)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Box(twitterPost1, GUILayout.Height(tHeight));
                // The post text is rebuilt on every GUI pass and stored on levelCompletion.
                // LateUpdate later posts exactly this stored string when Confirm is clicked.
                levelCompletion.twitterPostText = MakeUpdateMessage();
                // The preview puts an @ and the stored login name in front of the message; only
                // the message itself is stored for posting.
                GUILayout.Label("@" + levelCompletion.tLogin + ": " + levelCompletion.twitterPostText);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showTwitterRetry)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Box(twitterRetry1, GUILayout.Height(tHeight));
                GUILayout.Label(twitterRetry2);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showTwitterFeedback)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Box(twitterFeedback1, GUILayout.Height(tHeight));
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showFacebookLogin)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Box(twitterRetry1, GUILayout.Height(tHeight));
                GUILayout.Label(twitterRetry2);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showFacebookPost)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Box(facebookPost1, GUILayout.Height(tHeight));
                // This is the same pattern as the Twitter branch: the rebuilt text is kept on
                // levelCompletion so the Facebook confirm handler can post it.
                levelCompletion.facebookPostText = MakeUpdateMessage();
                GUILayout.Label(levelCompletion.facebookPostText);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showFacebookRetry)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Box(twitterRetry1, GUILayout.Height(tHeight));
                GUILayout.Label(twitterRetry2);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showFacebookFeedback)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Box(facebookFeedback1, GUILayout.Height(tHeight));
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showResetGame)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Box(resetGameMessage1, GUILayout.Height(tHeight));
                GUILayout.Label(resetGameMessage2);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showResetFeedback)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Label(resetFeedback1);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showNewPetMessage)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Label(difficultyMessage1);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showNewLevelMessage)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Label(newLevelsMessage1);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showCongratsMessage)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Label(congratulationsMessage1);
                // An empty label serves as a one-line spacer between the headline and the detail
                // text.
                GUILayout.Label(string.Empty);
                GUILayout.Label(congratulationsMessage2);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showProcessingPurchaseRequestMessage)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Label(processingPurchaseMessage);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showUnlockAllPurchasedMessage)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Label(unlockAllPurchase1);
                GUILayout.Label(string.Empty);
                GUILayout.Label(unlockAllPurchase2);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showAdsRemovedPurchasedMessage)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Label(removeAdsPurchase1);
                GUILayout.Label(string.Empty);
                GUILayout.Label(removeAdsPurchase2);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showConsumablePurchasedMessage)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Label(genericPurchaseSuccessful);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showBuyTransformationsBoard)
            {
                // Unlike the other messages, the store board is pinned near the top with a
                // half-row gap instead of being centered, leaving the rest of the area for the
                // transformationStore object.
                GUILayout.Space(tHeight / 2);
                GUILayout.Label(storeLabel);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showGameCenterUpdate)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Label(gamecenterUpdate1);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showGameCenterFail)
            {
                GUILayout.FlexibleSpace();
                GUILayout.Label(gamecenterFail1);
                GUILayout.FlexibleSpace();
                nothingShown = false;
            }
            GUILayout.EndArea();
        }
        else
        {
            // When no popup is up, the popup object is moved back to z -100 on every GUI pass.
            SetLocalZ(this, -100);
        }
    }

    /// <summary>
    /// Runs after Update each frame. It positions the buttons for the active message and turns
    /// clicks into flag changes, which OnGUI then draws from on its next pass.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (levelCompletion.showPopupMessage)
        {
            // All four optional objects are parked first so that only the ones the chosen branch
            // moves back to showButtonX stay in place. Skipping this would leave buttons from the
            // previous message visible.
            SetLocalZ(this, showPositionZ);
            SetLocalZ(boxConfirmButton, -100);
            SetLocalZ(boxCancelButton, -100);
            SetLocalZ(boxLogOutButton, -100);
            SetLocalZ(transformationStore, -100);
            bool nothingShown = true;
            // The priority order here must match OnGUI. Otherwise the buttons could belong to a
            // different message than the text on screen.
            if (nothingShown && levelCompletion.showWConfirmForfeit)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                SetLocalZ(boxCancelButton, showButtonX);
                // Cancel and Confirm are both checked in the same frame, and in this branch both
                // simply close the message.
                if (CancelButton())
                {
                    levelCompletion.showWConfirmForfeit = false;
                }
                if (ConfirmButton())
                {
                    levelCompletion.showWConfirmForfeit = false;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showRateThisGame)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                SetLocalZ(boxCancelButton, showButtonX);
                if (CancelButton())
                {
                    levelCompletion.showRateThisGame = false;
                }
                if (ConfirmButton())
                {
                    levelCompletion.showRateThisGame = false;
                    // The PlayerPrefs key joins a fixed prefix with GameplayInfo.versionNumber.
                    // Each app version therefore gets its own "rated" mark, set to 1.
                    PlayerPrefs.SetInt(RuntimeServices.op_Addition("RateThisVersion:", GameplayInfo.versionNumber), 1);
                    // This opens the store page whose address is a fixed prefix joined with
                    // GameplayInfo's game name.
                    Application.OpenURL(RuntimeServices.op_Addition("https://play.google.com/store/apps/details?id=br.com.torvolix.", GameplayInfo.GetInstance().GetGameName()));
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showTwitterLogin)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                SetLocalZ(boxCancelButton, showButtonX);
                if (CancelButton())
                {
                    levelCompletion.showTwitterLogin = false;
                }
                if (ConfirmButton())
                {
                    // The start time is stamped before switching to the connecting state, because
                    // that state measures its timeout from this value.
                    twitterConnectingTime = Time.realtimeSinceStartup;
                    levelCompletion.showTwitterLogin = false;
                    levelCompletion.showTwitterConnecting = true;
                    TwitterAndroid.showLoginDialog();
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showTwitterConnecting)
            {
                bool loggedIn = TwitterAndroid.isLoggedIn();
                // The timeout is checked before the login result. Once 2 seconds have passed the
                // flow goes to Retry even if isLoggedIn has just become true; a login within the
                // window moves on to the Post screen.
                if (Time.realtimeSinceStartup > twitterConnectingTime + 2f)
                {
                    levelCompletion.showTwitterConnecting = false;
                    levelCompletion.showTwitterRetry = true;
                }
                else if (loggedIn)
                {
                    levelCompletion.showTwitterConnecting = false;
                    levelCompletion.showTwitterPost = true;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showTwitterPost)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                SetLocalZ(boxCancelButton, showButtonX);
                // The post screen is the only Twitter state that shows the log-out button as well
                // as confirm and cancel.
                SetLocalZ(boxLogOutButton, showButtonX);
                if (CancelButton())
                {
                    levelCompletion.showTwitterPost = false;
                }
                if (ConfirmButton())
                {
                    // This posts the text OnGUI last built and stored, not a freshly built one.
                    TwitterAndroid.postUpdate(levelCompletion.twitterPostText);
                    levelCompletion.showTwitterPost = false;
                    levelCompletion.showTwitterFeedback = true;
                }
                if (LogOutButton())
                {
                    // Logging out clears both stored credentials and returns to the login screen,
                    // so the next confirm starts the connect flow again.
                    TwitterAndroid.logout();
                    levelCompletion.tLogin = string.Empty;
                    levelCompletion.tPass = string.Empty;
                    levelCompletion.showTwitterPost = false;
                    levelCompletion.showTwitterLogin = true;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showTwitterRetry)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                SetLocalZ(boxCancelButton, showButtonX);
                if (CancelButton())
                {
                    levelCompletion.showTwitterRetry = false;
                }
                if (ConfirmButton())
                {
                    // Retry does not reconnect by itself. It reopens the login screen, whose
                    // confirm starts a new 2-second attempt.
                    levelCompletion.showTwitterRetry = false;
                    levelCompletion.showTwitterLogin = true;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showTwitterFeedback)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                if (ConfirmButton())
                {
                    levelCompletion.showTwitterFeedback = false;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showFacebookLogin)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                if (ConfirmButton())
                {
                    levelCompletion.showFacebookLogin = false;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showFacebookPost)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                SetLocalZ(boxCancelButton, showButtonX);
                SetLocalZ(boxLogOutButton, showButtonX);
                if (CancelButton())
                {
                    levelCompletion.showFacebookPost = false;
                }
                if (ConfirmButton())
                {
                    // The store link is built only when the language is English. It is joined
                    // after the post text with ": " in between.
                    string link = null;
                    if (GameplayInfo.versionLanguage == VersionLanguage.English)
                    {
                        link = RuntimeServices.op_Addition("https://play.google.com/store/apps/details?id=br.com.torvolix.", GameplayInfo.GetInstance().GetGameName());
                    }
                    Facebook.instance.postMessage(RuntimeServices.op_Addition(RuntimeServices.op_Addition(levelCompletion.facebookPostText, ": "), link), null);
                    levelCompletion.showFacebookPost = false;
                    levelCompletion.showFacebookFeedback = true;
                }
                if (LogOutButton())
                {
                    FacebookAndroid.logout();
                    StartCoroutine_Auto(MyWaitForSeconds(0.1f));
                    levelCompletion.showFacebookPost = false;
                    levelCompletion.showFacebookLogin = true;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showFacebookRetry)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                SetLocalZ(boxCancelButton, showButtonX);
                if (CancelButton())
                {
                    levelCompletion.showFacebookRetry = false;
                }
                if (ConfirmButton())
                {
                    levelCompletion.showFacebookRetry = false;
                    // Retrying hands control to the FacebookButton component found by object name,
                    // so the next Facebook state is chosen there rather than here.
                    GameObject.Find("FacebookButton").GetComponent<FacebookButton>().CheckFacebook();
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showFacebookFeedback)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                if (ConfirmButton())
                {
                    levelCompletion.showFacebookFeedback = false;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showResetGame)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                SetLocalZ(boxCancelButton, showButtonX);
                // Unlike most branches, Confirm is checked before Cancel here, so a confirm click
                // resets progress and shows the reset feedback within the same frame.
                if (ConfirmButton())
                {
                    ResetGame();
                    levelCompletion.showResetGame = false;
                    levelCompletion.showResetFeedback = true;
                }
                if (CancelButton())
                {
                    levelCompletion.showResetGame = false;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showResetFeedback)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                if (ConfirmButton())
                {
                    levelCompletion.showResetFeedback = false;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showNewPetMessage)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                if (ConfirmButton())
                {
                    levelCompletion.showNewPetMessage = false;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showNewLevelMessage)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                if (ConfirmButton())
                {
                    levelCompletion.showNewLevelMessage = false;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showCongratsMessage)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                if (ConfirmButton())
                {
                    levelCompletion.showCongratsMessage = false;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showProcessingPurchaseRequestMessage)
            {
                // Cancelling clears the flag and asks the store to cancel the request.
                SetLocalZ(boxCancelButton, showButtonX);
                if (CancelButton())
                {
                    levelCompletion.showProcessingPurchaseRequestMessage = false;
                    AppStoreControl.GetInstance().CancelRequest();
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showUnlockAllPurchasedMessage)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                if (ConfirmButton())
                {
                    levelCompletion.showUnlockAllPurchasedMessage = false;
                    // The unlock flag is cleared before the scene reload starts, so this message
                    // is not handled again while the coroutine waits.
                    StartCoroutine_Auto(RestartAfterPurchase());
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showAdsRemovedPurchasedMessage)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                if (ConfirmButton())
                {
                    levelCompletion.showAdsRemovedPurchasedMessage = false;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showConsumablePurchasedMessage)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                if (ConfirmButton())
                {
                    levelCompletion.showConsumablePurchasedMessage = false;
                    // Every component under BuyConsumableButtons gets UpdateChargeNumbers if it
                    // has one; DontRequireReceiver keeps objects without that method from raising
                    // an error.
                    GameObject.Find("BuyConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);
                    // After the success message, the flow moves to the store board. It comes later
                    // in the priority order, so it appears on the next frame now that the
                    // consumable flag is cleared.
                    levelCompletion.showBuyTransformationsBoard = true;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showBuyTransformationsBoard)
            {
                SetLocalZ(boxCancelButton, showButtonX);
                // The store object is placed alongside the cancel button, which is the only way
                // out of the board here.
                SetLocalZ(transformationStore, showButtonX);
                if (CancelButton())
                {
                    levelCompletion.showBuyTransformationsBoard = false;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showGameCenterUpdate)
            {
                SetLocalZ(boxCancelButton, showButtonX);
                if (CancelButton())
                {
                    levelCompletion.showGameCenterUpdate = false;
                }
                nothingShown = false;
            }
            if (nothingShown && levelCompletion.showGameCenterFail)
            {
                SetLocalZ(boxConfirmButton, showButtonX);
                if (ConfirmButton())
                {
                    levelCompletion.showGameCenterFail = false;
                }
                nothingShown = false;
            }
        }
        else if (transform.localPosition.z != -100)
        {
            // This check only rewrites the position when the popup is not already parked. It
            // matches the reset OnGUI does when no popup is up.
            SetLocalZ(this, -100);
        }
    }

    /// <summary>
    /// localPosition is a Vector3 struct, so it is copied, changed and assigned back. Setting the z
    /// field on the property directly would not compile.
    /// </summary>
    private static void SetLocalZ(Component target, float z)
    {
        Vector3 position = target.transform.localPosition;
        position.z = z;
        target.transform.localPosition = position;
    }

    /// <summary>
    /// After a very short wait, this loads the scene named Loading so the game starts over with the
    /// purchase applied.
    /// </summary>
    public virtual IEnumerator RestartAfterPurchase()
    {
        yield return new WaitForSeconds(0.01f);
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// These three wrappers return each button's own CheckForClick result, so how a click is
    /// detected is decided by the button components.
    /// </summary>
    public virtual bool ConfirmButton()
    {
        return boxConfirmButton.CheckForClick();
    }

    public virtual bool CancelButton()
    {
        return boxCancelButton.CheckForClick();
    }

    public virtual bool LogOutButton()
    {
        return boxLogOutButton.CheckForClick();
    }

    /// <summary>
    /// A coroutine that waits secs seconds and then ends.
    /// </summary>
    public virtual IEnumerator MyWaitForSeconds(float secs)
    {
        yield return new WaitForSeconds(secs);
    }

    /// <summary>
    /// Builds the status text used for both the Twitter and the Facebook post. The result depends
    /// on the scene name, the language, the device model and which results screen LevelCompletion
    /// reports; with no matching case it returns an empty string.
    /// </summary>
    public virtual string MakeUpdateMessage()
    {
        string message = string.Empty;
        string deviceModel = SystemInfo.deviceModel;
        bool english = GameplayInfo.versionLanguage == VersionLanguage.English;
        bool portuguese = GameplayInfo.versionLanguage == VersionLanguage.Portuguese;
        if (Application.loadedLevelName == "MainMenu")
        {
            if (english)
            {
                message = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Playing this cool #", deviceModel), " #game called #PetItOutRingo");
            }
            else if (portuguese)
            {
                message = "Jogando #PetItOutRingo, jogo nacional para iPhone e iPad!";
            }
        }
        else
        {
            // Outside the main menu, the scene name is read as a number that encodes both the
            // difficulty band and the level within it.
            int level = UnityBuiltins.parseInt(Application.loadedLevelName);
            string difficulty = string.Empty;
            // Bands are checked from the highest down with strict greater-than. For example, scene
            // 3012 gives level 12 on Hard, 2000 gives level 1000 on Easy, and 1000 or below keeps
            // its number and counts as Kids.
            if (level > 5000)
            {
                level -= 5000;
                if (english)
                {
                    difficulty = "Impossible";
                }
                else if (portuguese)
                {
                    difficulty = "Impossible";
                }
            }
            else if (level > 4000)
            {
                level -= 4000;
                if (english)
                {
                    difficulty = "Very Hard";
                }
                else if (portuguese)
                {
                    difficulty = "Very Hard";
                }
            }
            else if (level > 3000)
            {
                level -= 3000;
                if (english)
                {
                    difficulty = "Hard";
                }
                else if (portuguese)
                {
                    difficulty = "Hard";
                }
            }
            else if (level > 2000)
            {
                level -= 2000;
                if (english)
                {
                    difficulty = "Normal";
                }
                else if (portuguese)
                {
                    difficulty = "Normal";
                }
            }
            else if (level > 1000)
            {
                level -= 1000;
                if (english)
                {
                    difficulty = "Easy";
                }
                else if (portuguese)
                {
                    difficulty = "Easy";
                }
            }
            else
            {
                if (english)
                {
                    difficulty = "Kids";
                }
                else if (portuguese)
                {
                    difficulty = "Kids";
                }
            }
            // Options takes precedence over results. If neither flag is set, the message stays
            // empty even inside a level.
            if (levelCompletion.showOptionsScreen)
            {
                if (english)
                {
                    message = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Trying to beat level ", level), " of the "), difficulty), " difficulty! #PetItOutRingo for #"), deviceModel);
                }
                else if (portuguese)
                {
                    message = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Tentando passar da fase ", level), " do nível "), difficulty), " no #PetItOutRingo, jogo nacional para #iPhone e #iPad!");
                }
            }
            else if (levelCompletion.showResultsScreen)
            {
                if (english)
                {
                    // The score comes from levelCompletion.scoreInfo.finalScore at the moment of
                    // the call. Because OnGUI rebuilds the text every pass, the preview follows
                    // the score.
                    message = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Just scored ", levelCompletion.scoreInfo.finalScore), " in level "), level), " of the "), difficulty), " difficulty! #PetItOutRingo for #"), deviceModel);
                }
                else if (portuguese)
                {
                    message = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Acabei de fazer ", levelCompletion.scoreInfo.finalScore), " pontos na fase "), level), " do nível "), difficulty), " no #PetItOutRingo, jogo nacional para #iPhone e #iPad!");
                }
            }
        }
        return message;
    }

    /// <summary>
    /// Erases saved progress while keeping the audio and time-scale settings, purchases,
    /// transformation charges and the first-start mark, then asks the menus to refresh.
    /// </summary>
    public virtual void ResetGame()
    {
        AllMenus allMenus = GameObject.Find("AllMenus").GetComponent<AllMenus>();
        float musicVolume = PlayerPrefs.GetFloat("PetItOut.musicVolume.x");
        float effectsVolume = PlayerPrefs.GetFloat("PetItOut.effectsVolume.x");
        float gameTimeScale = PlayerPrefs.GetFloat("PetItOut.gameTimeScale.x");
        int everythingOpen = PlayerPrefs.GetInt("PetItOut.everythingOpen", 0);
        int adsRemoved = PlayerPrefs.GetInt("PetItOut.adsRemoved", 0);
        // Charge keys join TransformInto with the BoxType value, and the same expressions are used
        // below to write them back, so the two sets of keys always match.
        int paperCharges = PlayerPrefs.GetInt(RuntimeServices.op_Addition("TransformInto", BoxType.PAPER), 0);
        int adhesiveCharges = PlayerPrefs.GetInt(RuntimeServices.op_Addition("TransformInto", BoxType.ADHESIVE), 0);
        int rubberCharges = PlayerPrefs.GetInt(RuntimeServices.op_Addition("TransformInto", BoxType.RUBBER), 0);
        int randomCharges = PlayerPrefs.GetInt(RuntimeServices.op_Addition("TransformInto", BoxType.RANDOM), 0);
        int firstTimeStarting = PlayerPrefs.GetInt("FirstTimeStarting", 0);
        // Every kept value is read before this wipe and written back after it; reading after
        // DeleteAll would return only the defaults. Keys that were missing come back as 0 and are
        // then stored explicitly.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetFloat("PetItOut.musicVolume.x", musicVolume);
        PlayerPrefs.SetFloat("PetItOut.effectsVolume.x", effectsVolume);
        PlayerPrefs.SetFloat("PetItOut.gameTimeScale.x", gameTimeScale);
        PlayerPrefs.SetInt("PetItOut.everythingOpen", everythingOpen);
        PlayerPrefs.SetInt("PetItOut.adsRemoved", adsRemoved);
        PlayerPrefs.SetInt(RuntimeServices.op_Addition("TransformInto", BoxType.PAPER), paperCharges);
        PlayerPrefs.SetInt(RuntimeServices.op_Addition("TransformInto", BoxType.ADHESIVE), adhesiveCharges);
        PlayerPrefs.SetInt(RuntimeServices.op_Addition("TransformInto", BoxType.RUBBER), rubberCharges);
        PlayerPrefs.SetInt(RuntimeServices.op_Addition("TransformInto", BoxType.RANDOM), randomCharges);
        PlayerPrefs.SetInt("FirstTimeStarting", firstTimeStarting);
        // The progress info is refreshed before CustomStart is broadcast, so the menus' restart
        // code sees the cleared data.
        allMenus.UpdateProgressInfo();
        allMenus.BroadcastMessage("CustomStart");
    }

    /// <summary>
    /// Static, so it can be called without an instance. It finds LevelCompletion by the GameInfo
    /// object name and empties the Twitter and Facebook login and password fields.
    /// </summary>
    public static void RetrieveSocialNetworkLoginInfo()
    {
        LevelCompletion completion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        completion.tLogin = string.Empty;
        completion.tPass = string.Empty;
        completion.fLogin = string.Empty;
        completion.fPass = string.Empty;
    }

    public static void SaveSocialNetworkLoginInfo()
    {
    }

    public virtual void Main()
    {
    }
}
