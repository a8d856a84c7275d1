// Stand-in for the MiniJSON helper shipped with the ShareSDK Unity plug-in (class cn.sharesdk.unity3d.MiniJSON):
// encodes Hashtable/ArrayList/Dictionary/List/primitives as compact JSON, handing the writing to Newtonsoft.Json.
using Newtonsoft.Json;

namespace cn.sharesdk.unity3d
{
    public class MiniJSON
    {
        public static string jsonEncode(object json)
        {
            return JsonConvert.SerializeObject(json, Formatting.None);
        }
    }
}
