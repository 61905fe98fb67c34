/*
 * Segment that keeps raw values by position under a given name, for segments that have no
 * dedicated class. Field numbers and sub-value numbers both start at 1.
 */
using System.Collections.Generic;

namespace Think.Edifact.Parser.Abstraction;

public class GenericSegment : ISegment
{
    //this is NOT documented segment - manually added

    public string Name { get; }

    public Dictionary<int, GenericObject> Fields { get; set; } = [];

    public GenericSegment(string name)
    {
        Name = name;
    }

    public class GenericObject
    {
        public Dictionary<int, string> Fields { get; set; } = [];

        public GenericObject(string val)
        {
            // A single value is stored at key 1.
            Fields[1] = val;
        }

        public GenericObject(string[] vals)
        {
            // Array index i goes to key i + 1, so {"a","b"} gives Fields[1]="a" and Fields[2]="b".
            // An empty array leaves Fields empty.
            for (int i = 0; i < vals.Length; i++)
                Fields[i + 1] = vals[i];
        }
    }
}
