/*
 * Provides the IRawDocument, the logger, and the sample enums, segments and composites that the
 * parser tests map to and from. Segment properties are matched by their [Order], and the
 * attributes on the enums decide how coded values are read and written.
 */
using System.ComponentModel;
using Think.Edifact.Parser.Attributes;

namespace Think.Edifact.Parser.Tests;

/// <summary>
/// The test's own document: default separators, each settable
/// </summary>
public class TestDocument : IRawDocument
{
    public char DataElementSeparator    { get; set; } = ':';
    public char DataSeparator           { get; set; } = '+';
    public string DecimalPointSeparator { get; set; } = ".";
    public char ReleaseIndicator        { get; set; } = '?';
    public char Reserved                { get; set; } = ' ';
    public char SegmentTerminator       { get; set; } = '\'';
    public bool EachSegmentInNewLine    { get; set; }
    public IList<ISegment> Segments     { get; set; } = [];

    public void LoadSegmentsFromString(string input, IParserLogger? logger = null)
    {
        var parser = new SegmentParser(logger, this);
        // Splitting on the terminator leaves an empty piece after a final terminator; OfType drops
        // the nulls that ParseSegment returns for such blank pieces.
        Segments = input.Split(SegmentTerminator).Select(parser.ParseSegment).OfType<ISegment>().ToList();
    }

    /// <summary>
    /// Segments are concatenated with no separator because each encoded segment already ends with
    /// the terminator; EachSegmentInNewLine is not consulted.
    /// </summary>
    public string ToString(IParserLogger? logger) => string.Concat(Segments.Select(new SegmentParser(logger, this).EncodeSegment));

    public override string ToString() => ToString(null);
}

/// <summary>
/// Keeps the errors it is given
/// </summary>
public class TestLogger : IParserLogger
{
    public List<Exception> Errors { get; } = [];

    public void Error(Exception e) => Errors.Add(e);

    public void Info(string v)
    {
    }
}

public enum DocumentName
{
    /// <summary>
    /// The Description text is the code used in the message, so "351" reads as DespatchAdvice and
    /// Order is written as "220".
    /// </summary>
    [Description("220")] Order,
    [Description("351")] DespatchAdvice,
}

/// <summary>
/// According to the parser tests, the member with value 0 is what an empty element reads as, and it
/// is written back as an empty element.
/// </summary>
[EmptyValue(0)]
public enum Priority
{
    None,
    Urgent,
}

/// <summary>
/// According to the parser tests, members are read and written as their numeric values, such as "9"
/// and "5", rather than by name.
/// </summary>
[ShowHashCode]
public enum MessageFunction
{
    Replace  = 5,
    Original = 9,
}

public class BGM : ISegment
{
    [Order(1)] public DocumentName Name          { get; set; }
    [Order(2)] public Priority Priority          { get; set; }
    [Order(3)] public MessageFunction Function   { get; set; }
}

public class QTY : ISegment
{
    [Order(1)] public string? Code      { get; set; }
    [Order(2)] public decimal Value     { get; set; }
    [Order(3)] public decimal? Optional { get; set; }
}

public class DTM : ISegment
{
    [Order(1)] public DatePeriod? Period    { get; set; }
    [Order(2)] public FreeText? Text        { get; set; }
}

/// <summary>
/// A composite mapped by its [Order] properties
/// </summary>
public class DatePeriod : ISubSegment
{
    [Order(1)] public string? Qualifier { get; set; }
    [Order(2)] public string? Value     { get; set; }
    [Order(3)] public string? Format    { get; set; }

    public bool IsManual => false;

    /// <summary>
    /// Because this throws, a successful DTM parse shows that the parser maps non-manual composites
    /// through their ordered properties and does not call Parse.
    /// </summary>
    public void Parse(IRawDocument document, string str) => throw new InvalidOperationException();

    public string ToString(IRawDocument document) => string.Join(document.DataElementSeparator, Qualifier, Value, Format);
}

/// <summary>
/// A composite that parses its whole text itself
/// </summary>
public class FreeText : ISubSegment
{
    public string? Raw { get; set; }

    public bool IsManual => true;

    public void Parse(IRawDocument document, string str) => Raw = str;

    public string ToString(IRawDocument document) => Raw ?? "";
}
