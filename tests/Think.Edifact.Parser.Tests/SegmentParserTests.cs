/*
 * Drives SegmentParser over a TestDocument with the usual separators. The tests cover tokenizing,
 * parsing known tags into typed segments and unknown or unmappable ones into GenericSegment, and
 * encoding both back with the terminator appended.
 */
using Think.Edifact.Parser.Abstraction;

namespace Think.Edifact.Parser.Tests;

public class SegmentParserTests
{
    private readonly SegmentParser _parser = new(new TestDocument());

    [Fact]
    public void Tokenize_SplitsPlainAndQuoted()
    {
        // An empty element between separators stays as "", while the trailing separator adds no
        // final empty token.
        Assert.Equal(["A", "", "B"], "A++B+".Tokenize('+'));
        // With a quote character, a separator inside quotes does not split, and the quotes are
        // removed from the token.
        Assert.Equal(["x+y", "z"], "\"x+y\"+z".Tokenize('+', '"'));
    }

    [Fact]
    public void ParseSegment_UnknownTag_GivesGenericSegmentWithFields()
    {
        var segment = Assert.IsType<GenericSegment>(_parser.ParseSegment("LOC+11+DEHAM'"));

        Assert.Equal("LOC", segment.Name);
        // Elements are read from position 1, and each element's components are also numbered from
        // 1.
        Assert.Equal("11", segment.Fields[1].Fields[1]);
        Assert.Equal("DEHAM", segment.Fields[2].Fields[1]);
    }

    [Fact]
    public void ParseSegment_KnownTag_MapsTypedSegment()
    {
        // "351" picks DespatchAdvice through its Description, the empty second element leaves
        // Priority.None, and "9" gives Original by its number.
        var bgm = Assert.IsType<BGM>(_parser.ParseSegment("BGM+351++9'"));
        // A missing third element leaves the nullable decimal null rather than zero.
        var qty = Assert.IsType<QTY>(_parser.ParseSegment("QTY+12+3.5'"));
        // The first element is split on ':' into DatePeriod's ordered properties, while FreeText,
        // being manual, receives "free:text" whole.
        var dtm = Assert.IsType<DTM>(_parser.ParseSegment("DTM+137:20240101:102+free:text'"));

        Assert.Equal((DocumentName.DespatchAdvice, Priority.None, MessageFunction.Original), (bgm.Name, bgm.Priority, bgm.Function));
        Assert.Equal(("12", 3.5m, (decimal?)null), (qty.Code, qty.Value, qty.Optional));
        Assert.Equal(("137", "20240101", "102"), (dtm.Period!.Qualifier, dtm.Period.Value, dtm.Period.Format));
        Assert.Equal("free:text", dtm.Text!.Raw);
    }

    [Fact]
    public void ParseSegment_EmptyLine_GivesNull()
    {
        Assert.Null(_parser.ParseSegment(" '"));
    }

    [Fact]
    public void ParseSegment_LineThatFailsToMap_FallsBackToGenericAndLogs()
    {
        var logger = new TestLogger();

        // "XYZ" names no DocumentName member, so mapping to BGM fails; the parser logs exactly one
        // error and keeps the fields in a GenericSegment.
        var segment = new SegmentParser(logger, new TestDocument()).ParseSegment("BGM+XYZ'");

        Assert.Equal("XYZ", Assert.IsType<GenericSegment>(segment).Fields[1].Fields[1]);
        Assert.Single(logger.Errors);
    }

    [Fact]
    public void EncodeSegment_Typed_WritesCodesNumbersAndComposites()
    {
        var bgm = new BGM { Name = DocumentName.Order, Priority = Priority.None, Function = MessageFunction.Replace };
        var dtm = new DTM { Period = new DatePeriod { Qualifier = "137", Value = "20240101", Format = "102" } };

        // Order is written as its Description "220", Priority.None as an empty element, and
        // Replace as its number 5.
        Assert.Equal("BGM+220++5'", _parser.EncodeSegment(bgm));
        Assert.Equal("DTM+137:20240101:102'", _parser.EncodeSegment(dtm));
    }

    [Fact]
    public void EncodeSegment_Generic_KeepsPositions()
    {
        var segment = new GenericSegment("FTX");
        segment.Fields[1] = new GenericSegment.GenericObject("AAI");
        segment.Fields[3] = new GenericSegment.GenericObject(["a", "", "c"]);

        // The unset position 2 becomes an empty element, and the composite's empty middle part
        // keeps both ':' separators.
        Assert.Equal("FTX+AAI++a::c'", _parser.EncodeSegment(segment));
    }

    [Fact]
    public void GenericSegment_Composites_ReadByPositionAndWrittenBack()
    {
        var nad = Assert.IsType<GenericSegment>(_parser.ParseSegment("NAD+BY+5412345000013::9'"));
        var imd = Assert.IsType<GenericSegment>(_parser.ParseSegment("IMD+F++:::Shirt'"));

        Assert.Equal(("5412345000013", "9"), (nad.Fields[2].Fields[1], nad.Fields[2].Fields[3]));
        Assert.Equal("Shirt", imd.Fields[3].Fields[4]);
        // Empty components inside composites survive the round trip, so the output matches the
        // input exactly.
        Assert.Equal("NAD+BY+5412345000013::9'", _parser.EncodeSegment(nad));
        Assert.Equal("IMD+F++:::Shirt'", _parser.EncodeSegment(imd));
    }

    [Fact]
    public void TypedSegment_OtherSeparatorAndDecimalMark_WrittenBackUnchanged()
    {
        var parser = new SegmentParser(new TestDocument { DataSeparator = '*', DecimalPointSeparator = ",", SegmentTerminator = '~' });

        // The ',' decimal mark is read into 3.5 and written back as ',', with '*' and '~' in place
        // of the usual separators.
        Assert.Equal("QTY*12*3,5~", parser.EncodeSegment(parser.ParseSegment("QTY*12*3,5~")!));
        Assert.Equal("QTY*12*3,5*1,25~", parser.EncodeSegment(parser.ParseSegment("QTY*12*3,5*1,25~")!));
    }
}
