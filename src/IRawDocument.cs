/*
 * Contract for a parsed EDIFACT interchange. It holds the service characters and the segment list,
 * which LoadSegmentsFromString fills from text and ToString(logger) turns back into text. The six
 * service properties are marked Mandatory and numbered 1 to 6 with Order.
 */
using System.Collections.Generic;
using Think.Edifact.Parser.Attributes;

namespace Think.Edifact.Parser;
public interface IRawDocument
{
    [Mandatory]
    [Order(1)]
    public char DataElementSeparator { get; set; }

    [Mandatory]
    [Order(2)]
    public char DataSeparator { get; set; }

    /// <summary>
    /// Unlike the other service properties, this one is a string and not a char.
    /// </summary>
    [Mandatory]
    [Order(3)]
    public string DecimalPointSeparator { get; set; }

    [Mandatory]
    [Order(4)]
    public char ReleaseIndicator { get; set; }

    [Mandatory]
    [Order(5)]
    public char Reserved { get; set; }

    [Mandatory]
    [Order(6)]
    public char SegmentTerminator { get; set; }

    public bool EachSegmentInNewLine { get; set; }

    [Ignore]
    public IList<ISegment> Segments { get; set; }

    /// <summary>
    /// The logger defaults to null, so callers may leave it out.
    /// </summary>
    public void LoadSegmentsFromString(string input, IParserLogger logger = null);

    public string ToString(IParserLogger logger);
}
