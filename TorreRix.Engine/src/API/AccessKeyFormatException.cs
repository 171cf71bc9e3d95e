using System;

namespace TorreRix.Engine.API
{
    /// <summary>
    /// Thrown by AccessKeyBuilder when a licence/application key pair or an access key is not in the
    /// expected format.
    /// </summary>
    public class AccessKeyFormatException : FormatException
    {
        public AccessKeyFormatException(string message) : base(message)
        {
        }
    }
}
