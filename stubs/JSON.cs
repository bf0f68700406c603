// 代替: JSON パーサ JSON.JsonDecode（オブジェクトは Hashtable、配列は ArrayList、不正な入力は null）。
// 解析は NuGet パッケージ Newtonsoft.Json に引き渡す。
using System.Collections;
using Newtonsoft.Json.Linq;

public class JSON
{
    public static object JsonDecode(string json)
    {
        try
        {
            return Convert(JToken.Parse(json));
        }
        catch (Newtonsoft.Json.JsonException)
        {
            return null;
        }
    }

    private static object Convert(JToken token)
    {
        if (token is JObject)
        {
            Hashtable table = new Hashtable();
            foreach (JProperty property in ((JObject)token).Properties())
            {
                table[property.Name] = Convert(property.Value);
            }
            return table;
        }
        if (token is JArray)
        {
            ArrayList list = new ArrayList();
            foreach (JToken item in (JArray)token)
            {
                list.Add(Convert(item));
            }
            return list;
        }
        // Newtonsoft.Json turns an ISO-date-like string into a DateTime by default, so such a
        // string comes back here as DateTime.
        return ((JValue)token).Value;
    }
}
