using PocketTranslator.Resources;

namespace PocketTranslator
{
    /// <summary>
    /// Provides access to string resources.
    /// </summary>
    public class AppResources
    {
        /// <summary>
        /// Strings has an internal setter, so only this assembly can replace the resource object
        /// that bindings read.
        /// </summary>
        public AppResources()
        {
            Strings = new Strings();
        }

        public Strings Strings { get; internal set; }
    }
}
