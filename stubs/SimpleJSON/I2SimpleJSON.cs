// Working replacement of SimpleJSON (written from the callers in src/): the copy bundled with I2 Localization, on the shared tree in JSONNodeBase.cs.
namespace I2.Loc.SimpleJSON
{
    public class JSONNode : global::SimpleJSON.JSONNodeBase<JSONNode, JSONArray, JSONObject>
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
}
