/*
 * Restricts a provider collection to ImportProvider instances, because Add rejects null and every
 * other provider type. That guarantee is what lets the typed indexer cast stored entries safely,
 * and the indexer returns null for an unknown name.
 */
using System.Configuration.Provider;

namespace ZALNETRO.MOSS.CustomProviders
{
    public class ImportProviderCollection : ProviderCollection
    {
        public override void Add(ProviderBase provider)
        {
            if (provider == null)
            {
                throw new System.ArgumentNullException("The provider parameter cannot be null.");
            }
            if (!(provider is ImportProvider))
            {
                throw new System.ArgumentException("The provider parameter must be of type ImportProvider.");
            }
            base.Add(provider);
        }

        public new ImportProvider this[string name] { get { return (ImportProvider)base[name]; } }

        public void CopyTo(ImportProvider[] array, int index)
        {
            base.CopyTo(array, index);
        }
    }
}
