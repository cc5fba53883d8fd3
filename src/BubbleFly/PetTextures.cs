/*
 * A serializable set of texture arrays, one per named group.
 */
namespace BubbleFly
{
    using System;
    using UnityEngine;

    [Serializable]
    public class PetTextures
    {
        public Texture[] sapo;
        public Texture[] passaro;
        public Texture[] macaco;
        public Texture[] pinguim;
        public Texture[] peixe;
        public Texture[] inseto;

        /// <summary>
        /// Each array starts with one null slot, so its Length is 1 before anything is assigned.
        /// </summary>
        public PetTextures()
        {
            this.sapo = new Texture[1];
            this.passaro = new Texture[1];
            this.macaco = new Texture[1];
            this.pinguim = new Texture[1];
            this.peixe = new Texture[1];
            this.inseto = new Texture[1];
        }
    }
}
