/*
 * A serializable player profile with an id, a name and an array of level progress records.
 */
namespace BubbleFly
{
    using System;

    [Serializable]
    public class ProfileInfo
    {
        public int globalID;
        public string playerName;
        public LevelProgress[] levelProgress;

        /// <summary>
        /// levelProgress gets two null slots; no LevelProgress objects are created here.
        /// </summary>
        public ProfileInfo()
        {
            this.playerName = "Empty";
            this.levelProgress = new LevelProgress[2];
        }
    }
}
