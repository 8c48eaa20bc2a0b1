using Newtonsoft.Json;
using Crestron.SimplSharp;

namespace obvoBex
{
    /// <summary>
    /// JSON error body; the keys are the snake_case names given in JsonProperty.
    /// </summary>
    internal sealed class ErrorResponse
    {
        private string message;

        private string errorCode;

        private UsageLimit data;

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

        /// <summary>
        /// Typed as string, so a numeric error_code in the JSON is converted to its text.
        /// </summary>
        [JsonProperty("error_code")]
        public string ErrorCode
        {
            get
            {
                return this.errorCode;
            }
            set
            {
                this.errorCode = value;
            }
        }

        /// <summary>
        /// Null when the data key is absent or null.
        /// </summary>
        [JsonProperty("data")]
        public UsageLimit Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }
    }
}
