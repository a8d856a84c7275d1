// Stand-in for LitJson: the exception thrown when a text is not JSON or a value cannot be mapped onto a type.
using System;

namespace LitJson
{
    public class JsonException : Exception
    {
        public JsonException(string message) : base(message)
        {
        }

        public JsonException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
