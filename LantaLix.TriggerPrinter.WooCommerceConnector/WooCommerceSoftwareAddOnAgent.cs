/*
 * Each licence call becomes one synchronous GET query, and Json.NET maps the JSON answer onto
 * SoftwareApiResponse. CreateInstance fixes the store address for the agent's whole life, and
 * check, activation and deactivation differ only in the request word. Network and HTTP failures
 * surface as the WebException that WebClient throws.
 */
using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace LantaLix.TriggerPrinter.WooCommerceConnector
{
    /// <summary>
    /// The store's answer to a Software Add-on API request. A refusal carries only Error and its
    /// code.
    /// </summary>
    public class SoftwareApiResponse
    {
        /// <summary>
        /// Json.NET leaves fields the store omits at their defaults, so a refusal reads as Success
        /// false and Remaining 0.
        /// </summary>
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("remaining")]
        public int Remaining { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }

    /// <summary>
    /// HTTP client of the WooCommerce Software Add-on licence API (wc-api=software-api). The store
    /// is WooCommerceAccountSettings.StoreUrl unless the environment variable named by
    /// StoreUrlVariable points elsewhere.
    /// </summary>
    public class WooCommerceSoftwareAddOnAgent
    {
        public const string StoreUrlVariable = "LANTALIX_STORE_URL";

        private readonly string _storeUrl;

        private WooCommerceSoftwareAddOnAgent(string storeUrl)
        {
            _storeUrl = storeUrl;
        }

        public static WooCommerceSoftwareAddOnAgent CreateInstance()
        {
            var storeUrl = Environment.GetEnvironmentVariable(StoreUrlVariable);
            // When the variable is unset or empty, the built-in store address is used.
            return new WooCommerceSoftwareAddOnAgent(string.IsNullOrEmpty(storeUrl) ? WooCommerceAccountSettings.StoreUrl : storeUrl);
        }

        public SoftwareApiResponse CheckLicenseKey(string email, Guid licenceKey, string productId)
        {
            return Request("check", email, licenceKey, productId);
        }

        /// <summary>
        /// Unlike in CheckLicenseKey, the key comes before the e-mail here and in
        /// DeactivateLicence.
        /// </summary>
        public SoftwareApiResponse ActivateLicence(Guid licenceKey, string email, string productId)
        {
            return Request("activation", email, licenceKey, productId);
        }

        public SoftwareApiResponse DeactivateLicence(Guid licenceKey, string email, string productId)
        {
            return Request("deactivation", email, licenceKey, productId);
        }

        private SoftwareApiResponse Request(string request, string email, Guid licenceKey, string productId)
        {
            // The Guid is written in hyphenated lower-case form, not the dashless form that
            // LicenceHelper hashes. A trailing slash on the store address is dropped so the query
            // starts with a single "/?", and a null e-mail or product becomes an empty parameter.
            var url = string.Format("{0}/?wc-api=software-api&request={1}&email={2}&license_key={3}&product_id={4}",
                _storeUrl.TrimEnd('/'), request, Uri.EscapeDataString(email ?? string.Empty), licenceKey, Uri.EscapeDataString(productId ?? string.Empty));

            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return JsonConvert.DeserializeObject<SoftwareApiResponse>(client.DownloadString(url));
            }
        }
    }
}
