/*
 * A serializable holder of menu layout numbers, set to fixed defaults at construction.
 */
namespace BubbleFly
{
    using System;

    [Serializable]
    public class MenuLayoutInfo
    {
        public float hGrid;
        public float buttonHUnits;
        public float buttonVUnits;
        public float hOffsetUnits;
        public float vOffsetUnits;
        public float vSpaceUnits;

        /// <summary>
        /// Defaults are hGrid 10, buttons of 6 by 2 units, offsets of 2 units and a vertical
        /// spacing of 0.5.
        /// </summary>
        public MenuLayoutInfo()
        {
            this.hGrid = 10f;
            this.buttonHUnits = 6f;
            this.buttonVUnits = 2f;
            this.hOffsetUnits = 2f;
            this.vOffsetUnits = 2f;
            this.vSpaceUnits = 0.5f;
        }
    }
}
