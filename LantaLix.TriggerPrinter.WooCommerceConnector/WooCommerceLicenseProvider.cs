/*
 * Supplies licenses to the .NET component licensing system. It requests a full license from
 * WooCommerceLicense with an empty key, and when that throws LicenseException it either rethrows
 * or falls back to a trial license, depending on the caller's flag.
 */
using System;
using System.ComponentModel;

namespace LantaLix.TriggerPrinter.WooCommerceConnector
{
    public class WooCommerceLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            try
            {
                return WooCommerceLicense.CreateLicense(string.Empty);
            }
            catch (LicenseException exc)
            {
                // The licensing framework sets allowExceptions; when it is false, the caller gets
                // a trial license instead of an exception.
                if (allowExceptions)
                {
                    throw exc; //throw license exception
                }
                else
                {
                    //return trial license
                    return WooCommerceLicense.CreateTrialLicense();
                }
            }
        }
    }
}
