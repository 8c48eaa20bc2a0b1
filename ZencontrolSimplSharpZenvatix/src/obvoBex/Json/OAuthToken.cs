using Newtonsoft.Json;
using Crestron.SimplSharp;

namespace obvoBex
{
    internal sealed class OAuthToken
    {
        private string oAuthId;

        private string accessToken;

        private long? expiresAt;

        private string region;

        [JsonProperty("o_auth_id")]
        public string OAuthId
        {
            get
            {
                return this.oAuthId;
            }
            set
            {
                this.oAuthId = value;
            }
        }

        [JsonProperty("access_token")]
        public string AccessToken
        {
            get
            {
                return this.accessToken;
            }
            set
            {
                this.accessToken = value;
            }
        }

        /// <summary>
        /// Nullable so a missing expires_at stays distinct from 0.
        /// </summary>
        [JsonProperty("expires_at")]
        public long? ExpiresAt
        {
            get
            {
                return this.expiresAt;
            }
            set
            {
                this.expiresAt = value;
            }
        }

        [JsonProperty("region")]
        public string Region
        {
            get
            {
                return this.region;
            }
            set
            {
                this.region = value;
            }
        }
    }
}
