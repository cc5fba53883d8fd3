/*
 * Handles star and trophy pickups: when the player box touches one, the score info is updated, a
 * randomly chosen sound plays and a rising score sprite is spawned. The pickup is then shrunk,
 * stopped and reparented to the UI camera. Update spins it until it passes below the score
 * display, and then it and its score sprite are destroyed. The object's name picks its kind, so a
 * pickup with another name goes through collection without scoring.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Collectible : MonoBehaviour
{
    public bool collected;
    public AudioClip starSound1;
    public AudioClip starSound2;
    public AudioClip starSound3;
    public AudioClip starSound4;
    public AudioClip trophySound1;
    public AudioClip trophySound2;
    public AudioClip trophySound3;
    public AudioClip allStarsSound1;
    public int scorePoints = 1000;
    private Vector2 scoreScl = new Vector2(0.5f, -0.29f);
    private float timeCollected;
    private float feedbackTimer = 5f;
    public AudioClip clip;
    public Vector3 targetCollectedPos;
    public Vector3 axisPos;
    public Transform uiPos;
    public LevelCompletion levelCompletion;
    public Transform scorePop;
    public float deleteTimer;
    /// <summary>
    /// Runs as a coroutine, so the GameInfo lookup happens 0.1 s after start; OnTriggerEnter does
    /// its own lookup and does not rely on this field.
    /// </summary>
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(0.1f);
        levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
        transform.position = new Vector3(transform.position.x, transform.position.y, -0.5f);
        if (gameObject.name == "Star")
        {
            transform.localScale = new Vector3(1.2f, transform.localScale.y, transform.localScale.z);
            transform.localScale = new Vector3(transform.localScale.x, 1.2f, transform.localScale.z);
        }
    }
    public virtual void LateUpdate()
    {
        // Key S sends a star, and key T a trophy collectible, to the player box's position and
        // switches its Movement off.
        if (Input.GetKeyDown("s") && name == "Star")
        {
            transform.position = GameObject.Find("PlayerBox").transform.position;
            (gameObject.GetComponent(typeof(Movement)) as Movement).stateOn = false;
        }
        if (Input.GetKeyDown("t")) if (name == "Collectible" || name == "Collectible2")
        {
            transform.position = GameObject.Find("PlayerBox").transform.position;
            (gameObject.GetComponent(typeof(Movement)) as Movement).stateOn = false;
        }
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        int spriteMultiplier = GameplayInfo.GetSpriteMultiplier();
        // The collected flag makes the pickup count once even if the trigger fires again while it
        // travels to the UI.
        if (other.gameObject.name == "PlayerBox" && !collected)
        {
            collected = true;
            timeCollected = Time.realtimeSinceStartup;
            // The score pop is a clone of this pickup with its Collectible, AudioSource and
            // collider removed, left with a Movement set to auto-move at y 0.4 without keep or
            // turn, and a Sprite re-aimed below.
            scorePop = (Transform)Instantiate(transform, transform.position, Quaternion.identity);
            Destroy(scorePop.GetComponent<Collectible>());
            Destroy(scorePop.GetComponent<AudioSource>());
            Destroy(scorePop.collider);
            Movement scorePopMovement = scorePop.gameObject.GetComponent<Movement>();
            scorePopMovement.moveAuto.y = 0.4f;
            scorePopMovement.callMove = true;
            scorePopMovement.callKeep = false;
            scorePopMovement.callTurn = false;
            Sprite scorePopSprite = scorePop.gameObject.GetComponent<Sprite>();
            transform.position = new Vector3(transform.position.x, transform.position.y, -13);
            LevelCompletion levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
            Sprite mySprite = gameObject.GetComponent<Sprite>();
            float randomSoundFloat = Random.Range(0f, 1f);
            if (gameObject.name == "Collectible" || gameObject.name == "Collectible2")
            {
                // Only Collectible sets trofeu and the on-screen trophy; Collectible2 sets
                // trofeuRoxo, and both then share the sound and score steps.
                if (gameObject.name == "Collectible") {
                levelCompletion.scoreInfo.trofeu = 1;
                levelCompletion.showTrophy.SetValue(1);
            }
            else levelCompletion.scoreInfo.trofeuRoxo = 1;
                // Draws below 0.3 give the first trophy sound, below 0.6 the second, otherwise the
                // third; a draw of 0.45 picks trophySound2.
                if (!(randomSoundFloat >= 0.3f)) clip = trophySound1;
                else if (!(randomSoundFloat >= 0.6f)) clip = trophySound2;
                else clip = trophySound3;
                gameObject.audio.volume = GameplayInfo.effectsVolume;
                gameObject.audio.PlayOneShot(clip);
                scorePoints = levelCompletion.scoreInfo.trophyScore;
                levelCompletion.scoreInfo.tempScore = levelCompletion.scoreInfo.tempScore + levelCompletion.scoreInfo.trophyScore;
                scorePop.localScale = new Vector3(1.5f, scorePop.localScale.y, scorePop.localScale.z);
                scorePop.localScale = new Vector3(scorePop.localScale.x, 0.8f, scorePop.localScale.z);
                // Pixel rectangle values are multiplied by the sprite multiplier, so with a
                // multiplier of 2 the pop is 128 by 48 pixels.
                scorePopSprite.pixelDimensions.x = 64 * spriteMultiplier;
                scorePopSprite.pixelDimensions.y = 24 * spriteMultiplier;
                scorePopSprite.lowerLeftPixel.x = 319 * spriteMultiplier;
                scorePopSprite.lowerLeftPixel.y = 509 * spriteMultiplier;
                scorePopSprite.Init();
            }
            if (gameObject.name == "Star")
            {
                levelCompletion.scoreInfo.estrelas = levelCompletion.scoreInfo.estrelas + 1;
                levelCompletion.showStars.SetValue(levelCompletion.scoreInfo.estrelas);
                // The fifth star plays allStarsSound1 instead of a random sound; earlier stars
                // split the draw into quarters, so 0.6 gives starSound3.
                if (levelCompletion.scoreInfo.estrelas == 5) { gameObject.audio.volume = GameplayInfo.effectsVolume; gameObject.audio.PlayOneShot(allStarsSound1); }
                else {
                if (!(randomSoundFloat >= 0.25f)) clip = starSound1;
                else if (!(randomSoundFloat >= 0.5f)) clip = starSound2;
                else if (!(randomSoundFloat >= 0.75f)) clip = starSound3;
                else clip = starSound4;
                gameObject.audio.volume = GameplayInfo.effectsVolume;
                gameObject.audio.PlayOneShot(clip);}
                // Each star is worth more than the last: with a starScore of 5000 the third star
                // adds 3 × 5000 = 15000 to tempScore.
                scorePoints = levelCompletion.scoreInfo.starScore * levelCompletion.scoreInfo.estrelas;
                levelCompletion.scoreInfo.tempScore = levelCompletion.scoreInfo.tempScore + scorePoints;
                scorePop.transform.localScale = new Vector3(1.5f, scorePop.transform.localScale.y, scorePop.transform.localScale.z);
                scorePop.transform.localScale = new Vector3(scorePop.transform.localScale.x, 0.8f, scorePop.transform.localScale.z);
                scorePopSprite.pixelDimensions.x = 64 * spriteMultiplier;
                scorePopSprite.pixelDimensions.y = 24 * spriteMultiplier;
                // The cases cover 5000 to 25000 in steps of 5000; any other total keeps the
                // rectangle the clone already had.
                if (scorePoints == 5000)
                {
                    scorePopSprite.lowerLeftPixel.x = 256 * spriteMultiplier;
                    scorePopSprite.lowerLeftPixel.y = 466 * spriteMultiplier;
                }
                else if (scorePoints == 10000)
                {
                    scorePopSprite.lowerLeftPixel.x = 256 * spriteMultiplier;
                    scorePopSprite.lowerLeftPixel.y = 488 * spriteMultiplier;
                }
                else if (scorePoints == 15000)
                {
                    scorePopSprite.lowerLeftPixel.x = 256 * spriteMultiplier;
                    scorePopSprite.lowerLeftPixel.y = 509 * spriteMultiplier;
                }
                else if (scorePoints == 20000)
                {
                    scorePopSprite.lowerLeftPixel.x = 319 * spriteMultiplier;
                    scorePopSprite.lowerLeftPixel.y = 466 * spriteMultiplier;
                }
                else if (scorePoints == 25000)
                {
                    scorePopSprite.lowerLeftPixel.x = 319 * spriteMultiplier;
                    scorePopSprite.lowerLeftPixel.y = 488 * spriteMultiplier;
                }
                scorePopSprite.Init();
            }
            // Halves width and height, stops the pickup's own Movement and puts it at local (0, 0)
            // under CameraUI, where Update takes over its motion.
            transform.localScale = new Vector3(transform.localScale.x * 0.5f, transform.localScale.y, transform.localScale.z);
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y * 0.5f, transform.localScale.z);
            gameObject.GetComponent<Movement>().stateOn = false;
            Transform cameraUI = GameObject.Find("CameraUI").transform;
            transform.parent = cameraUI;
            transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
            transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
            // Update compares against uiPos, which is set only here, together with collected.
            uiPos = levelCompletion.showScore.transform;
        }
    }
    public virtual void Update()
    {
        if (collected)
        {
            // The pivot is recomputed each frame from the parent's world position, 3 units down
            // and 1.5 left, and the object turns 180 degrees per unit of
            // GameplayInfo.realDeltaTime around it.
            axisPos = transform.parent.position;
            axisPos.y = axisPos.y - 3;
            axisPos.x = axisPos.x - 1.5f;
            transform.RotateAround(axisPos, Vector3.forward, 180 * GameplayInfo.realDeltaTime);
            // Once the arc carries the object below the score display's height, it is moved to y
            // -100, and the score pop, if still present, and the pickup are destroyed.
            if (!(transform.position.y >= uiPos.position.y))
            {
                transform.position = new Vector3(transform.position.x, -100, transform.position.z);
                if (scorePop) Destroy(scorePop.gameObject);
                Destroy(gameObject);
            }
        }
    }
}
