/*
 * A serializable holder of layout numbers for a level-selection grid, filled with fixed defaults
 * at construction.
 */
namespace BubbleFly
{
    using System;

    [Serializable]
    public class LevelSelectionInfo
    {
        public float hGrid;
        public float hIconCount;
        public float vIconCount;
        public float hOffsetUnits;
        public float vOffsetUnits;
        public float hIconOffset;
        public float vIconOffset;
        public float hIconUnits;
        public float vIconUnits;
        public int countOffset;

        /// <summary>
        /// Defaults are hGrid 15, icon counts of 4 by 2, icon units of 1.5, offset units of 3 and
        /// icon offsets of 1. countOffset is left at 0.
        /// </summary>
        public LevelSelectionInfo()
        {
            this.hGrid = 15f;
            this.hIconCount = 4f;
            this.vIconCount = 2f;
            this.hOffsetUnits = 3f;
            this.vOffsetUnits = 3f;
            this.hIconOffset = 1f;
            this.vIconOffset = 1f;
            this.hIconUnits = 1.5f;
            this.vIconUnits = 1.5f;
        }
    }
}
