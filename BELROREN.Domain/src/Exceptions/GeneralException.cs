/*
 * Exception with an optional Detail next to its Message. The inner-exception constructor copies
 * inner.Message into Detail. The title/detail constructor makes the title the Message.
 */
namespace BELROREN.Domain.Exceptions
{
    public class GeneralException : Exception
    {
        public string? Detail { get; set; }

        public GeneralException() : base()
        {
        }

        public GeneralException(string message) : base(message)
        {
        }

        public GeneralException(string message, Exception inner) : base(message, inner)
        {
            Detail = inner.Message;
        }

        public GeneralException(string title, string detail) : base(title)
        {
            Detail = detail;
        }
    }
}
