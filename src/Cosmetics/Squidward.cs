using MoreCompany.Cosmetics;

namespace Test.Cosmetics
{
    public class Squidward : StreamCosmeticGeneric
    {
        /// <summary>
        /// Unique ID of the cosmetic item.
        /// </summary>
        public override string cosmeticId => "pippomodel.squidward";

        /// <summary>
        /// Path to the cosmetic gameobject prefab, within the asset bundle.
        /// </summary>
        public override string gameObjectPath => "Assets/Squidward/squidward.prefab";

        /// <summary>
        /// Path to the cosmetic's icon, within the asset bundle.
        /// </summary>
        public override string textureIconPath => "Assets/Squidward/squidward_icon.png";

        /// <summary>
        /// Must match the embedded resource name of the Squidward pack. The prefab and icon paths
        /// above must exist inside that pack, or the cosmetic is not registered.
        /// </summary>
        public override string StreamingPath => "Test.Resources.squidward";

        public override CosmeticType cosmeticType => CosmeticType.HAT;
    }
}
