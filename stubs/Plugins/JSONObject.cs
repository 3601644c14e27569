// Stand-in for JSONObject, the small JSON library LoginMgr uses to read the platform's login extra
// info. Parsing is handed on to System.Text.Json; only the members LoginMgr calls are here.
using System.Text.Json;

public class JSONObject
{
    /// <summary>The value when this node is a JSON string, otherwise null.</summary>
    public string str;

    private JsonElement m_Element;

    public JSONObject(string json)
    {
        using (JsonDocument doc = JsonDocument.Parse(json))
        {
            Set(doc.RootElement.Clone());
        }
    }

    private JSONObject(JsonElement element)
    {
        Set(element);
    }

    private void Set(JsonElement element)
    {
        m_Element = element;
        if (element.ValueKind == JsonValueKind.String)
            str = element.GetString();
    }

    /// <summary>The field of that name of this JSON object, or null when there is none.</summary>
    public JSONObject GetField(string name)
    {
        JsonElement value;
        if (m_Element.ValueKind == JsonValueKind.Object && m_Element.TryGetProperty(name, out value))
            return new JSONObject(value);
        return null;
    }
}
