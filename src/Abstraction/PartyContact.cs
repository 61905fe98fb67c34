/*
 * Contact details for a party: name, email, phone and mobile, each written as a string XML
 * attribute.
 */
using System;
using System.Xml.Serialization;

namespace Think.Edifact.Parser.Abstraction;

[Serializable]
public class PartyContact
{
    [XmlAttribute]
    public virtual string Name { get; set; }

    [XmlAttribute]
    public virtual string Email { get; set; }

    [XmlAttribute]
    public virtual string Phone { get; set; }

    [XmlAttribute]
    public virtual string Mobile { get; set; }

}
