/*
 * Turns one segment's text into an ISegment and back, using the separators and decimal point of
 * the wrapped IRawDocument. ParseSegment builds a GenericSegment with fields numbered by token
 * position, then looks in the document's assembly for an ISegment class named after the tag. If it
 * finds one, it fills that class's mapped properties in Order through the cached TypeMapper, with
 * ParseSubSegment handling composite values. EncodeSegment writes generic fields by index and
 * typed properties by the same Order.
 */
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using Think.Edifact.Parser.Abstraction;
using Think.Edifact.Parser.Attributes;
using Think.Edifact.Parser.Mapper;


namespace Think.Edifact.Parser;

public class SegmentParser
{
    /// <summary>
    /// Supplies the separators, terminator and decimal point; the assembly of its concrete type is
    /// where typed segment classes are looked up.
    /// </summary>
    public IRawDocument Document { get; }
    /// <summary>
    /// Optional; every log call is null-conditional, so a null logger only disables logging.
    /// </summary>
    public IParserLogger? Logger { get;}

    public SegmentParser(IRawDocument doc) : this(null, doc) { }

    public SegmentParser(IParserLogger? logger, IRawDocument doc)
    {
        Document    = doc;
        Logger      = logger;
    }

    /// <summary>
    /// Parses data into segment
    /// </summary>
    /// <param name="str">The source data</param>
    /// <returns></returns>
    public ISegment? ParseSegment(string str)
    {
        // Surrounding whitespace and any trailing segment terminators of the document are removed
        // before splitting, so "QTY+1'" becomes "QTY+1".
        str = str.Trim().TrimEnd(Document.SegmentTerminator);

        // Empty inner elements stay as empty tokens, so "QTY++5" gives QTY, empty, 5 and positions
        // stay aligned; an empty or whitespace-only line gives no tokens.
        string[] tokens = str.Tokenize(Document.DataSeparator);

        if (tokens == null || tokens.Length == 0)
        {
            Logger?.Info("> Empty Line");
            return null;
        }

        // The first token is the tag, used both as the generic segment's name and to find a typed
        // class.
        string segment = tokens[0];

        Logger?.Info($"> Parsing {segment} segment.");

        var dyn = new GenericSegment(segment);

        // Fields are keyed by token position from 1, so "QTY+21:5" stores one field at key 1
        // holding the components 21 and 5.
        for (int i=1; i<tokens.Count(); ++i)
        {
            // A value holding the component separator anywhere, even first, is split into components.
            if (tokens[i].IndexOf(Document.DataElementSeparator) >= 0)
            {
                dyn.Fields[i] = new GenericSegment.GenericObject(tokens[i].Tokenize(Document.DataElementSeparator));        
            }
            else
            {
                dyn.Fields[i] = new GenericSegment.GenericObject(tokens[i]);
            }
        }

        // A class matches when its simple name equals the tag; SingleOrDefault throws if two
        // classes share that name, and this lookup runs outside the try block.
        var type = Document.GetType().Assembly
            .GetTypesImplementingInterface(typeof(ISegment))
            .SingleOrDefault(t => t.Name == segment);

        if (type == null)
        {
            return dyn;
        }

        // A failure while creating or filling the typed segment is logged, and the generic segment
        // is returned instead.
        try
        {
            var mapper      = Cache.GetMapper(type);
            var sseg        = mapper.Creator.Invoke() as ISegment;

            if (sseg == null)
            {
                // If the created object is not an ISegment, null is returned rather than the
                // generic segment.
                return null;
            }

            // The index starts at 1 because token 0 is the tag. Order values only rank the
            // properties: with Orders 2 and 7, the first property gets tokens[1] and the second
            // gets tokens[2].
            int idx         = 1;
            var properties  = from x in mapper.Properties
                              where x.Value.Ignore == false && x.Value.Order >= 0
                              orderby x.Value.Order
                              select x;

            foreach (var pair in properties)
            {
                var info = pair.Value;

                if (info.Type.GetInterfaces().Contains(typeof(ISubSegment)))
                {
                    // The raw element, components and all, goes to ParseSubSegment, which splits
                    // it on the component separator.
                    info.Set(sseg, ParseSubSegment(tokens[idx], info.Type));
                }
                else if (info.Type == typeof(decimal) || info.Type == typeof(decimal?))
                {
                    var nfi = new NumberFormatInfo
                    {
                        NumberDecimalSeparator = Document.DecimalPointSeparator
                    };

                    // Any number style is accepted with the document's decimal separator; a token
                    // that fails to parse leaves the property unset, with no error.
                    if (decimal.TryParse(s: tokens[idx], style: NumberStyles.Any, provider: nfi, out var result))
                    {
                        info.Set(sseg, result);
                    }
                }
                else
                {
                    info.Set(sseg, tokens[idx]);
                }
                ++idx;

                // Stops once the tokens run out, so properties after the last element are not set;
                // extra tokens beyond the properties are ignored.
                if (idx >= tokens.Length)
                {
                    break;
                }
            }

            return sseg ?? dyn;
        }
        catch (Exception ex)
        {
            Logger?.Error(ex);
            return dyn;
        }
    }

