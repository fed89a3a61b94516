/*
 * Exercises the licence provider and the store agent. The class fixture starts StoreStub and puts
 * its address in the store URL environment variable before these tests run, so the agent created
 * here sends its requests to it.
 */
using System;
using System.ComponentModel;
using LantaLix.TriggerPrinter.WooCommerceConnector;
using WooCommerceStore;
using Xunit;

namespace LantaLix.Tests
{
    public class WooCommerceConnectorTests : IClassFixture<StoreFixture>
    {
        [Fact]
        public void ProviderThrowsWhenAllowedAndOtherwiseHandsOutTrial()
        {
            var provider = new WooCommerceLicenseProvider();
            var context = new LicenseContext();

            // When the last argument is true, the provider throws. When it is false, the same call
            // returns a trial licence.
            Assert.Throws<LicenseException>(() => provider.GetLicense(context, typeof(object), null, true));

            var licence = (WooCommerceLicense)provider.GetLicense(context, typeof(object), null, false);
            Assert.True(licence.IsTrial);
        }

        [Fact]
        public void StoreRefusesCheckActivationAndDeactivation()
        {
            var agent = WooCommerceSoftwareAddOnAgent.CreateInstance();
            // A fresh random key matches no licence, so the check, the activation and the
            // deactivation each come back with NoMatchingKey.
            var key = Guid.NewGuid();

            var check = agent.CheckLicenseKey("user@example.com", key, "product");
            Assert.False(check.Success);
            Assert.Equal(0, check.Remaining);
            Assert.Equal(StoreStub.NoMatchingKey, check.Error);
            Assert.Equal(StoreStub.NoMatchingKey, agent.ActivateLicence(key, "user@example.com", "product").Error);
            Assert.Equal(StoreStub.NoMatchingKey, agent.DeactivateLicence(key, "user@example.com", "product").Error);
        }
    }
}
