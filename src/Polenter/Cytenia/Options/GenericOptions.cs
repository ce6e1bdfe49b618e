/*
 * Base class for every options section: each subclass names its own file, and Save hands the
 * object to the attached OptionsStorage. An instance with no Storage attached is never written.
 */
using Polenter.Serialization;

namespace Polenter.Cytenia.Options
{
    public abstract class GenericOptions
    {
        protected abstract string GetShortFilename();

        public string ShortFilename
        {
            get { return GetShortFilename(); }
        }

        [ExcludeFromSerialization]
        public OptionsStorage Storage
        {
            get;
            set;
        }

        public void Save()
        {
            if (Storage != null)
            {
                Storage.Save(this);
            }
        }
    }
}
