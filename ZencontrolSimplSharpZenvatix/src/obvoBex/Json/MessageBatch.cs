using Newtonsoft.Json;
using System.Collections.Generic;
using Crestron.SimplSharp;

namespace obvoBex
{
    internal sealed class MessageBatch
    {
        private List<ResponseMessage> msgs;

        [JsonProperty("messages")]
        public List<ResponseMessage> Messages
        {
            get
            {
                return this.msgs;
            }
            set
            {
                this.msgs = value;
            }
        }

        /// <summary>
        /// Starting with an empty list keeps Messages non-null when the messages key is missing; an
        /// explicit null in the JSON still replaces it.
        /// </summary>
        public MessageBatch()
        {
            this.Messages = new List<ResponseMessage>();
        }
    }
}
