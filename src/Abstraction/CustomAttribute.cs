/*
 * Holds one name/value pair, both written as XML attributes, for extra data on documents and
 * lines.
 */
using System;
using System.Xml.Serialization;

namespace Think.Edifact.Parser.Abstraction;

[Serializable]
public class CustomAttribute
{
    [XmlAttribute]
    public string Name { get; set; }

    [XmlAttribute]
    public string Value { get; set; }
}
