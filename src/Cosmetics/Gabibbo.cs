using MoreCompany.Cosmetics;

namespace Test.Cosmetics
{
    public class Gabibbo : StreamCosmeticGeneric
    {
        /// <summary>
        /// Unique ID of the cosmetic item.
        /// </summary>
        public override string cosmeticId => "pippomodel.gabibbo";

        /// <summary>
        /// Path to the cosmetic gameobject prefab, within the asset bundle.
        /// </summary>
        public override string gameObjectPath => "Assets/Gabibbo/Gabibbo.prefab";

        /// <summary>
        /// Path to the cosmetic's icon, within the asset bundle.
        /// </summary>
        public override string textureIconPath => "Assets/Gabibbo/gabibbo_icon.png";

        /// <summary>
        /// Must match the embedded resource name of the Gabibbo pack. The prefab and icon paths
        /// above must exist inside that pack, or the cosmetic is not registered.
        /// </summary>
        public override string StreamingPath => "Test.Resources.gabibbo";

        public override CosmeticType cosmeticType => CosmeticType.HAT;
    }
}
