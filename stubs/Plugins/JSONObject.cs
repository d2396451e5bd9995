// Stand-in for the JSONObject library: builds objects and lists and writes them as JSON text.
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Holds only strings, objects and arrays, with no numbers, booleans or parsing, unlike the
/// JSONObject library; ToString writes compact JSON, escaping strings through System.Text.Json.
/// </summary>
public class JSONObject
{
    enum Kind { Null, Object, Array, String }

    Kind kind;
    string str;
    readonly List<string> keys = new List<string>();
    readonly List<JSONObject> list = new List<JSONObject>();

    public JSONObject()
    {
    }

    public void AddField(string name, string val)
    {
        AddField(name, new JSONObject { kind = Kind.String, str = val });
    }

    public void AddField(string name, JSONObject obj)
    {
        kind = Kind.Object;
        keys.Add(name);
        list.Add(obj);
    }

    public void Add(JSONObject obj)
    {
        kind = Kind.Array;
        list.Add(obj);
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        Write(sb);
        return sb.ToString();
    }

    void Write(StringBuilder sb)
    {
        switch (kind)
        {
            case Kind.String:
                sb.Append(System.Text.Json.JsonSerializer.Serialize(str));
                break;
            case Kind.Object:
                sb.Append('{');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0) sb.Append(',');
                    sb.Append(System.Text.Json.JsonSerializer.Serialize(keys[i])).Append(':');
                    list[i].Write(sb);
                }
                sb.Append('}');
                break;
            case Kind.Array:
                sb.Append('[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0) sb.Append(',');
                    list[i].Write(sb);
                }
                sb.Append(']');
                break;
            default:
                sb.Append("null");
                break;
        }
    }
}
