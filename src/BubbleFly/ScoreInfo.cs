/*
 * A serializable bundle of scoring constants and the per-level counters that LevelCompletion
 * resets on load and updates during play.
 */
namespace BubbleFly
{
    using System;

    [Serializable]
    public class ScoreInfo
    {
        public int starScore;
        public int trophyScore;
        public int timePenalty;
        public int jumpScorePenalty;
        public int tempScore;
        public int finalScore;
        public int jumpCount;
        public int touchCount;
        public float time;
        public int deathCount;
        public int trofeu;
        public int estrelas;
        public int trofeuRoxo;

        /// <summary>
        /// LevelCompletion.Update takes timePenalty 17 points per second of play off the score.
        /// trofeu starts at 1 here but is reset to 0 on each level load.
        /// </summary>
        public ScoreInfo()
        {
            this.starScore = 5000;
            this.trophyScore = 100000;
            this.timePenalty = 17;
            this.jumpScorePenalty = 275;
            this.trofeu = 1;
        }
    }
}
