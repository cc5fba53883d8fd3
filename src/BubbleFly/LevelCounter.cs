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

        public LevelCounter()
        {
            this.sapo = 0x18;
            this.passaro = 0x18;
            this.macaco = 0x18;
            this.pinguim = 0x18;
            this.peixe = 0x18;
            this.inseto = 0x18;
        }
    }
}
