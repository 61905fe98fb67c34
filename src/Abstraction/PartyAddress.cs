/*
 * Postal address of a party, with every field as a string XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace Think.Edifact.Parser.Abstraction;

[Serializable]
public class PartyAddress
{
    [XmlAttribute]
    public string Name { get; set; }

    [XmlAttribute]
    public string Street1 { get; set; }

    [XmlAttribute]
    public string Street2 { get; set; }

    [XmlAttribute]
    public string Post { get; set; }

    [XmlAttribute]
    public string City { get; set; }

    [XmlAttribute]
    public string CountryId { get; set; }

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to create the object when it reads
    /// XML.
    /// </summary>
    public PartyAddress()
    {
    }
}
