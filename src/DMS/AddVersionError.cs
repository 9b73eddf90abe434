/*
 * Maps a JSON object with code, message and version fields onto three properties through the
 * Newtonsoft property-name attributes.
 */
using Newtonsoft.Json;

namespace DICommon.DMS
{
    

    public class AddVersionError
    {
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
        [JsonProperty("version")]
        public int Version { get; set; }
    }
}
