// Working replacement of SimpleJSON (written from the callers in src/): the unqualified copy (global namespace) that the Mideno files use, on the shared tree in JSONNodeBase.cs.
public class JSONNode : SimpleJSON.JSONNodeBase<JSONNode, JSONArray, JSONObject>
{
}

public sealed class JSONArray : JSONNode
{
}

public sealed class JSONObject : JSONNode
{
}

public static class JSON
{
    public static JSONNode Parse(string aJSON) => JSONNode.Parse(aJSON);
}
