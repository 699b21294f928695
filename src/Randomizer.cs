using UnityEngine;
using System;

namespace Randomizer
{
    public static class RandomizadorDeListas
    {

        /// <summary>
        /// Fisher–Yates shuffle in place. Each item at i swaps with a random index from i to the
        /// end.
        /// </summary>
        public static void Randomize<T>(this T[] items)
        {


            // A new unseeded Random per call. Calls made in quick succession can repeat the same
            // order.
            System.Random rand = new System.Random();

            for (int i = 0; i < items.Length - 1; i++)
            {
                int rnd = rand.Next(i, items.Length);

                T tempGO = items[rnd];
                items[rnd] = items[i];
                items[i] = tempGO;
            }
        }
    }
}
