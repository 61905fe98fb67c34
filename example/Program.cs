using System.ComponentModel;
using Think.Edifact.Parser;
using Think.Edifact.Parser.Attributes;
using Think.Edifact.Parser.Example;

// Reads an interchange from the argument or standard input, names each segment and writes it back.
var document = new Interchange();
document.LoadSegmentsFromString(args.Length > 0 ? args[0] : Console.In.ReadToEnd());

foreach (var segment in document.Segments)
{
    Console.WriteLine(segment.GetType().Name);
}

Console.WriteLine(document.ToString(null));

namespace Think.Edifact.Parser.Example
{
    /// <summary>
    /// The caller's document: the default separators and the parsed segments
    /// </summary>
    public class Interchange : IRawDocument
    {
        public char DataElementSeparator    { get; set; } = ':';
        public char DataSeparator           { get; set; } = '+';
        public string DecimalPointSeparator { get; set; } = ".";
        public char ReleaseIndicator        { get; set; } = '?';
        public char Reserved                { get; set; } = ' ';
        public char SegmentTerminator       { get; set; } = '\'';
        public bool EachSegmentInNewLine    { get; set; }
        public IList<ISegment> Segments     { get; set; } = [];

        /// <summary>
        /// Splits the input on the segment terminator and adds each parsed segment
        /// </summary>
        public void LoadSegmentsFromString(string input, IParserLogger? logger = null)
        {
            var parser = new SegmentParser(logger, this);

            foreach (var line in input.Split(SegmentTerminator))
            {
                if (parser.ParseSegment(line) is { } segment)
                {
                    Segments.Add(segment);
                }
            }
        }

        /// <summary>
        /// Writes the segments back
        /// </summary>
        public string ToString(IParserLogger? logger)
        {
            var parser = new SegmentParser(logger, this);
            return string.Join(EachSegmentInNewLine ? "\n" : "", Segments.Select(parser.EncodeSegment));
        }
    }

    /// <summary>
    /// Document name, coded by its Description
    /// </summary>
    public enum DocumentName
    {
        [Description("220")] Order,
        [Description("351")] DespatchAdvice,
    }

    /// <summary>
    /// Beginning of message
    /// </summary>
    public class BGM : ISegment
    {
        [Order(1)] public DocumentName Name { get; set; }
        [Order(2)] public string? Number    { get; set; }
    }

    /// <summary>
    /// Date/time/period, one composite
    /// </summary>
    public class DTM : ISegment
    {
        [Order(1)] public DatePeriod? Period { get; set; }
    }

    /// <summary>
    /// Qualifier, value and format of a date
    /// </summary>
    public class DatePeriod : ISubSegment
    {
        [Order(1)] public string? Qualifier { get; set; }
        [Order(2)] public string? Value     { get; set; }
        [Order(3)] public string? Format    { get; set; }

        public bool IsManual => false;

        public void Parse(IRawDocument document, string str)
        {
        }

        public string ToString(IRawDocument document) => string.Join(document.DataElementSeparator, Qualifier, Value, Format);
    }
}
