/*
 * Trading party (buyer, recipient, sender or forwarder of a Document) with its id, name, address
 * and contacts. Qualifier defaults to "14", like Document.MessageReceiverQualifier.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Think.Edifact.Parser.Abstraction;

[Serializable]
public class Party
{
    [XmlAttribute]
    public string Qualifier { get; set; } = "14";

    [XmlAttribute]
    public string Id { get; set; }

    [XmlAttribute]
    public virtual string Name { get; set; }

    [XmlElement]
    public virtual PartyAddress Address { get; set; }

    [XmlElement]
    public virtual List<PartyContact> Contacts { get; set; }
}
