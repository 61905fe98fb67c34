/*
 * Optional begin and end dates and times, used by Document for delivery, dispatch and order
 * periods. Each ShouldSerialize method is found by XmlSerializer through its name, so an element
 * whose value is null is left out of the XML.
 */
using System;
using System.Xml.Serialization;

namespace Think.Edifact.Parser.Abstraction;

[Serializable]
public class DateRange
{
    [XmlElement]
    public DateTime? BeginDate { get; set; }
    public bool ShouldSerializeBeginDate() => BeginDate.HasValue;

    [XmlElement]
    public DateTime? EndDate { get; set; }
    public bool ShouldSerializeEndDate() => EndDate.HasValue;

    [XmlElement]
    public TimeSpan? BeginTime { get; set; }
    public bool ShouldSerializeBeginTime() => BeginTime.HasValue;

    [XmlElement]
    public TimeSpan? EndTime { get; set; }
    public bool ShouldSerializeEndTime() => EndTime.HasValue;

}
