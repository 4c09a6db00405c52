namespace Mideno.Common.UI
{
    /// <summary>
    /// One activity as the users center hands it out: its name, its text and its parameters.
    /// </summary>
    public class MidenoActivityData
    {
        public string Activity_Name { get; set; }
        public string Activity_Content { get; set; }
        public JSONNode Params_Config { get; set; }
    }
}
