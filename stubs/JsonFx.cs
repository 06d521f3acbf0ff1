// Stand-in for JsonFx.Json (not served at the version the scripts use): its reader and writer hand
// on to System.Text.Json, public fields included.
using System.IO;
using System.Text.Json;

namespace JsonFx.Json
{
	public static class JsonReader
	{
		public static T Deserialize<T>(string value)
		{
			return JsonSerializer.Deserialize<T>(value, new JsonSerializerOptions { IncludeFields = true });
		}
	}

	public class JsonWriterSettings
	{
		public bool PrettyPrint;
	}

	public class JsonDataWriter
	{
		readonly JsonSerializerOptions options;

		public JsonDataWriter(JsonWriterSettings settings)
		{
			options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = settings.PrettyPrint };
		}

		public void Serialize(TextWriter output, object value)
		{
			output.Write(JsonSerializer.Serialize(value, value.GetType(), options));
		}
	}
}
