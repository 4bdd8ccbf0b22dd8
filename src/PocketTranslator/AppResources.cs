using PocketTranslator.Resources;

namespace PocketTranslator
{
    /// <summary>
    /// Provides access to string resources.
    /// </summary>
    public class AppResources
    {
        /// <summary>
        /// LocalizedResources has an internal setter, so only this assembly can replace the resource
        /// object that bindings read.
        /// </summary>
        public AppResources()
        {
            LocalizedResources = new Strings();
        }

        public Strings LocalizedResources { get; internal set; }
    }
}
