using System;

namespace MITEVEX.Common.Resources
{
    class Web2Version
    {
        // common information
        public const String SwCompany = "Example Vendor Ltd.";
        public const String SWCopyright = @"Copyright © 1995-2026 Example Vendor.";

        // product information
        public const String ProdName = @"Example Vault Manager";

        public const String ProdAppVersion = @"34.1.1";   // major.minor.patch
        public const String ProdFileVersion = @"34.1.1.0012";  // ProdAppVersion + build

        /// <summary>
        /// A private constructor blocks outside instances, and every member is a const.
        /// </summary>
        private Web2Version()
        {
        }
    }
}
