using Newtonsoft.Json;
using Crestron.SimplSharp;

namespace obvoBex
{
    internal sealed class UsageLimit
    {
        private long? validTo;

        private int count;

        /// <summary>
        /// Nullable so a missing valid_to stays distinct from 0.
        /// </summary>
        [JsonProperty("valid_to")]
        public long? ValidTo
        {
            get
            {
                return this.validTo;
            }
            set
            {
                this.validTo = value;
            }
        }

        /// <summary>
        /// Not nullable, so a missing count key leaves it at 0.
        /// </summary>
        [JsonProperty("count")]
        public int Count
        {
            get
            {
                return this.count;
            }
            set
            {
                this.count = value;
            }
        }
    }
}
