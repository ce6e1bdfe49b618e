/*
 * Defines an exception for a file name that is too long, with a settable Filename property for the
 * name. The constructors pass their arguments down the chain to the base Exception. A static
 * constructor checks the type's license before the type is first used.
 */
namespace Polenter.Cytenia.DB
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [LicenseProvider(typeof(Licensing6.CipherLicenseProvider))]
    public class FilenameTooLongException : Exception
    {
        /// <summary>
        /// Stays null until a caller assigns Filename, because no constructor sets it.
        /// </summary>
        private string filename;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FilenameTooLongException() : this(null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FilenameTooLongException(string message) : this(message, null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FilenameTooLongException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Runtime serialization constructor; it restores only the base Exception state from info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected FilenameTooLongException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public string Filename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.filename;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.filename = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static FilenameTooLongException()
        {
            // Runs once, before the first use of the type. LicenseManager.Validate throws a
            // LicenseException when no valid license is granted, so no instance can be created.
            LicenseManager.Validate(typeof(FilenameTooLongException));
        }
    }
}
