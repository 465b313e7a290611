using System;
using System.Collections.Generic;

namespace game.data
{
    /**
     * A simple implementation of the Histogram class for retrieving values by 
     * linear interpolation.
     */
    public class Histogram
    {
        private readonly SortedDictionary<float,float> values = new SortedDictionary<float, float>();

        /**
         * Adds the point (x,y) to the data set. x must not already exist,
         * or else an ArgumentException will be thrown.
         */
        public void put(float x, float y)
        {
            values.Add(x,y);
        }
        
        /**
         * Returns the value interpolated from the two nearest values.
         * {@code x} must lie within the range of the data set, or else an
         * IndexOutOfRangeException will be thrown.
         */
        public float get(float x)
        {
            // find the floor and ceiling of this value
            KeyValuePair<float,float> low;
            // Below the smallest key there is no floor, so this throws.
            if(!floor(x,out low))
            {
                throw new IndexOutOfRangeException();
            }
            KeyValuePair<float,float> upp;
            if(!ceiling(x,out upp))
            {
                throw new IndexOutOfRangeException();
            }
            
            // if the differences in x values are zero, split the difference in y values
            float lx = low.Key;
            float ux = upp.Key;
            
            float ly = low.Value;
            float uy = upp.Value;
            
            // Happens when x is exactly on a key: floor and ceiling are then the same point, so
            // the average is that y.
            if (ux == lx) return (uy + ly) / 2;
            
            // otherwise return the interpolated value
            return ly + ((uy - ly) / (ux - lx) * (x - lx));
        }

        /**
         * Finds the nearest point at or below the one given in the data set,
         * and stores it in {@code result}.
         */
        private bool floor(float x, out KeyValuePair<float,float> result)
        {
            result = new KeyValuePair<float, float>();
            // Negative infinity marks "none found"; a real key of negative infinity would also
            // read as none.
            float nearestKey = float.NegativeInfinity;
            // A linear scan over all keys, so each lookup costs O(n).
            foreach (var pair in values)
            {
                float key = pair.Key;
                if (key > nearestKey && key <= x)
                {
                    nearestKey = key;
                    result = pair;
                }
            }

            return !float.IsInfinity(nearestKey);
        }
        
        /**
         * Finds the nearest point at or above the one given in the data set,
         * and stores it in {@code result}.
         */
        private bool ceiling (float x, out KeyValuePair<float,float> result)
        {
            result = new KeyValuePair<float, float>();
            float nearestKey = float.PositiveInfinity;
                
            foreach (var pair in values)
            {
                float key = pair.Key;
                if (key < nearestKey && key >= x)
                {
                    nearestKey = key;
                    result = pair;
                }
            }
            
            return !float.IsInfinity(nearestKey);
        }
    }
}
