/*
 * Checks the Document base class through a TestOrder whose raw form is a single UNH segment: XML
 * serialization round trips and ToString.
 */
using System.Xml.Serialization;
using Think.Edifact.Parser.Abstraction;

namespace Think.Edifact.Parser.Tests;

public class AbstractionTests
{
    public class TestOrder : Document
    {
        public override IRawDocument CreateRawDocument()
        {
            var raw = new TestDocument();
            // MessageNumber fills the second element, so "7" gives exactly the text the ToString
            // test expects.
            raw.LoadSegmentsFromString($"UNH+{MessageNumber}+ORDERS:D:96A:UN'");
            return raw;
        }
    }

    [Fact]
    public void Document_ThroughXmlSerializer_LeavesOutNullsAndDefaultsAmount()
    {
        var serializer  = new XmlSerializer(typeof(TestOrder));
        var writer      = new StringWriter();
        serializer.Serialize(writer, new TestOrder { MessageNumber = "7", Lines = [new DocumentLine { ItemCode = "X", Amount = 5 }] });
        var xml         = writer.ToString();

        // Dropping the Amount attribute before reading back makes the line take its default value;
        // the assertion expects 1, not the 5 that was written.
        var read        = (TestOrder)serializer.Deserialize(new StringReader(xml.Replace(" Amount=\"5\"", "")))!;

        Assert.DoesNotContain("GoodsValue", xml);
        Assert.DoesNotContain("GrossWeight", xml);
        Assert.Equal(("7", "X", 1m), (read.MessageNumber, read.Lines[0].ItemCode, read.Lines[0].Amount));
    }

    [Fact]
    public void Document_ToString_GivesRawDocumentText()
    {
        Assert.Equal("UNH+7+ORDERS:D:96A:UN'", new TestOrder { MessageNumber = "7" }.ToString());
    }
}
