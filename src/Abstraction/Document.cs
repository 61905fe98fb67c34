/*
 * Abstract business document that XmlSerializer can read and write. It holds the message header
 * data, goods value, three date ranges, four parties, the lines and custom attributes. Each
 * subclass supplies its raw EDIFACT form through CreateRawDocument, and ToString hands off to that
 * raw form.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Think.Edifact.Parser.Abstraction;

[Serializable]
[XmlTypeAttribute(Namespace = "AbstractDocument")]
public abstract class Document
{
    public abstract IRawDocument CreateRawDocument();

    [XmlAttribute]
    public virtual bool IsTestDocument { get; set; }

    [XmlAttribute]
    public virtual string MessageReceiverQualifier { get; set; } = "14";

    [XmlAttribute]
    public virtual string Identifier { get; set; }

    [XmlAttribute]
    public virtual string MessageReceiver { get; set; }

    [XmlAttribute]
    public virtual string MessageNumber { get; set; }

    [XmlAttribute]
    public virtual int ServiceType { get; set; }

    [XmlAttribute]
    public virtual string Currency { get; set; }

    [XmlElement]
    public virtual decimal? GoodsValue { get; set; }
    /// <summary>
    /// GoodsValue is written only when it has a value.
    /// </summary>
    public bool ShouldSerializeGoodsValue() => GoodsValue.HasValue;

    [XmlAttribute]
    public virtual string DeliveryInformation { get; set; }

    [XmlElement]
    public virtual DateRange DeliveryDateRange { get; set; }

    [XmlElement]
    public virtual DateRange DispatchDateRange { get; set; }

    [XmlElement]
    public virtual DateRange OrderDateRange { get; set; }

    [XmlElement]
    public virtual string BillOfLandingNumber { get; set; }

    [XmlElement]
    public virtual Party Buyer { get; set; }

    [XmlElement]
    public virtual Party Recipient { get; set; }

    [XmlElement]
    public virtual Party Sender { get; set; }

    [XmlElement]
    public virtual Party Forwarder { get; set; }

    /// <summary>
    /// Lines and Attributes are null until set, because no constructor here creates them.
    /// </summary>
    [XmlElement]
    public virtual List<DocumentLine> Lines { get; set; }

    [XmlElement]
    public virtual List<CustomAttribute> Attributes { get; set; }

    public override string ToString()
    {
        // Builds a fresh raw document on each call and returns its text. A null result falls back
        // to object.ToString, which gives the type name.
        var doc = CreateRawDocument();
        if (doc != null)
            return doc.ToString();
        return base.ToString();
    }
}
