// Stand-in for the game's server client (NortetiaClient.Core's NortetiaError): the error part of a
// server answer, with no message when the request succeeded.
namespace NortetiaClient.Core
{
    public class NortetiaError
    {
        public NortetiaError(string message)
        {
            this.message = message;
        }

        public string message { get; private set; }

        public bool noError
        {
            get { return message == null; }
        }
    }
}
