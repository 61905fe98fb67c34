/*
 * Logging sink passed to parse and print calls. It takes exceptions and plain info text.
 */
using System;

namespace Think.Edifact.Parser;

public interface IParserLogger
{
    public void Error(Exception e);

    public void Info(string v);
}
