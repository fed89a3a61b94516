using System.ComponentModel;

namespace LantaLix.TriggerPrinter.WooCommerceConnector
{
    /// <summary>
    /// A licence handed out by WooCommerceLicenseProvider: either the key the store confirmed, or
    /// a trial licence.
    /// </summary>
    public class WooCommerceLicense : License
    {
        private const string TrialKey = "Trial";
        private readonly string _licenseKey;

        private WooCommerceLicense(string licenseKey, bool isTrial)
        {
            _licenseKey = licenseKey;
            IsTrial = isTrial;
        }

        public override string LicenseKey
        {
            get { return _licenseKey; }
        }

        public bool IsTrial { get; private set; }

        /// <summary>
        /// Wraps a key the store has confirmed. Without a key there is nothing confirmed, so a
        /// LicenseException is raised.
        /// </summary>
        public static WooCommerceLicense CreateLicense(string licenseKey)
        {
            if (string.IsNullOrEmpty(licenseKey))
                throw new LicenseException(typeof(WooCommerceLicense), null, "No licence key has been confirmed by the store.");

            return new WooCommerceLicense(licenseKey, false);
        }

        public static WooCommerceLicense CreateTrialLicense()
        {
            return new WooCommerceLicense(TrialKey, true);
        }

        public override void Dispose()
        {
        }
    }
}
