/*
 * Copies a Hashtable's keys and values into parallel arrays and sorts both by value, so Keys[i]
 * still pairs with Values[i].
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace MDBaaSCommonLibForWindows.Collection
{
    public static class SortUtilForHashtable
    {
        public static SortByIntValueResult SortByValue(Hashtable ht)
        {
            Object[] keys = new Object[ht.Count];
            ht.Keys.CopyTo(keys, 0);

            Object[] values = new Object[ht.Count];
            ht.Values.CopyTo(values, 0);

            // Sorts values and moves each key along with its value; the values must be mutually
            // comparable.
            Array.Sort(values, keys);

            return new SortByIntValueResult() { Keys = keys, Values = values };

        }


    }

    public class SortByIntValueResult
    {
        public Object[] Keys;
        public Object[] Values;
    }
}
