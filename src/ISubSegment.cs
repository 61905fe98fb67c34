/*
 * Part of a segment that parses itself from text and prints itself back, using a document's
 * settings.
 */
using Think.Edifact.Parser.Attributes;

namespace Think.Edifact.Parser;
public interface ISubSegment
{
    [Ignore]
    bool IsManual { get; }

    void Parse(IRawDocument document, string str);

    string ToString(IRawDocument document);
}
