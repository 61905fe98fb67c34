/*
 * One document line for XML serialization: an item with its codes, quantities and size, plus
 * optional carton and pallet packing data such as SSCCs, dimensions and weights. Strings, ids and
 * quantities are XML attributes. Nullable decimals are elements, because XmlSerializer cannot
 * write nullable values as attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Think.Edifact.Parser.Abstraction;

[Serializable]
public class DocumentLine
{
    /// <summary>
    /// Sets Amount to 1 and AmountMissing to 0. A line read from XML without these attributes
    /// therefore counts as one item with none missing.
    /// </summary>
    public DocumentLine()
    {
        Amount = 1;
        AmountMissing = 0;
    }

    [XmlAttribute]
    public int PalletPackingId { get; set; }

    [XmlAttribute]
    public int CartonPackingId { get; set; }

    [XmlAttribute]
    public int CartonsOnPallet { get; set; }

    [XmlAttribute]
    public string SSCC { get; set; }

    [XmlAttribute]
    public string Description { get; set; }

    [XmlAttribute]
    public string ItemType { get; set; }

    [XmlAttribute]
    public string WZNumber { get; set; }

    [XmlAttribute]
    public string OrderNumber { get; set; }

    [XmlAttribute]
    public string ItemCode { get; set; }

    [XmlAttribute]
    public string ItemBarCode { get; set; }

    [XmlAttribute]
    public decimal Amount { get; set; }

    [XmlAttribute]
    public decimal AmountMissing { get; set; }

    [XmlElement]
    public decimal? GrossWeight { get; set; }
    /// <summary>
    /// Item weight and dimensions are written only when set. The carton and pallet values below
    /// have no ShouldSerialize method, so a null one still appears in the XML as an element marked
    /// nil.
    /// </summary>
    public bool ShouldSerializeGrossWeight() => GrossWeight.HasValue;

    [XmlElement]
    public decimal? Depth { get; set; }
    public bool ShouldSerializeDepth() => Depth.HasValue;

    [XmlElement]
    public decimal? Height { get; set; }
    public bool ShouldSerializeHeight() => Height.HasValue;

    [XmlElement]
    public decimal? Width { get; set; }
    public bool ShouldSerializeWidth() => Width.HasValue;

    [XmlAttribute]
    public string CartonSSCC { get; set; }

    [XmlElement]
    public decimal? CartonDepth { get; set; }

    [XmlElement]
    public decimal? CartonHeight { get; set; }

    [XmlElement]
    public decimal? CartonWidth { get; set; }

    [XmlElement]
    public decimal? CartonWeight { get; set; }

    [XmlAttribute]
    public string PalletType { get; set; }

    [XmlAttribute]
    public string PalletSSCC { get; set; }

    [XmlElement]
    public decimal? PalletDepth { get; set; }

    [XmlElement]
    public decimal? PalletHeight { get; set; }

    [XmlElement]
    public decimal? PalletWidth { get; set; }

    [XmlElement]
    public decimal? PalletWeight { get; set; }

    /// <summary>
    /// Stays null unless set, because the constructor does not create it.
    /// </summary>
    [XmlElement]
    public virtual List<CustomAttribute> Attributes { get; set; }
}
