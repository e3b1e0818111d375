using System;

namespace JalsaVel
{
    public class General
    {
        // One generator serves every call, so calls made close together don't share a time seed
        // and return the same value.
        private static Random rand = new Random();

        /// <summary>
        /// Returns a value from 0 to Max-1. Max must be at least 0.
        /// </summary>
        public static int GenericRandom(int Max)
        {
            return rand.Next(0, Max);
        }
    }
}
