using System;

namespace JalsaVel
{
    public class General
    {
        /// <summary>
        /// Returns a value from 0 to Max-1. Max must be at least 0.
        /// </summary>
        public static int GenericRandom(int Max)
        {
            // A new Random on each call is time-seeded, so calls made close together can return
            // the same value.
            Random rand = new Random();            
            return rand.Next(0, Max);
        }
    }
}
