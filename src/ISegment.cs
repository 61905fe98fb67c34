namespace Think.Edifact.Parser;

/// <summary>
/// Marks a segment class; SegmentParser picks it by its class name among the types of the
/// document's assembly and maps its [Order] properties.
/// </summary>
public interface ISegment
{
}
