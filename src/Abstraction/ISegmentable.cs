/*
 * Lets an object expand itself into a sequence of segments.
 */
using System.Collections.Generic;

namespace Think.Edifact.Parser.Abstraction;

public interface ISegmentable
{
    public IEnumerable<ISegment> ToSegments();
}
