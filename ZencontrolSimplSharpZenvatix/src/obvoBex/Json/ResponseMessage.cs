using Newtonsoft.Json;
using Crestron.SimplSharp;

namespace obvoBex
{
    internal sealed class ResponseMessage
    {
        private string type;

        private string message;

        /// <summary>
        /// The field is named type but maps to the message_type key.
        /// </summary>
        [JsonProperty("message_type")]
        public string MessageType
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        [JsonProperty("message")]
        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }
    }
}