    /// <summary>
    /// Parses data into sub segment
    /// </summary>
    /// <param name="str">The source data</param>
    /// <param name="type">Sub segment type</param>
    /// <returns></returns>
    /// <exception cref="InvalidDocumentException">Throws when document is invalid</exception>
    internal ISubSegment? ParseSubSegment(string str, Type type)
    {
        // Splits the element into components; there is no tag here, so the first ordered property
        // takes component 0, and "21:5" sets 21 and then 5.
        string[] tokens = str.Tokenize(Document.DataElementSeparator);

        if (tokens == null || tokens.Length == 0)
        {
            return null;
        }

        var mapper = Cache.GetMapper(type);
        var sseg = mapper.Creator.Invoke() as ISubSegment;

        if (sseg == null)
        {
            return null;
        }

        // A manual sub-segment parses the whole element text itself, and the property mapping
        // below is skipped.
        if (sseg.IsManual)
        {
            sseg.Parse(Document, str);
        }
        else
        {
            int idx = 0;
            var properties = from x in mapper.Properties
                             where x.Value.Ignore == false && x.Value.Order >= 0
                             orderby x.Value.Order
                             select x;

            foreach (var pair in properties)
            {
                var info = pair.Value;

                if (info.Type.GetInterfaces().Contains(typeof(ISubSegment)))
                {
                    info.Set(sseg, ParseSubSegment(tokens[idx], info.Type));
                }
                else if (info.Type == typeof(decimal) || info.Type == typeof(decimal?))
                {
                    var nfi = new NumberFormatInfo
                    {
                        NumberDecimalSeparator = Document.DecimalPointSeparator
                    };

                    if (decimal.TryParse(s: tokens[idx], style: NumberStyles.Any, provider: nfi, out var result))
                    {
                        info.Set(sseg, result);
                    }
                }
                else
                {
                    info.Set(sseg, tokens[idx]);
                }

                ++idx;

                if (idx >= tokens.Length)
                {
                    break;
                }
            }
        }

        return sseg;
    }


    /// <summary>
    /// Typed segments and GenericSegment take separate paths; both end with the document's segment
    /// terminator.
    /// </summary>
    public string EncodeSegment(ISegment segment)
    {
        var sb = new StringBuilder();

        if (segment is GenericSegment ss)
        {
            sb.Append(ss.Name);

            if (ss.Fields.Any(x => x.Key > 0))
            {
                int max = ss.Fields.Keys.Max();

                // Every index up to the highest is written, with missing ones as empty elements,
                // so fields at 1 and 3 give "TAG+a++c'"; unlike the typed path, trailing empty
                // elements are kept.
                for (int i=1; i<=max; ++i)
                {
                    sb.Append(Document.DataSeparator);

                    if (ss.Fields.ContainsKey(i))
                    {
                        var go = ss.Fields[i];

                        // A lone component at key 1 is written bare; otherwise components 1..max
                        // are joined by the component separator with gaps left empty, so 1:"21"
                        // and 3:"x" give "21::x".
                        if (go.Fields.Count == 1 && go.Fields.ContainsKey(1))
                        {
                            sb.Append(go.Fields[1]);
                        }
                        else if (go.Fields.Count > 0)
                        {
                            int max2 = go.Fields.Keys.Max();

                            for (int j = 1; j <= max2; ++j)
                            {
                                if (j > 1) { sb.Append(Document.DataElementSeparator); }

                                if (go.Fields.ContainsKey(j))
                                {
                                    sb.Append(go.Fields[j]);
                                }
                            }
                        }
                    }
                }
            }

            sb.Append(Document.SegmentTerminator);

            return sb.ToString();
        }
        else
        {
            var type = segment.GetType();
            var info = Cache.GetMapper(type);

            sb.Append(type.Name);

            var properties = from x in info.Properties
                             where x.Value.Ignore == false && x.Value.Order >= 0
                             orderby x.Value.Order
                             select x;

            foreach (var pair in properties)
            {
                if (pair.Value.Ignore == false)
                {
                    // The separator is written before the value is read, so a null property still
                    // occupies an empty element and later elements keep their positions.
                    sb.Append(Document.DataSeparator);
                    var data = pair.Value.Get.Invoke(segment);

                    if (data != null)
                    {
                        if (pair.Value.Type.GetInterfaces().Contains(typeof(ISubSegment)))
                        {
                            sb.Append(((ISubSegment)data).ToString(Document));
                        }
                        else if (data is decimal)
                        {
                            var nfi = new NumberFormatInfo
                            {
                                NumberDecimalSeparator = Document.DecimalPointSeparator
                            };

                            // Decimals use the document's decimal separator, matching how
                            // ParseSegment reads them.
                            sb.Append(((decimal)data).ToString(nfi));
                        }
                        else
                        {
                            // Both attributes are read from the property's type, not from the
                            // property itself.
                            bool showHashCode = (pair.Value.Type.GetCustomAttributes(typeof(ShowHashCodeAttribute), false).Length != 0);
                            int? emptyValue = null;

                            if (pair.Value.Type.GetCustomAttributes(typeof(EmptyValueAttribute), false).Length != 0)
                            {
                                emptyValue = (pair.Value.Type.GetCustomAttributes(typeof(EmptyValueAttribute), false).FirstOrDefault() as EmptyValueAttribute)?.EmptyValue;
                            }

                            // When the text of the value's hash code equals the EmptyValue, the
                            // content is skipped; its separator is already written, which leaves
                            // an empty element.
                            if (emptyValue != null && emptyValue.ToString() == data.GetHashCode().ToString()) continue;

                            if (showHashCode)
                            {
                                sb.Append(data.GetHashCode().ToString());
                            }
                            else if (data.GetType().GetField(data.ToString()!) != null)
                            {
                                var attributes = data.GetType().GetField(data.ToString()!)?.GetCustomAttributes(typeof(DescriptionAttribute), false);

                                if (attributes!.Length != 0)
                                {
                                    sb.Append(((DescriptionAttribute)attributes[0]).Description);
                                }
                                else
                                {
                                    sb.Append(data);
                                }
                            }
                            else
                            {
                                sb.Append(data);
                            }
                        }
                    }
                }
            }

            // Trailing data separators are trimmed, so empty trailing elements vanish.
            return $"{sb.ToString().TrimEnd(Document.DataSeparator)}{Document.SegmentTerminator}";
        }
    }
}
