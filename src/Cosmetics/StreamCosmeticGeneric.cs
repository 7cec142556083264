using MoreCompany.Cosmetics;
using System;

namespace Test.Cosmetics
{
    /// <summary>
    /// Generic definition for a MoreCompany Cosmetic, containing all the necessary data used when loading the asset bundle.
    /// </summary>
    public abstract class StreamCosmeticGeneric : CosmeticGeneric
    {
        /// <summary>
        /// Path to the asset's resource bundle
        /// </summary>
        public virtual string StreamingPath => String.Empty;
    }
}
