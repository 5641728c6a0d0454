// Stand-in for LitJson: JsonMapper reading JSON into an object's public fields and properties, through Newtonsoft.Json.
using Newtonsoft.Json;

namespace LitJson
{
	public class JsonMapper
	{
		public static T ToObject<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json);
		}
	}
}
