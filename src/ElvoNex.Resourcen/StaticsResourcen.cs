using System.Globalization;
using System.Resources;

namespace ElvoNex.Resourcen
{
    /// <summary>
    /// Die deutschen Texte aus Resourcen.resx, gelesen über ihren Schlüssel.
    /// </summary>
    public static class StaticsResourcen
    {
        public static ResourcenLeser Resourcen { get; } = new ResourcenLeser(
            new ResourceManager("ElvoNex.Resourcen.Resourcen", typeof(StaticsResourcen).Assembly));
    }

    public class ResourcenLeser
    {
        private readonly ResourceManager _ResourceManager;

        public ResourcenLeser(ResourceManager resourceManager)
        {
            _ResourceManager = resourceManager;
        }

        public string this[string schluessel]
        {
            get { return _ResourceManager.GetString(schluessel, CultureInfo.InvariantCulture) ?? schluessel; }
        }
    }
}
