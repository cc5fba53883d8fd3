/*
 * A serializable plain record of one level's availability, completion and best results, with no
 * logic.
 */
namespace BubbleFly
{
    using System;

    [Serializable]
    public class LevelProgress
    {
        public bool avaliable;
        public bool completed;
        public int bestScore;
        public float bestTime;
        public int bestJumpCount;
        public int bestCollection;
    }
}
