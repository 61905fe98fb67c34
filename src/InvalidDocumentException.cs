/*
 * Exception type whose four constructors, including the serialization one, only forward their
 * arguments to the matching Exception constructors.
 */
namespace Think.Edifact.Parser;

[Serializable]
public class InvalidDocumentException : Exception
{
    public InvalidDocumentException()
    {
    }

    public InvalidDocumentException(string message) : base(message)
    {
    }

    public InvalidDocumentException(string message, Exception innerException) : base(message, innerException)
    {
    }

    protected InvalidDocumentException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }
}
