/*
 * Checks MapByProperty from an anonymous object and from a NameValueCollection of strings, and
 * reading a Target back through ToMapperDynamic.
 */
using System.Collections.Specialized;
using Think.Edifact.Parser.Mapper;

namespace Think.Edifact.Parser.Tests;

public class MapperTests
{
    public class Target
    {
        public string? Name     { get; set; }
        public int Count        { get; set; }
        public Priority Level   { get; set; }
    }

    [Fact]
    public void MapByProperty_FromObjectAndNameValueCollection()
    {
        var fromObject  = new { Name = "a", Count = 2, Level = Priority.Urgent }.MapByProperty<Target>();
        // Every value here is a string, so Count "3" must convert to 3 and Level "1" must become
        // Priority.Urgent, the member numbered 1.
        var fromValues  = new NameValueCollection { ["Name"] = "b", ["Count"] = "3", ["Level"] = "1" }.MapByProperty<Target>();

        Assert.Equal(("a", 2, Priority.Urgent), (fromObject.Name, fromObject.Count, fromObject.Level));
        Assert.Equal(("b", 3, Priority.Urgent), (fromValues.Name, fromValues.Count, fromValues.Level));
    }

    [Fact]
    public void ToMapperDynamic_ReadsBackAsDynamic()
    {
        var result = new Target { Name = "a", Count = 2 }.ToMapperDynamic();

        Assert.Equal("a", (string)result.Name);
        Assert.Equal(2, (int)result.Count);
    }
}
