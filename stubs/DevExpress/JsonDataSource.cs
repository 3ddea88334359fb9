// Stand-in (S5) for DevExpress.DataAccess.Json (JsonDataSource, CustomJsonSource) of DevExpress reporting:
// a plain stand-in that binds a JSON string; the parsing is handed to Newtonsoft.Json.
using Newtonsoft.Json.Linq;

namespace DevExpress.DataAccess.Json
{
    public class CustomJsonSource
    {
        public CustomJsonSource(string json)
        {
            Json = json;
        }

        public string Json { get; set; }
    }

    public class JsonDataSource
    {
        public CustomJsonSource JsonSource { get; set; }

        public JToken Data { get; private set; }

        public void Fill()
        {
            Data = JToken.Parse(JsonSource.Json);
        }
    }
}
