using Newtonsoft.Json.Linq;
using System.Linq;

namespace DorroVik
{
    public static class ExcelUtils
    {
        /// <summary>
        /// Both are JSON arrays of connections. The result keeps the existing connections, each
        /// replaced by the added one of the same "Name", and appends the other added ones.
        /// </summary>
        public static string MergeConnectionStrings(string existing, string added)
        {
            var existingConnections = JArray.Parse(existing);
            var addedConnections = JArray.Parse(added);
            var merged = new JArray(existingConnections.Select(x => addedConnections.FirstOrDefault(y => (string)y["Name"] == (string)x["Name"]) ?? x));
            foreach (var connection in addedConnections.Where(y => !existingConnections.Any(x => (string)x["Name"] == (string)y["Name"])))
            {
                merged.Add(connection);
            }
            return merged.ToString();
        }
    }
}
