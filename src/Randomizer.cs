using UnityEngine;
using System;

namespace Randomizer
{
    public static class RandomizadorDeListas
    {

        // One generator for every call, so shuffles made in quick succession differ.
        static System.Random rand = new System.Random();

        /// <summary>
        /// Fisher–Yates shuffle in place. Each item at i swaps with a random index from i to the
        /// end.
        /// </summary>
        public static void Randomize<T>(this T[] items)
        {


            for (int i = 0; i < items.Length - 1; i++)
            {
                int rnd = rand.Next(i, items.Length);

                T temp = items[rnd];
                items[rnd] = items[i];
                items[i] = temp;
            }
        }
    }
}
