/*
 * Holds six public integer counters in a serializable class, each starting at 24.
 */
namespace BubbleFly
{
    using System;

    [Serializable]
    public class LevelCounter
    {
        public int sapo;
        public int passaro;
        public int macaco;
        public int pinguim;
        public int peixe;
        public int inseto;

        /// <summary>
        /// Every counter gets the same starting value of 24, and this class has no other code that
        /// changes them.
        /// </summary>
        public LevelCounter()
        {
            this.sapo = 24;
            this.passaro = 24;
            this.macaco = 24;
            this.pinguim = 24;
            this.peixe = 24;
            this.inseto = 24;
        }
    }
}
